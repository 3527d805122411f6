using System.Runtime.Serialization;
using NodaTime;

namespace Fenmelor.FrameworkExtensions.Time.Json
{
	/// <summary>A date range for the JSON export; dates as yyyy-MM-dd, both included.</summary>
	[DataContract]
	public class JsonDateRange
	{
		[DataMember]
		public string start { get; set; }
		[DataMember]
		public string end { get; set; }
	}

	/// <summary>A week-time range for the JSON export; days as ISO numbers (Monday 1), times as HH:mm.</summary>
	[DataContract]
	public class JsonWeekTimeRange
	{
		[DataMember]
		public int startDay { get; set; }
		[DataMember]
		public string startTime { get; set; }
		[DataMember]
		public int endDay { get; set; }
		[DataMember]
		public string endTime { get; set; }
	}

	public static class JsonTimeExtensions
	{
		public static JsonDateRange ToJson(this DateRange range)
		{
			return new JsonDateRange { start = range.Start.ToString("yyyy-MM-dd", null), end = range.End.ToString("yyyy-MM-dd", null) };
		}

		public static JsonWeekTimeRange ToJson(this WeekTimeRange range)
		{
			return new JsonWeekTimeRange
			{
				startDay = range.Start.Day.ToJson(),
				startTime = range.Start.Time.ToString("HH:mm", null),
				endDay = range.End.Day.ToJson(),
				endTime = range.End.Time.ToString("HH:mm", null)
			};
		}

		public static int ToJson(this IsoDayOfWeek day) => (int)day;

		public static string ToJson(this TimeOfDay timeOfDay) => timeOfDay.ToString();
	}
}
