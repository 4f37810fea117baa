/*
 * Drives the main window through its controls, each found by name with Survey.Find, and checks how
 * the datum, state and zone choices shape the zone list, set Utility's zone and, together with the
 * file boxes, decide whether Process is enabled. The second test shows the window with
 * Finalize.ini pointing every browse folder at the survey folder and closes each dialog as soon as
 * it opens.
 */
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace FINALIZE.Tests
{
	public class MainWindowTests
	{
		[Fact]
		public void ZoneListFollowsDatumAndStateAndProcessWaitsForEveryChoice()
		{
			Survey survey = new Survey();
			using (FormMain form = new FormMain())
			{
				ComboBox datum = Survey.Find<ComboBox>(form, "ComboDatum");
				ComboBox zone = Survey.Find<ComboBox>(form, "ComboZone");
				Button process = Survey.Find<Button>(form, "ButtonProcess");
				// Under NAD27 the California list includes "VII (407)", and after the datum
				// changes to NAD83 it is gone, so the zone list is rebuilt from both the datum and
				// the state.
				datum.SelectedItem = "NAD27";
				Survey.Find<ComboBox>(form, "ComboState").SelectedItem = "California";
				Assert.Contains("VII (407)", zone.Items.Cast<string>());
				datum.SelectedItem = "NAD83";
				Assert.DoesNotContain("VII (407)", zone.Items.Cast<string>());

				// Picking a zone puts the number in brackets, 402 here, into Utility's zone, but
				// Process stays off while no files are named.
				zone.SelectedItem = "II (402)";
				Assert.Equal(402, Utility.GetUtilityPtr().Zone);
				Assert.False(process.Enabled);

				Survey.Find<TextBox>(form, "TextODFFilename").Text = survey.Dir + "list.txt";
				Survey.Find<TextBox>(form, "TextTideFilename").Text = survey.Dir + "no tide.txt";
				Survey.Find<TextBox>(form, "TextOutputFilename").Text = survey.Dir + "out.csv";
				// Enabled is checked only after a new zone choice that follows each box change;
				// with the tide box naming a file absent from the folder, Process stays off.
				zone.SelectedItem = "I (401)";
				Assert.False(process.Enabled);

				Survey.Find<TextBox>(form, "TextTideFilename").Text = survey.Dir + "tide.txt";
				zone.SelectedItem = "III (403)";
				Assert.True(process.Enabled);

				// Emptying the output box turns Process off again even with the other files
				// present.
				Survey.Find<TextBox>(form, "TextOutputFilename").Text = "";
				zone.SelectedItem = "IV (404)";
				Assert.False(process.Enabled);
			}
		}

		[Fact]
		public void CancellingEachBrowseBeforeAFileIsPickedLeavesItsBoxEmpty()
		{
			Survey survey = new Survey();
			survey.Write("Finalize.ini", "LastSurveyNumber=1", "ODFPath=" + survey.Dir, "TidePath=" + survey.Dir, "WaypointPath=" + survey.Dir, "OutputPath=" + survey.Dir);
			using (FormMain form = new FormMain())
			{
				form.Show();
				Survey.Find<CheckBox>(form, "checkWaypoint").Checked = true;
				foreach (string what in new[] { "ODF", "Tide", "Waypoint", "Output" })
				{
					// Each Browse opens a modal dialog, so the close is queued first and runs once
					// the dialog's own loop goes idle; PerformClick then returns as if the dialog
					// were cancelled.
					Survey.WhenIdle(delegate { Application.OpenForms[Application.OpenForms.Count - 1].Close(); });
					Survey.Find<Button>(form, "Button" + what + "Browse").PerformClick();
				}
				string[] boxes = { "TextODFFilename", "TextTideFilename", "TextWaypointFilename", "TextOutputFilename" };
				Assert.Equal(new[] { "", "", "", "" }, boxes.Select(box => Survey.Find<TextBox>(form, box).Text));
			}
		}
	}
}
