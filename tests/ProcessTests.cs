/*
 * Runs the whole processing path on the folder Survey builds: through the test script, through the
 * Process button with and without waypoints, and under a German culture by calling the program's
 * Main. Each test reads the CSV the program writes and compares its fields with values worked from
 * the ODF list, the SDF soundings and the tide readings. The settings test also checks what
 * Finalize.ini holds after Exit and that the survey number moves on with each run.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace FINALIZE.Tests
{
	public class ProcessTests
	{
		[Fact]
		public void TestScriptWritesProjectedTideCorrectedRowsAndMatchesTheError()
		{
			Survey survey = new Survey();
			survey.Write("bad.txt", "20040316-090000 7 0.5 1");
			survey.Sdf("20040316-090000", "1, 27.5, -82.6, 9.0, 16, 3, 2004, 1, -2, 0.5, 50, 2.5");
			// Each script row names the list, tide and output files, a label and the expected
			// outcome, "None" for a clean run; the second row passes only if bad.txt fails with
			// exactly that message.
			survey.Write("Test Script File.txt", survey.Dir,
				"1, list.txt, tide.txt, out.csv, soundings, None",
				"2, bad.txt, tide.txt, bad.csv, water level, ERROR: ODF File: The bottom value is invalid (2) (20040316-090000.ODF)");
			using (FormMain form = new FormMain())
			{
				// RunTests is called without touching the combos, so datum and zone are set on
				// Utility directly.
				Utility.GetUtilityPtr().Datum = "NAD83";
				Utility.GetUtilityPtr().Zone = 902;
				Utility.GetUtilityPtr().RunTests();
				string[] status = Survey.Find<ListBox>(form, "ListProgramStatus").Items.Cast<string>().ToArray();
				Assert.Equal(2, status.Count(line => line == "\t\tPASSED"));
			}

			// A header and one row for each SDF in list.txt; in the first row 75 is the day of
			// year of 15 March in leap year 2004 (31 + 29 + 15).
			string[] rows = File.ReadAllLines(survey.Dir + "out.csv");
			Assert.Equal(3, rows.Length);
			// bottom -3.0, transducer 0.5, tide 1.5 ft half way from 13:00 to 14:00
			Assert.Equal("82.60000,27.50000,461664,1151401,2004,75,13.5000,7,-3.04,-2.54,50.00,0.50", rows[1]);
			// the second file's hour, 14:30, takes the tide half way from 2.0 to 4.0
			Assert.Equal("-1.59", rows[2].Split(',')[8]);
		}

		[Fact]
		public void WaypointOptionWritesAlongAndCrossTrackAndTheStatePlaneWaypoints()
		{
			Survey survey = new Survey();
			// The header line is followed by lon lat transect point; point 2 sits where the first
			// sounding is, so its state plane values match that sounding's 461664, 1151401.
			survey.Write("wpts.txt", "lon lat transect point", "82.6 27.5 7 2", "82.6 27.6 7 1");
			using (FormMain form = survey.ReadyForm())
			{
				survey.Pick(form, "Waypoint", "TextWaypointFilename", "wpts.txt");
				CheckBox check = Survey.Find<CheckBox>(form, "checkWaypoint");
				Assert.True(check.Enabled);
				check.Checked = true;
				Survey.Find<Button>(form, "ButtonProcess").PerformClick();
			}

			string[] waypoints = File.ReadAllLines(survey.Dir + "wpts_WPT.csv");
			Assert.Equal("7,2,-82.60000,27.50000,461664,1151401", waypoints[1]);
			Assert.StartsWith("7,1,-82.60000,27.60000,", waypoints[2]);

			string[] rows = File.ReadAllLines(survey.Dir + "out.csv");
			Assert.EndsWith(",Along_ft,Cross_ft", rows[0]);
			string[] second = rows[2].Split(',');
			// Along-track is the distance from the second sounding's easting and northing to
			// waypoint point 2; the sounding at 27.55 lies on the line between the waypoints, so
			// cross-track should be near zero, both within 1.5 ft.
			double along = Math.Sqrt(Math.Pow(double.Parse(second[2]) - 461664, 2) + Math.Pow(double.Parse(second[3]) - 1151401, 2));
			Assert.InRange(double.Parse(second[12]), along - 1.5, along + 1.5);
			Assert.InRange(double.Parse(second[13]), -1.5, 1.5);
		}

		[Fact]
		public void SettingsAreReadBackAndEachRunAdvancesTheSurveyNumber()
		{
			Survey survey = new Survey();
			survey.Write("Finalize.ini", "LastSurveyNumber=5", "ODFPath=/odf/", "TidePath=/tide/", "WaypointPath=/wpt/", "OutputPath=/out/");
			// The ini says 5 was the last number, so the window offers 6; the form is shown and
			// closed through Exit rather than disposed.
			FormMain form = survey.ReadyForm();
			NumericUpDown number = Survey.Find<NumericUpDown>(form, "UpDownSurveyNumber");
			Assert.Equal(6, number.Value);
			Survey.Find<Button>(form, "ButtonProcess").PerformClick();
			Assert.Equal(7, number.Value);
			Survey.Find<Button>(form, "ButtonExit").PerformClick();

			// Exit saves 6, the number last used, and the folders Pick set, while the waypoint
			// path, never picked here, keeps /wpt/; reloading adds one, giving 7 again.
			Assert.Equal(new[] { "LastSurveyNumber=6", "ODFPath=" + survey.Dir, "TidePath=" + survey.Dir, "WaypointPath=/wpt/", "OutputPath=" + survey.Dir },
				File.ReadAllLines(survey.Dir + "Finalize.ini"));
			Utility.GetUtilityPtr().LoadDataValues();
			Assert.Equal(7, Utility.GetUtilityPtr().SurveyNumber);
		}

		[Fact]
		public void StartedUnderACommaLocaleTheProgramReadsAndWritesPointDecimals()
		{
			Survey survey = new Survey();
			CultureInfo culture = Thread.CurrentThread.CurrentCulture;
			// Under de-DE the decimal separator is a comma. Main runs on this thread, and the
			// queued step fills, processes and exits its window once its message loop waits, which
			// lets Main return.
			Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
			Survey.WhenIdle(delegate
			{
				FormMain form = survey.Ready((FormMain)Application.OpenForms[0]);
				Survey.Find<Button>(form, "ButtonProcess").PerformClick();
				Survey.Find<Button>(form, "ButtonExit").PerformClick();
			});
			try
			{
				typeof(FormMain).GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, null);
			}
			finally
			{
				// Restored even when Main throws, as every later test in the process shares this
				// thread's culture.
				Thread.CurrentThread.CurrentCulture = culture;
			}
			// The same row as the run under the default culture, so the input is parsed and the
			// output written with points.
			Assert.Equal("82.60000,27.50000,461664,1151401,2004,75,13.5000,7,-3.04,-2.54,50.00,0.50", File.ReadAllLines(survey.Dir + "out.csv")[1]);
		}
	}
}
