using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

// Utility is one instance for the whole process, so no two tests may run at once.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace FINALIZE.Tests
{
	/// <summary>
	/// A survey's input files in a new folder, which is also made the working folder, where the
	/// program, started afresh, keeps Finalize.ini. Both files of the ODF list are on transect 7
	/// on 15 March 2004.
	/// </summary>
	class Survey
	{
		public readonly string Dir;

		public Survey()
		{
			Dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName()) + Path.DirectorySeparatorChar;
			Directory.CreateDirectory(Dir);
			Environment.CurrentDirectory = Dir;
			typeof(Utility).GetField("m_Ptr", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
			Write("list.txt", "20040315-133000 7 0.5 1", "20040315-143000 7 0.5 1");
			Write("tide.txt", "month day hour elevation", "3 15 13 1.0", "3 15 14 2.0", "3 15 15 4.0");
			Sdf("20040315-133000", "1, 27.5, -82.6, 13.5, 15, 3, 2004, 1, 3.0, 0.5, 50, 2.5");
			Sdf("20040315-143000", "2, 27.55, -82.6, 14.5, 15, 3, 2004, 2, 2.0, 0.5, 50, 1.5");
		}

		public void Write(string name, params string[] lines)
		{
			File.WriteAllLines(Dir + name, lines);
		}

		// 21 header lines, then the soundings.
		public void Sdf(string name, string sounding)
		{
			string[] lines = new string[22];
			for (int i = 0; i < 21; i++)
				lines[i] = "header";
			lines[21] = sounding;
			Write(name + ".SDF", lines);
		}

		// Runs the step once the message loop, the program's own or a dialog's, next waits for input.
		public static void WhenIdle(Action step)
		{
			EventHandler once = null;
			once = delegate { Application.Idle -= once; step(); };
			Application.Idle += once;
		}

		public static T Find<T>(Form form, string name) where T : Control
		{
			return (T)form.Controls.Find(name, true)[0];
		}

		// What the Browse button does: the dialog sets Utility's folder and name, the box shows them.
		public void Pick(Form form, string what, string box, string name)
		{
			BindingFlags field = BindingFlags.NonPublic | BindingFlags.Instance;
			typeof(Utility).GetField("m_" + what + "Path", field).SetValue(Utility.GetUtilityPtr(), Dir);
			typeof(Utility).GetField("m_" + what + "Filename", field).SetValue(Utility.GetUtilityPtr(), name);
			Find<TextBox>(form, box).Text = Dir + name;
		}

		// The main window shown with the list, tide and output files picked and NAD83 Florida West chosen.
		public FormMain ReadyForm()
		{
			return Ready(new FormMain());
		}

		public FormMain Ready(FormMain form)
		{
			Pick(form, "ODF", "TextODFFilename", "list.txt");
			Pick(form, "Tide", "TextTideFilename", "tide.txt");
			Pick(form, "Output", "TextOutputFilename", "out.csv");
			Find<ComboBox>(form, "ComboDatum").SelectedItem = "NAD83";
			Find<ComboBox>(form, "ComboState").SelectedItem = "Florida";
			Find<ComboBox>(form, "ComboZone").SelectedItem = "West (902)";
			form.Show();
			return form;
		}
	}
}
