using System;
using System.Collections;
using System.IO;

namespace FINALIZE
{
	/// <summary>
	/// Summary description for Tide.
	/// </summary>
	public class Tide
	{
		/// <summary>
		/// Kept in file order; the lookup depends on the records of each reach and day being sorted
		/// by time.
		/// </summary>
		private ArrayList m_Records = new ArrayList();

		public Tide()
		{
		}

		// Add a record to the collection
		//
		public void AddMeasurement( string line )
		{
			TideRecord rec = new TideRecord( line );

			// Put the record in the collected list
			//
			m_Records.Add( rec );
		}

		// Return compute the elevation
		//
		public double GetTideMeasurement( int reach, int month, int day, double time )
		{
			TideRecord prev = null;
			TideRecord next = null;
			TideRecord rec;
			int obj;

			// prev becomes the last matching record with Time <= time, and next the first one with
			// Time > time.
			for( obj=0; obj<m_Records.Count; obj++ )
			{
				rec = (TideRecord)m_Records[obj];

				// Find a record at the current time or where the
				// given time is less than the next time in the current
				// sequence.
				//
				if( (reach == rec.Reach) &&
					(month == rec.Month) &&
					(day == rec.Day) )
				{
					if( time < rec.Time )
					{
						next = rec;
						break;
					}
					else
					{
						prev = rec;
					}
				}
			}

			double elevation = 0;
			if( (prev != null) && (next != null) )
			{
				double timediff = next.Time - prev.Time;
				double timedelta = time - prev.Time;
				double elevdiff = next.Elevation - prev.Elevation;

				if( timediff!=0 )
					elevation = timedelta/timediff*elevdiff + prev.Elevation;
			}
			else
			{
				string msg = "Date: " + month.ToString() + "/" + day.ToString() + "; Time: " + time.ToString("0.00");
				// A time before the first reading or at/after the last reading of the day has no
				// bracketing pair and throws.
				if( null == prev )
					throw new System.ApplicationException( "ERROR: Tide File: Missing prev record (" + msg + ")" );

				if( null == next )
					throw new System.ApplicationException( "ERROR: Tide File: Missing next record (" + msg + ")" );
			}
			return elevation;
		}
	}
}
