/*
 * Sixteen periodic week labels, A to P, numbered 0 to 15.
 */
namespace Fenmelor.Model.Timetabling
{
	public enum TTPeriodicWeek : int
	{
		WeekA = 0,
		WeekB,
		WeekC,
		WeekD,
		WeekE,
		WeekF,
		WeekG,
		WeekH,
		WeekI,
		WeekJ,
		WeekK,
		WeekL,
		WeekM,
		WeekN,
		WeekO,
		WeekP,
	}
}
