/*
 * Checks the tide table and the record parsers directly, with no window: tide interpolation within
 * one day and when it is refused, how an ODF list line and an SDF sounding are split and range
 * checked, and the waypoint checks, each by its exact ApplicationException message.
 */
using System;
using Xunit;

namespace FINALIZE.Tests
{
	public class RuleTests
	{
		[Fact]
		public void TideIsInterpolatedBetweenTheReadingsOfTheSameDay()
		{
			Tide tide = new Tide();
			// Readings are month, day, hour and elevation.
			tide.AddMeasurement("3 15 13 1.0");
			tide.AddMeasurement("3 15 14 2.0");
			tide.AddMeasurement("3 16 1 9.0");
			// 13.25 is a quarter of the way from 1.0 at 13:00 to 2.0 at 14:00, giving 1.25.
			Assert.Equal(1.25, tide.GetTideMeasurement(1, 3, 15, 13.25), 6);
			Assert.Equal("ERROR: Tide File: Missing prev record (Date: 3/15; Time: 12.50)",
				Assert.Throws<ApplicationException>(() => tide.GetTideMeasurement(1, 3, 15, 12.5)).Message);
			// At exactly 14:00 no later reading on 3/15 exists, and the 3/16 one is another day,
			// so the next record is missing.
			Assert.Equal("ERROR: Tide File: Missing next record (Date: 3/15; Time: 14.00)",
				Assert.Throws<ApplicationException>(() => tide.GetTideMeasurement(1, 3, 15, 14)).Message);
		}

		[Fact]
		public void OdfListLineGivesTransectDepthAndDecimalHour()
		{
			// The name is YYYYMMDD-HHMMSS, followed by transect and transducer depth; 13:30:36
			// gives 13 + 30/60 + 36/3600 = 13.51.
			ODFFileRecord record = new ODFFileRecord("20040315-133036 7 0.5 2");
			Assert.Equal(13.51, record.Hour, 6);
			Assert.Equal(7, record.Transect);
			Assert.Equal(0.5, record.TransducerDepth);
			Assert.Equal(15, record.Day);
		}

		[Theory]
		[InlineData("2004031-133036 7 0.5 2", "ERROR: ODF List File: The filename is invalid (2004031-133036)")]
		[InlineData("20030229-133036 7 0.5 2", "ERROR: ODF List File: The day is invalid for month 2 (29)")]
		[InlineData("20040315-243036 7 0.5 2", "ERROR: ODF List File: The hour value is invalid (24)")]
		[InlineData("20040315-136036 7 0.5 2", "ERROR: ODF List File: The minute value is invalid (60)")]
		public void OdfListLineOutOfRangeIsRefused(string line, string message)
		{
			Assert.Equal(message, Assert.Throws<ApplicationException>(() => new ODFFileRecord(line)).Message);
		}

		[Theory]
		[InlineData("-1, 27.5, -82.6, 9.0, 15, 3, 2004, 1, 2, 0.5, 50, 1", "ERROR: ODF File: The report value is invalid (-1)")]
		[InlineData("1, 27.5, -82.6, 24, 15, 3, 2004, 1, 2, 0.5, 50, 1", "ERROR: ODF File: The time value is invalid (24)")]
		[InlineData("1, 27.5, -82.6, 9.0, 15, 13, 2004, 1, 2, 0.5, 50, 1", "ERROR: ODF File: The month is invalid (13)")]
		[InlineData("1, 27.5, -82.6, 9.0, 30, 2, 2004, 1, 2, 0.5, 50, 1", "ERROR: ODF File: The day is invalid for month 2 (30)")]
		[InlineData("1, 27.5, -82.6, 9.0, 15, 3, 2004, 1, 2, -1, 50, 1", "ERROR: ODF File: The height value is invalid (-1)")]
		[InlineData("1, 27.5, -82.6, 9.0, 15, 3, 2004, 1, 2, 0.5, 101, 1", "ERROR: ODF File: The cover value is invalid (101)")]
		public void SoundingOutOfRangeIsRefused(string line, string message)
		{
			Assert.Equal(message, Assert.Throws<ApplicationException>(() => new ODFRecord(line)).Message);
		}

		[Fact]
		public void SoundingDayOfYearCountsTheLeapDay()
		{
			Utility.GetUtilityPtr().Datum = "NAD83";
			Utility.GetUtilityPtr().Zone = 902;
			// 1 March is day 61 in leap year 2004 (31 + 29 + 1) and day 60 in 2003.
			Assert.Equal(61, new ODFRecord("1, 27.5, -82.6, 9.0, 1, 3, 2004, 1, 2, 0.5, 50, 1").DayOfYear);
			Assert.Equal(60, new ODFRecord("1, 27.5, -82.6, 9.0, 1, 3, 2003, 1, 2, 0.5, 50, 1").DayOfYear);
		}

		[Theory]
		[InlineData("-82.6 27.5 7 2", "ERROR: Waypoint File: The coordinate values are invalid (-82.6, 27.5)")]
		[InlineData("82.6 27.5 7 4", "ERROR: Waypoint File: The point value is invalid (4)")]
		public void WaypointOutOfRangeIsRefused(string line, string message)
		{
			Assert.Equal(message, Assert.Throws<ApplicationException>(() => new Waypoints().AddWaypoint(line)).Message);
		}
	}
}
