/*
 * A seven-step weight scale from -3 to +3, with Neutral as zero.
 */
namespace Fenmelor.Model.Timetabling
{
	public enum TimeRequestWeight
	{
		Neutral = 0,
		MinusThree = -3,
		MinusTwo = -2,
		MinusOne = -1,
		PlusOne = 1,
		PlusTwo = 2,
		PlusThree = 3
	}
}
