using System.Collections.Generic;
using System.Linq;
using Fenmelor.FrameworkExtensions.Configuration;
using Fenmelor.FrameworkExtensions.Time;
using NodaTime;
using Xunit;

namespace Fenmelor.Tests
{
	public class DateRangeTests
	{
		private static DateRange Days(int startDay, int endDay) => new DateRange(new LocalDate(2026, 1, startDay), new LocalDate(2026, 1, endDay));

		[Fact]
		public void RangesTouchWhenAdjacentButIntersectOnlyWhenOverlapping()
		{
			Assert.True(Days(1, 14).Touches(Days(15, 31)));
			Assert.False(Days(1, 14).IntersectsWith(Days(15, 31)));
			Assert.False(Days(1, 13).Touches(Days(15, 31)));
			Assert.True(Days(1, 15).IntersectsWith(Days(15, 31)));
			Assert.True(Days(1, 31).Contains(Days(2, 30)));
			Assert.False(Days(2, 30).Contains(Days(1, 30)));
		}

		[Fact]
		public void RestrictNarrowsInPlaceAndWeeksCountBegunWeeks()
		{
			var range = Days(1, 31);
			range.Restrict(Days(10, 20));
			Assert.Equal(Days(10, 20), range);
			Assert.Equal(new LocalDate(2026, 1, 21), range.After);
			Assert.Equal(new LocalDate(2026, 1, 9), range.Before);
			Assert.Equal(1, Days(1, 7).NumberOfWeeks);
			Assert.Equal(2, Days(1, 8).NumberOfWeeks);
		}

		[Fact]
		public void WeekTimeRangesIntersectOnSharedTimeOnly()
		{
			var monToWed = new WeekTimeRange(IsoDayOfWeek.Monday, 8, 0, IsoDayOfWeek.Wednesday, 12, 0);
			var wedToFri = new WeekTimeRange(IsoDayOfWeek.Wednesday, 10, 0, IsoDayOfWeek.Friday, 12, 0);
			var wedAfternoon = new WeekTimeRange(IsoDayOfWeek.Wednesday, 12, 0, IsoDayOfWeek.Wednesday, 14, 0);
			Assert.Equal(new[] { IsoDayOfWeek.Wednesday }, monToWed.GetIntersection(wedToFri).GetDays().ToArray());
			Assert.False(monToWed.IntersectsWith(wedAfternoon));
			Assert.Null(monToWed.GetIntersection(wedAfternoon));
		}
	}

	public class MemorySettingsTests
	{
		[Fact]
		public void OptionsAreReadBackTypedAndMissingOnesThrowOrDefault()
		{
			var settings = UntisSettings.CreateMemorySettings(SettingsScope.User);
			settings.WriteOption("A.B", "Count", 42);
			settings.WriteOption("A.B", "On", true);
			settings.WriteArrayOption("A", "Names", new[] { "x,y", "z\\", "" });
			Assert.Equal(42, settings.ReadOption<int>("A.B", "Count"));
			Assert.True(settings.ReadOption<bool>("A.B", "On"));
			Assert.Equal(new[] { "x,y", "z\\", "" }, settings.ReadArrayOption<string>("A", "Names"));
			Assert.Throws<KeyNotFoundException>(() => settings.ReadOption<int>("A.B", "Missing"));
			Assert.Equal(7, settings.ReadOption("A.C", "Missing", 7));
			Assert.False(settings.TryReadOption<int>("A", "Names", out _));
		}

		[Fact]
		public void SectionsAreListedCopiedAndRemoved()
		{
			var settings = UntisSettings.CreateMemorySettings(SettingsScope.User);
			settings.WriteOption("W.One", "Left", 1);
			settings.WriteOption("W.One.Parameters", "Mode", "week");
			settings.WriteOption("W.Two", "Left", 2);
			Assert.Equal(new[] { "One", "Two" }, settings.GetSubSections("W").OrderBy(s => s));
			Assert.Equal(new[] { "W.One", "W.Two" }, settings.GetSubSections("W", SectionPathKind.Full).OrderBy(s => s));
			Assert.Equal(new[] { "W.One/Left", "W.One.Parameters/Mode", "W.Two/Left" }, settings.Select(o => o.Section + "/" + o.Option));

			var one = settings.ReadSection("W.One");
			Assert.Equal("week", one.ReadOption<string>("Parameters", "Mode"));
			Assert.Null(settings.ReadSection("W.Three"));

			var target = UntisSettings.CreateMemorySettings(SettingsScope.User);
			target.UpdateSection(settings, "W", "Saved");
			Assert.Equal(2, target.ReadOption<int>("Saved.Two", "Left"));

			Assert.True(settings.RemoveSection("W.One"));
			Assert.False(settings.HasSection("W.One.Parameters"));
			Assert.True(settings.HasSection("W.Two"));
		}

		[Fact]
		public void FlagsAreOffUntilSet()
		{
			var flags = new Flags(UntisSettings.CreateMemorySettings(SettingsScope.User), "FeatureFlags");
			Assert.False(flags.GetFlag("Any"));
			flags.SetFlag("Any", true);
			Assert.True(flags.GetFlag("Any"));
		}
	}
}
