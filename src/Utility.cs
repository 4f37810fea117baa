/*
 * Holds the settings and helpers shared by a finalize run: the input and output files picked
 * through file dialogs, the survey number, the state plane datum and zone, and the list box that
 * PostMsg writes progress to. Folders and the last survey number are kept in Finalize.ini, loaded
 * by the constructor and written by SaveDataValues. ODFFinalize.Process takes an instance, reads
 * its file properties and UseWaypoints, and posts messages back through it.
 * ComputeStatePlaneCoordinates projects a point through ProLat, using the Datum and Zone set by
 * PopulateZoneCombo and SetZoneId. RunTests drives Process from a script by overwriting the
 * folders and filenames for each case.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace FINALIZE
{
	/// <summary>
	/// Summary description for Utility.
	/// </summary>
	public class Utility
	{
		/// <summary>
		/// Shared instance, created on the first GetUtilityPtr call; the public constructor still
		/// allows separate instances, each of which loads Finalize.ini on its own.
		/// </summary>
		static private Utility m_Ptr = null;

		// Text Status Output
		private ListBox m_ProgressTextBox;	// the GUI text box
		/// <summary>
		/// Index of the item that PostMsg added last, so that item can be selected; -1 means
		/// nothing has been added since the box was assigned.
		/// </summary>
		private int		m_LastItemIndex;	// last index used in ProgressTextBox

		// Survey Number variables
		//
		private decimal m_SurveyNumber;		// Survey number
		/// <summary>
		/// Highest survey number recorded so far; it is saved to and loaded from Finalize.ini, and
		/// SurveyNumber is set one above it after a load or an update.
		/// </summary>
		private decimal m_LastSurveyNumber;	// Last Survey number

		// Path and filenames for processing
		//
		private string  m_ODFPath;			// ODF List Path
		/// <summary>
		/// A folder set by its dialog ends with a directory separator, because the file properties
		/// below join folder and filename by plain concatenation; folders read from Finalize.ini or
		/// a test script are used exactly as written.
		/// </summary>
		private string  m_TidePath;			// Tide Path
		private string  m_WaypointPath;		// Waypoint Path
		private string  m_OutputPath;		// Output File Path
		/// <summary>
		/// Filenames are not saved to Finalize.ini, so after a restart each dialog returns an empty
		/// string on cancel until a file is chosen again.
		/// </summary>
		private string  m_ODFFilename;		// ODF List Filename
		private string  m_TideFilename;		// Tide  Filename
		private string  m_WaypointFilename;	// Waypoint Filename
		private string  m_OutputFilename;	// Output Filename
		private bool	m_RunSilent;		// TRUE will not output to ListBox
		private bool	m_UseWaypoints;		// Use wpt for xtrack and alongtrack errors
		/// <summary>
		/// Datum and Zone name the target system passed to ProLatDefineSPCS; Zone is the number in
		/// parentheses of the chosen zone label.
		/// </summary>
		private string  m_Datum;			// State Plane Datum
		private int	 	m_Zone;				// State Plane Zone

		// Constructor
		public Utility()
		{
			// Restores the saved folders and the last survey number before the instance is used; a
			// missing or unreadable Finalize.ini leaves the defaults in place.
			LoadDataValues();
			m_RunSilent = false;
		}

		// Get a pointer to the Utility
		//
		public static Utility GetUtilityPtr()
		{
			if( m_Ptr == null )
			{
				m_Ptr = new Utility();
			}
			return m_Ptr;
		}

		// ProgressTextBox property
		//
		public System.Windows.Forms.ListBox ProgressTextBox
		{
			get { return m_ProgressTextBox; }
			set {
				m_ProgressTextBox = value;
				// Resets the index so that the first PostMsg on a newly assigned box selects item
				// 0.
				m_LastItemIndex = -1;
			}
		}
		/// <summary>
		/// While true, PostMsg drops every message; RunTests sets it around each Process call so
		/// the progress lines from ODFFinalize stay out of the box.
		/// </summary>
		public bool RunSilent
		{
			get { return m_RunSilent; }
			set { m_RunSilent = value; }
		}
		/// <summary>
		/// ODFFinalize reads this to decide whether to load the waypoint file and whether to add
		/// the along-track and cross-track columns to the output.
		/// </summary>
		public bool UseWaypoints
		{
			get { return m_UseWaypoints; }
			set { m_UseWaypoints = value; }
		}
		// SurveyNumber property
		//
		public decimal SurveyNumber
		{
			get { return m_SurveyNumber; }
			set { m_SurveyNumber = value; }
		}

		// ODFPath property
		//
		public string ODFFilePath
		{
			// Returned with its trailing separator, so ODFFinalize can append a filename and the
			// .SDF extension directly.
			get { return m_ODFPath; }
		}

		// ODF File
		//
		public string ODFFile
		{
			get { return m_ODFPath + m_ODFFilename; }
		}

		// TidePath property
		//
		public string TideFile
		{
			get { return m_TidePath + m_TideFilename; }
		}

		// Waypoint property
		//
		public string WaypointFile
		{
			get { return (m_WaypointPath + m_WaypointFilename); }
		}

		// OutputPath property
		//
		public string OutputFile
		{
			get { return (m_OutputPath + m_OutputFilename); }
		}

		// State Plane coordinates property
		//
		public string Datum
		{
			get { return m_Datum; }
			set { m_Datum = value; }
		}

		public int Zone
		{
			get { return m_Zone; }
			set { m_Zone = value; }
		}

		// Check to the survey number to see if anything needs to be done.
		//
		public bool CheckSurveyNumber()
		{
			return true;
		}

		// Update the survey number if it is greater than what we have
		//
		public void UpdateSurveyNumber()
		{
			// Example: SurveyNumber 7 with a last value of 5 stores 7 and moves SurveyNumber to 8.
			// SurveyNumber 3 with a last value of 5 keeps 5 and resets SurveyNumber to 6, so the
			// result always lies above the recorded maximum.
			if( SurveyNumber > m_LastSurveyNumber )
			{
				m_LastSurveyNumber = SurveyNumber;
			}
			SurveyNumber = m_LastSurveyNumber + 1;
		}

		// Manage the ODF List DialogBox
		//
		public string ODFFileDialog()
		{
			// Create options for the dlg
			//
			System.Windows.Forms.OpenFileDialog dlgPaths = new System.Windows.Forms.OpenFileDialog();
			dlgPaths.AddExtension = true;
			dlgPaths.CheckPathExists = true;
			dlgPaths.CheckFileExists = true;
			// Opens in the last folder used, which may have come from Finalize.ini.
			dlgPaths.InitialDirectory = m_ODFPath;
			dlgPaths.RestoreDirectory = true;
			dlgPaths.Filter = "ODF List (*.txt)|*.txt|All files (*.*)|*.*";
			dlgPaths.Title = "Select ODF List";

			// Display the dialog, get the path+filename
			//
			if( DialogResult.OK == dlgPaths.ShowDialog() )
			{
				// The folder keeps its trailing separator, so "C:\data\list.txt" gives "C:\data\"
				// and "list.txt" ("/data/list.txt" gives "/data/" on Linux).
				m_ODFPath = dlgPaths.FileName.Substring( 0, dlgPaths.FileName.LastIndexOf(System.IO.Path.DirectorySeparatorChar)+1 );
				m_ODFFilename = dlgPaths.FileName.Substring( dlgPaths.FileName.LastIndexOf(System.IO.Path.DirectorySeparatorChar)+1 );
				return dlgPaths.FileName;
			}
			// Return the previous if one exists or ""
			//
			if( string.IsNullOrEmpty( m_ODFFilename ) )
			{
				// On cancel the previous choice stands: the stored folder and filename are
				// returned unchanged, or an empty string when no filename has been chosen yet.
				return "";
			}
			else
			{
				return m_ODFPath + m_ODFFilename;
			}
		}

		// Manage the Tide dialog box
		//
		public string TideFileDialog()
		{
			// Create options for the dlg
			//
			System.Windows.Forms.OpenFileDialog dlgTides = new System.Windows.Forms.OpenFileDialog();
			dlgTides.AddExtension = true;
			dlgTides.CheckPathExists = true;
			dlgTides.CheckFileExists = true;
			dlgTides.InitialDirectory = m_TidePath;
			dlgTides.RestoreDirectory = true;
			dlgTides.Filter = "Tide File (*.txt)|*.txt|All files (*.*)|*.*";
			dlgTides.Title = "Select Tide File";
			// Display the dialog, get the path+filename
			//
			if( DialogResult.OK == dlgTides.ShowDialog() )
			{
				// The same split as the ODF dialog: everything up to and including the last
				// separator becomes the folder, and the rest becomes the filename.
				m_TidePath = dlgTides.FileName.Substring( 0, dlgTides.FileName.LastIndexOf(System.IO.Path.DirectorySeparatorChar)+1 );
				m_TideFilename = dlgTides.FileName.Substring( dlgTides.FileName.LastIndexOf(System.IO.Path.DirectorySeparatorChar)+1 );
				return dlgTides.FileName;
			}
			if( string.IsNullOrEmpty( m_TideFilename ) )
			{
				return "";
			}
			else
			{
				return m_TidePath + m_TideFilename;
			}
		}

		// Manage the Waypoint dialog box
		//
		public string WaypointFileDialog()
		{
			// Create options for the dlg
			//
			System.Windows.Forms.OpenFileDialog dlgGPSs = new System.Windows.Forms.OpenFileDialog();
			dlgGPSs.AddExtension = true;
			dlgGPSs.CheckPathExists = true;
			dlgGPSs.CheckFileExists = true;
			// This folder also receives the _WPT.csv state plane copy, because ODFFinalize derives
			// that name from WaypointFile.
			dlgGPSs.InitialDirectory = m_WaypointPath;
			dlgGPSs.RestoreDirectory = true;
			dlgGPSs.Filter = "Waypoint File (*.txt)|*.txt|All files (*.*)|*.*";
			dlgGPSs.Title = "Select Waypoint File";
			// Display the dialog, get the path+filename
			//
			if( DialogResult.OK == dlgGPSs.ShowDialog() )
			{
				m_WaypointPath = dlgGPSs.FileName.Substring( 0, dlgGPSs.FileName.LastIndexOf(System.IO.Path.DirectorySeparatorChar)+1 );
				m_WaypointFilename = dlgGPSs.FileName.Substring( dlgGPSs.FileName.LastIndexOf(System.IO.Path.DirectorySeparatorChar)+1 );
				return dlgGPSs.FileName;
			}
			if( string.IsNullOrEmpty( m_WaypointFilename ) )
			{
				return "";
			}
			else
			{
				return m_WaypointPath + m_WaypointFilename;
			}
		}

		// Manage the Output dialog box
		//
		public string OutputFileDialog()
		{
			// Create options for the dlg
			//
			System.Windows.Forms.OpenFileDialog dlgOuts = new System.Windows.Forms.OpenFileDialog();
			dlgOuts.AddExtension = true;
			dlgOuts.CheckPathExists = true;
			// The file need not exist, because this picks the CSV that ODFFinalize creates with a
			// new StreamWriter.
			dlgOuts.CheckFileExists = false;
			dlgOuts.InitialDirectory = m_OutputPath;
			dlgOuts.RestoreDirectory = true;
			dlgOuts.Filter = "Output File (*.csv)|*.csv|All files (*.*)|*.*";
			dlgOuts.Title = "Select Output File";
			// Display the dialog, get the path+filename
			//
			if( DialogResult.OK == dlgOuts.ShowDialog() )
			{
				m_OutputPath = dlgOuts.FileName.Substring( 0, dlgOuts.FileName.LastIndexOf(System.IO.Path.DirectorySeparatorChar)+1 );
				m_OutputFilename = dlgOuts.FileName.Substring( dlgOuts.FileName.LastIndexOf(System.IO.Path.DirectorySeparatorChar)+1 );
				return dlgOuts.FileName;
			}
			if( string.IsNullOrEmpty( m_OutputFilename ) )
			{
				return "";
			}
			else
			{
				return m_OutputPath + m_OutputFilename;
			}
		}

		/// <summary>
		/// Fills the zone combo for one state under the given datum, and records the datum for the
		/// later projection. Each item shows a zone name followed by a number in parentheses, which
		/// SetZoneId extracts later. Several states list different zones under NAD27 than under
		/// other datums, so the list must be rebuilt whenever either the state or the datum
		/// changes.
		/// </summary>
		public void PopulateZoneCombo( System.Windows.Forms.ComboBox combo, string datum, string state )
		{
			Datum = datum;

			if( null != combo.Items)
				combo.Items.Clear();

			switch(state)
			{
			case "Alabama":
				combo.Items.Add("East (101)");
				combo.Items.Add("West (102)");
				break;
			case "Alaska":
				combo.Items.Add("1 (5001)");
				combo.Items.Add("2 (5002)");
				combo.Items.Add("3 (5003)");
				combo.Items.Add("4 (5004)");
				combo.Items.Add("5 (5005)");
				combo.Items.Add("6 (5006)");
				combo.Items.Add("7 (5007)");
				combo.Items.Add("8 (5008)");
				combo.Items.Add("9 (5009)");
				combo.Items.Add("10 (5010)");
				break;
			case "Arizona":
				combo.Items.Add("East (201)");
				combo.Items.Add("Central (202)");
				combo.Items.Add("West (203)");
				break;
			case "Arkansas":
				combo.Items.Add("North (301)");
				combo.Items.Add("South (302)");
				break;
			case "California":
				combo.Items.Add("I (401)");
				combo.Items.Add("II (402)");
				combo.Items.Add("III (403)");
				combo.Items.Add("IV (404)");
				combo.Items.Add("V (405)");
				combo.Items.Add("VI (406)");
				// Zone VII is offered only under NAD27.
				if( datum == "NAD27" )
				{
					combo.Items.Add("VII (407)");
				}
				break;
			case "Colorado":
				combo.Items.Add("North (501)");
				combo.Items.Add("Central (502)");
				combo.Items.Add("South (503)");
				break;
			case "Connecticut":
				combo.Items.Add("State (600)");
				break;
			case "Delaware":
				combo.Items.Add("State (700)");
				break;
			case "Florida":
				combo.Items.Add("East (901)");
				combo.Items.Add("West (902)");
				combo.Items.Add("North (903)");
				break;
			case "Georgia":
				combo.Items.Add("East (1001)");
				combo.Items.Add("West (1002)");
				break;
			case "Hawaii":
				combo.Items.Add("1 (5101)");
				combo.Items.Add("2 (5102)");
				combo.Items.Add("3 (5103)");
				combo.Items.Add("4 (5104)");
				combo.Items.Add("5 (5105)");
				break;
			case "Idaho":
				combo.Items.Add("East (1101)");
				combo.Items.Add("Central (1102)");
				combo.Items.Add("West (1103)");
				break;
			case "Illinois":
				combo.Items.Add("East (1201)");
				combo.Items.Add("West (1202)");
				break;
			case "Indiana":
				combo.Items.Add("East (1301)");
				combo.Items.Add("West (1302)");
				break;
			case "Iowa":
				combo.Items.Add("North (1401)");
				combo.Items.Add("South (1402)");
				break;
			case "Kansas":
				combo.Items.Add("North (1501)");
				combo.Items.Add("South (1502)");
				break;
			case "Kentucky":
				combo.Items.Add("North (1601)");
				combo.Items.Add("South (1602)");
				break;
			case "Louisiana":
				combo.Items.Add("North (1701)");
				combo.Items.Add("South (1702)");
				combo.Items.Add("Offshore (1703)");
				break;
			case "Maine":
				combo.Items.Add("East (1801)");
				combo.Items.Add("West (1802)");
				break;
			case "Maryland":
				combo.Items.Add("State (1900)");
				break;
			case "Massachusetts":
				combo.Items.Add("Mainland (2001)");
				combo.Items.Add("Islands (2002)");
				break;
			case "Michigan":
				// Under NAD27 three more zones come before the three listed for every datum.
				if( datum == "NAD27" )
				{
					combo.Items.Add("East (2101)");
					combo.Items.Add("Central/m (2102)");
					combo.Items.Add("West (2103)");
				}
				combo.Items.Add("North (2111)");
				combo.Items.Add("Central/l (2112)");
				combo.Items.Add("South (2113)");
				break;
			case "Minnesota":
				combo.Items.Add("North (2201)");
				combo.Items.Add("Central (2202)");
				combo.Items.Add("South (2203)");
				break;
			case "Mississippi":
				combo.Items.Add("East (2301)");
				combo.Items.Add("West (2302)");
				break;
			case "Missouri":
				combo.Items.Add("East (2401)");
				combo.Items.Add("Central (2402)");
				combo.Items.Add("West (2403)");
				break;
			case "Montana":
				// Montana, Nebraska and South Carolina list several zones under NAD27 and a single
				// statewide entry under any other datum.
				if( datum == "NAD27" )
				{
					combo.Items.Add("North (2501)");
					combo.Items.Add("Central (2502)");
					combo.Items.Add("South (2503)");
				}
				else
				{
					combo.Items.Add("State (2500)");
				}
				break;
			case "Nebraska":
				if( datum == "NAD27" )
				{
					combo.Items.Add("North (2601)");
					combo.Items.Add("South (2602)");
				}
				else
				{
					combo.Items.Add("State (2600)");
				}
				break;
			case "Nevada":
				combo.Items.Add("East (2701)");
				combo.Items.Add("Central (2702)");
				combo.Items.Add("West (2703)");
				break;
			case "New Hampshire":
				combo.Items.Add("State (2800)");
				break;
			case "New Jersey":
				combo.Items.Add("State (2900)");
				break;
			case "New Mexico":
				combo.Items.Add("East (3001)");
				combo.Items.Add("Central (3002)");
				combo.Items.Add("West (3003)");
				break;
			case "New York":
				combo.Items.Add("East (3101)");
				combo.Items.Add("Central (3102)");
				combo.Items.Add("West (3103)");
				combo.Items.Add("Long Island (3104)");
				break;
			case "North Carolina":
				combo.Items.Add("State (3200)");
				break;
			case "North Dakota":
				combo.Items.Add("North (3301)");
				combo.Items.Add("South (3302)");
				break;
			case "Ohio":
				combo.Items.Add("North (3401)");
				combo.Items.Add("South (3402)");
				break;
			case "Oklahoma":
				combo.Items.Add("North (3501)");
				combo.Items.Add("South (3502)");
				break;
			case "Oregon":
				combo.Items.Add("North (3601)");
				combo.Items.Add("South (3602)");
				break;
			case "Pennsylvania":
				combo.Items.Add("North (3701)");
				combo.Items.Add("South (3702)");
				break;
			case "Rhode Island":
				combo.Items.Add("State (3800)");
				break;
			case "South Carolina":
				if( datum == "NAD27" )
				{
					combo.Items.Add("North (3901)");
					combo.Items.Add("South (3902)");
				}
				else
				{
					combo.Items.Add("State (3900)");
				}
				break;
			case "South Dakota":
				combo.Items.Add("North (4001)");
				combo.Items.Add("South (4002)");
				break;
			case "Tennessee":
				combo.Items.Add("State (4100)");
				break;
			case "Texas":
				combo.Items.Add("North (4201)");
				combo.Items.Add("North Central (4202)");
				combo.Items.Add("Central (4203)");
				combo.Items.Add("South Central (4204)");
				combo.Items.Add("South (4205)");
				break;
			case "Utah":
				combo.Items.Add("North (4301)");
				combo.Items.Add("Central (4302)");
				combo.Items.Add("South (4303)");
				break;
			case "Vermont":
				combo.Items.Add("State (4400)");
				break;
			case "Virginia":
				combo.Items.Add("North (4501)");
				combo.Items.Add("South (4502)");
				break;
			case "Washington":
				combo.Items.Add("North (4601)");
				combo.Items.Add("South (4602)");
				break;
			case "West Virgina":
				combo.Items.Add("North (4701)");
				combo.Items.Add("South (4702)");
				break;
			case "Wisconsin":
				combo.Items.Add("North (4801)");
				combo.Items.Add("Central (4802)");
				combo.Items.Add("South (4803)");
				break;
			case "Wyoming":
				combo.Items.Add("East (4901)");
				combo.Items.Add("East Central (4902)");
				combo.Items.Add("West Central (4903)");
				combo.Items.Add("West (4904)");
				break;
			// An unlisted state leaves the combo empty with placeholder text; the state name must
			// match a case exactly, including spelling and capitals.
			default:
				combo.Text = "Zone";
				break;
			}
			// Keeps an earlier selection only if the new list still offers it. For example,
			// switching Montana away from NAD27 drops "North (2501)" because only "State (2500)"
			// remains, so the text resets to Zone.
			if( !combo.Items.Contains(combo.Text) )
			{
				combo.Text = "Zone";
			}
		}
		// Text output processing...
		//
		public void PostMsg( string msg )
		{
			// ProgressTextBox must be assigned before any message is posted while RunSilent is
			// false, because the box is used without a check. Each new message becomes the
			// selected item, which keeps the newest line in view.
			if( !RunSilent )
			{
				m_LastItemIndex++;
				m_ProgressTextBox.Items.Add( msg );
				m_ProgressTextBox.SelectedIndex = m_LastItemIndex;
				m_ProgressTextBox.EndUpdate();
			}
		}

		// Save the data values when closing the app
		//
		public void SaveDataValues()
		{
			try
			{
				// Writes Finalize.ini in the current working directory and replaces its contents;
				// only the last survey number and the four folders are stored, one key=value pair
				// per line.
				System.IO.StreamWriter stream = new System.IO.StreamWriter( "Finalize.ini" );
				stream.WriteLine( "LastSurveyNumber=" + m_LastSurveyNumber );
				stream.WriteLine( "ODFPath=" + m_ODFPath );
				stream.WriteLine( "TidePath=" + m_TidePath );
				stream.WriteLine( "WaypointPath=" + m_WaypointPath );
				stream.WriteLine( "OutputPath=" + m_OutputPath );
				stream.Close();
			}
			catch( System.Exception e )
			{
				throw e;
			}
		}

		// Load the data values on initialization
		//
		public void LoadDataValues()
		{
			try
			{
				// Reads the same relative Finalize.ini that SaveDataValues writes, so both depend
				// on the working directory.
				using( System.IO.StreamReader stream = new System.IO.StreamReader( "Finalize.ini" ) )
				{
					string line;
					while( (line = stream.ReadLine()) != null )
					{
						// Splits at the first '=', so a value may itself contain '='. A line with
						// no '=' makes Substring throw; the catch below reports it on the console,
						// and the remaining lines are not read.
						string id_str = line.Substring(0,line.IndexOf("="));
						line = line.Remove( 0, line.IndexOf("=")+1 );
						switch( id_str )
						{
							case "LastSurveyNumber":
								m_LastSurveyNumber = System.Convert.ToDecimal(line);
								// Sets the next survey number one above the saved maximum; for
								// example, a saved 41 gives 42.
								m_SurveyNumber = m_LastSurveyNumber + 1;
								break;
							case "ODFPath":
								m_ODFPath = line;
								break;
							case "TidePath":
								m_TidePath = line;
								break;
							case "WaypointPath":
								m_WaypointPath = line;
								break;
							case "OutputPath":
								m_OutputPath = line;
								break;
							// An unknown key is reported and skipped without stopping the load.
							default:
								System.Console.WriteLine( "Unknown value" );
								break;
						}
					}
				}
			}
			catch
			{
				System.Console.WriteLine("The Finalize.ini file could not be read.");
			}
		}

		//
		// Compute Zone Id based on the datum and state
		//
		public void SetZoneId( string zone )
		{
			// Takes the digits between the first '(' and the ')' after it. For "East (101)", start
			// is 6 and stop is 9, which gives 101. A label without parentheses, such as the "Zone"
			// placeholder, makes Substring throw.
			int start = zone.IndexOf( "(", 0 ) + 1;
			int stop = zone.IndexOf( ")", start );
			Zone = System.Convert.ToInt32( zone.Substring( start, stop-start ) );
		}

		//
		// Compute State Plane coordinates
		//
		public void ComputeStatePlaneCoordinates( Adapter.Point point )
		{
			// The input is fixed as NAD83 latitude/longitude, and the output is the state plane
			// system for the current Datum and Zone in us-ft units. A zero handle from either call
			// counts as failure.
			int hGeoid = ProLat.ProLatDefineLatLong( "NAD83" );
			int hSP = ProLat.ProLatDefineSPCS( Datum, Zone, "us-ft" );
			string msg;
			if( (hGeoid==0) || (hSP==0) )
			{
				msg = "ERROR: ODF File: Could not initialize ProLat.";
				throw new System.ApplicationException(msg);
			}
			// ProLat takes X as longitude and Y as latitude and overwrites both in place with
			// easting and northing; Z is passed as zero.
			double dfX = point.Longitude;
			double dfY = point.Latitude;
			double dfZ = 0;
			int ret = ProLat.ProLatTransform( hGeoid, hSP, ref dfX, ref dfY, ref dfZ, 1 );
			// A nonzero return counts as failure, and Easting and Northing on the point are left
			// as they were.
			if( ret != 0 )
			{
				msg = "ERROR: ODF File: Coordinate Projection Failed.";
				throw new System.ApplicationException(msg);
			}
			point.Easting = dfX;
			point.Northing = dfY;

			// Close prolat handles...
			//
			ProLat.ProLatClose( hGeoid );
			ProLat.ProLatClose( hSP );
		}

		// Run all Test Suites...
		//
		public void RunTests()
		{
			PostMsg( "Running Tests" );

			string  data = "";
			string  test = "";
			string  result = "";
			string  path = "";
			// The script is read from the working directory. Its first line is the folder for the
			// ODF, tide and output files, and it must end with a separator because names are
			// appended directly. Each later line holds the survey number, ODF list, tide file,
			// output file, a test label and the expected result, separated by commas.
			string fname = @"Test Script File.txt";
			ODFFinalize finalize;
			try
			{
				using( System.IO.StreamReader stream = new System.IO.StreamReader( fname ) )
				{
					path = stream.ReadLine();
					while( (data = stream.ReadLine()) != null )
					{
						// Each case reuses this instance and overwrites its folders and filenames.
						// The waypoint settings are not touched, so Process uses the current
						// UseWaypoints and waypoint file.
						m_ODFPath = path;
						m_TidePath = path;
						m_OutputPath = path;
						data = data.Trim();

						// Each field is cut at the next comma. A line with fewer than five commas,
						// or a survey number that isn't an integer, throws here, outside the
						// per-case try, so the outer catch ends the whole run.
						m_SurveyNumber = System.Convert.ToInt32(data.Substring(0,data.IndexOf(",")));
						data = data.Remove(0, data.IndexOf(",")+1 ).Trim();

						m_ODFFilename = data.Substring(0,data.IndexOf(","));
						data = data.Remove(0, data.IndexOf(",")+1).Trim();

						m_TideFilename = data.Substring(0,data.IndexOf(","));
						data = data.Remove(0, data.IndexOf(",")+1).Trim();

						m_OutputFilename = data.Substring(0,data.IndexOf(","));
						data = data.Remove(0, data.IndexOf(",")+1 ).Trim();

						test = data.Substring(0,data.IndexOf(","));
						data = data.Remove(0, data.IndexOf(",")+1).Trim();

						// Everything after the fifth comma is the expected outcome, so the
						// expected text may itself contain commas.
						result = data;

						try
						{
							finalize = new ODFFinalize();
							System.Console.Write( "Running Test " + m_SurveyNumber.ToString() + ": " );
							PostMsg( "Running Test : " + m_SurveyNumber.ToString() );
							// Hides the progress posts made inside Process so that only the pass
							// and failure lines appear; both the normal path and the catch path
							// turn it off again.
							RunSilent = true;
							finalize.Process( this );
							RunSilent = false;
							// "None" expects Process to finish without throwing; with any other
							// expected text, finishing normally counts as a failure.
							if( result=="None" )
							{
								System.Console.WriteLine( "\tPASSED" );
								PostMsg( "\t\tPASSED" );
							}
							else
							{
								System.Console.WriteLine( "\tTEST FAILURE" );
								PostMsg( "\t\tTEST FAILURE" );
							}
						}
						catch( System.Exception e )
						{
							RunSilent = false;
							// A case that throws passes only if the exception message equals the
							// expected text exactly; on a mismatch both strings go to the console
							// so they can be compared.
							if( result==e.Message )
							{
								System.Console.WriteLine( "\tPASSED" );
								PostMsg( "\t\tPASSED" );
							}
							else
							{
								System.Console.WriteLine( "\t" + e.Message );
								System.Console.WriteLine( "\t" + result );
								PostMsg( "\t\tTEST FAILURE" );
							}
						}
					}
				}
			}
			catch( System.Exception e )
			{
				// Reached when the script can't be opened or a line can't be parsed; the cases
				// that remain are skipped.
				PostMsg( e.Message );
				System.Console.WriteLine( e.Message );
			}
		}
	}
}
