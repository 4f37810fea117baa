using System;
using System.IO;

namespace FINALIZE
{
	/// <summary>
	/// Summary description for ODFFinalize.
	/// </summary>
	public class ODFFinalize
	{
		private Utility			m_Utility;		// utility pointer
		private Tide			m_Tide;			// Tide data
		private Waypoints		m_Waypoints;	// Waypoints
		private ODFList			m_ODFList;		// ODF list

		// Constructor
		//
		public ODFFinalize()
		{
		}

		// Execute the finalize process
		//
		public void Process( Utility util )
		{
			// Tide and the ODF list are loaded before any output is written, so a bad input file
			// fails before the CSV is created.
			m_Utility = util;

			// Load Tide File
			//
			LoadTideFile();

			// Load ODF File List
			//
			LoadODFListFile();

			// Load Waypoint File
			//
			if( util.UseWaypoints )
			{
				LoadWaypointFile();
				SaveWaypointFileSP();
			}

			// Process the SJD List File...
			//
			m_Utility.PostMsg( "Processing the SJD List File" );
			System.IO.StreamWriter outfile = new System.IO.StreamWriter( m_Utility.OutputFile );
			try
			{
				// The two headers must match the column order of ToStringWithWaypoint and ToString.
				if( util.UseWaypoints )
					outfile.WriteLine("Lon,Lat,X_stpln,Y_stpln,Year,Day,Time,Transect,Depth_Bottom_m,Depth_Canopy_m,Cover,Height_m,Along_ft,Cross_ft");
				else
					outfile.WriteLine("Lon,Lat,X_stpln,Y_stpln,Year,Day,Time,Transect,Depth_Bottom_m,Depth_Canopy_m,Cover,Height_m");

				foreach( ODFFileRecord fileRecord in m_ODFList.Records )
				{
					m_Utility.PostMsg( "     " + fileRecord.Filename );
					string odfline = "";
					string fname = m_Utility.ODFFilePath + fileRecord.Filename + ".SDF";
					try
					{
						using( System.IO.StreamReader stream = new System.IO.StreamReader( fname ) )
						{
							// Skip the Header...
							//
							for( int count=0; count<21; count++ )
							{
								odfline = stream.ReadLine();
							}

							// Read the ODF file...
							//
							while( (odfline = stream.ReadLine()) != null )
							{
								// Get the next ODF Line - assumes that the file
								// is correctly formatted
								//
								ODFRecord odfrec = new ODFRecord(odfline);
								OutputRecord outrec = MapODFData( fileRecord, odfrec );
								if( util.UseWaypoints )
									outfile.WriteLine(outrec.ToStringWithWaypoint());
								else
									outfile.WriteLine(outrec.ToString());
							}
						}
					}
					catch( FileNotFoundException e )
					{
						string msg = "ERROR: " + e.Message;
						throw new System.ApplicationException(msg);
					}
					catch( System.ApplicationException e )
					{
						string msg = e.Message + " (" + fileRecord.Filename + ".ODF)";
						throw new System.ApplicationException(msg);
					}
					catch
					{
						string msg = "ERROR: Processing " + fileRecord.Filename + " File: (" + odfline + ")";
						throw new System.ApplicationException(msg);
					}
				}
			}
			finally
			{
				outfile.Close();
			}
		}

		//
		// Load the Tide file
		//
		private void LoadTideFile()
		{
			m_Utility.PostMsg( "Loading the Tide File" );
			m_Tide = new Tide();

			string line = "";
			try
			{
				using( System.IO.StreamReader stream = new System.IO.StreamReader( m_Utility.TideFile ) )
				{
					// Skip the Header...
					//
					line = stream.ReadLine();

					// Read the Tide file...
					//
					while( (line = stream.ReadLine()) != null )
					{
						m_Tide.AddMeasurement( line );
					}
				}
			}
			catch( System.ApplicationException e )
			{
				// Rethrown as is, so a message from TideRecord is not replaced by the generic one
				// below.
				throw e;
			}
			catch
			{
				// Any other failure is reported with the line that was being read.
				string msg = "ERROR: Loading Tide File: (" + line + ")";
				throw new System.ApplicationException(msg);
			}
		}

		//
		// Open the ODFList.txt file
		//
		private void LoadODFListFile()
		{
			m_Utility.PostMsg( "Loading the ODF List File" );
			m_ODFList = new ODFList();

			// List the fields using their ordinal position of each field
			//
			string line = "";
			try
			{
				using( System.IO.StreamReader stream = new System.IO.StreamReader( m_Utility.ODFFile ) )
				{
					// Loop until we reach the end of file while reading the ODF file.
					//
					while( (line = stream.ReadLine()) != null )
					{
						// Trim the fields of white space
						//
						line = line.Trim();
						// Blank lines in the list are skipped.
						if( line != "" )
						{
							m_ODFList.AddFile( line );
						}
					}
				}
			}
			catch( System.ApplicationException e )
			{
				throw e;
			}
			catch
			{
				string msg = "ERROR: Loading ODF File " + m_Utility.ODFFile + ": (" + line + ")";
				throw new System.ApplicationException(msg);
			}
		}

		//
		// Open the Waypoint.txt file
		//
		private void LoadWaypointFile()
		{
			// Create a new Waypoints instance
			//
			m_Utility.PostMsg( "Loading the Waypoint File" );
			m_Waypoints = new Waypoints();

			// List the fields using their ordinal position of each field
			//
			string line = "";
			try
			{
				using( System.IO.StreamReader stream = new System.IO.StreamReader( m_Utility.WaypointFile ) )
				{
					// Skip the first line - header row...
					//
					line = stream.ReadLine();

					// Loop until we reach the end of file while reading the ODF file.
					//
					while( (line = stream.ReadLine()) != null )
					{
						m_Waypoints.AddWaypoint( line );
					}
				}
			}
			catch( System.ApplicationException e )
			{
				throw e;
			}
			catch
			{
				string msg = "ERROR: Loading Waypoint File: (" + line + ")";
				throw new System.ApplicationException(msg);
			}
		}
		//
		// Save the Waypoint file as a state plane file
		//
		private void SaveWaypointFileSP()
		{
			m_Utility.PostMsg( "Saving the State Plane Waypoint File" );
			
			string path = m_Utility.WaypointFile;
			
			int extindex = path.LastIndexOf('.');
			
			// No dot, or a dot as the first character, leaves no base name to build from.
			if(extindex < 1)
			{
				m_Utility.PostMsg( "Error in Waypoint filename." );
				return;
			}
			path = path.Substring(0, extindex);
			// "C:\a\wpts.txt" becomes "C:\a\wpts_WPT.csv".
			path += "_WPT.csv";
			m_Waypoints.SaveWaypointFile( path );
		}

		// Map the ODF data to the output record
		//
		private OutputRecord MapODFData( ODFFileRecord filerec, ODFRecord odfrec )
		{
			// Make a new output record...
			//
			OutputRecord outrec = new OutputRecord();
			// The sign of the longitude is flipped for the output.
			outrec.Longitude = odfrec.Longitude * -1.0;
			outrec.Latitude = odfrec.Latitude;
			outrec.Northing = odfrec.Northing;
			outrec.Easting = odfrec.Easting;
			outrec.Year = odfrec.Year;
			outrec.Day = odfrec.DayOfYear;
			outrec.Time = odfrec.Time;
			outrec.Transect = filerec.Transect;
			outrec.Reach = 1;
			// Tide is in feet and is converted to metres by 0.3048: bottom 3.0, transducer 0.5 and
			// tide 2.0 ft give 3.1096. The lookup uses reach 1 and the hour from the file list, so
			// every line of one file gets the same tide.
			outrec.Depth = odfrec.Bottom - filerec.TransducerDepth + 0.3048 * m_Tide.GetTideMeasurement( 1, filerec.Month, filerec.Day, filerec.Hour );
			outrec.CanopyDepth = odfrec.CanopyDepth - filerec.TransducerDepth + 0.3048 * m_Tide.GetTideMeasurement( 1, filerec.Month, filerec.Day, filerec.Hour );
			outrec.Coverage = odfrec.Coverage;
			outrec.Height = odfrec.Height;

			AddTransectVariance( outrec );
			return outrec;
		}

		//
		// Compute : CrossTrackError and AlongTrackPosition
		private void AddTransectVariance( OutputRecord outrec )
		{
			if( !m_Utility.UseWaypoints )
			{
				outrec.AlongTrackPosition = 0;
				outrec.CrossTrackError = 0;
				return;
			}

			// Compute the Transect Vector...
			//
			Adapter.Point start, stop;
			// start and stop are the transect's end waypoints; the record's position is measured
			// relative to start.
			m_Waypoints.GetTransectCoordinates( outrec.Reach, outrec.Transect, out start, out stop );

			// ΔX + ΔY = Vector
			//
			double deltaX = stop.Easting - start.Easting;
			double deltaY = stop.Northing - start.Northing;

			// atan( ΔY / ΔX )
			//
			double theta;
			// Atan only covers -90..90 degrees, so a vertical transect is handled separately and a
			// westward one gets 180 degrees added below.
			if(deltaX!=0)
			{
				theta = System.Math.Atan(deltaY/deltaX);
			}
			// Recompute based on ΔY...
			//
			else
			{
				if(deltaY>0)
					theta = 90*System.Math.PI/180;
				else
					theta = -90*System.Math.PI/180;
			}
			
			// add 180 degrees if Delta X is negative
			//
			if( deltaX < 0 )
			{
				theta += System.Math.PI;
			}

			// Compute ΔX' and ΔY'
			//
			double stX = outrec.Easting - start.Easting;
			double stY = outrec.Northing - start.Northing;

			// ΔX' = X cos θ + Y sin θ
			//
			double xT = stX * System.Math.Cos(theta) + stY * System.Math.Sin(theta);

			// ΔY' = -X sin θ + Y cos θ
			//
			double yT = -stX * System.Math.Sin(theta) + stY * System.Math.Cos(theta);

			// The units are those of the state plane coordinates.
			outrec.AlongTrackPosition = xT;
			outrec.CrossTrackError = yT;
		}
	}
}
