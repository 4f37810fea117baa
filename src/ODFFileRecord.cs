/*
 * Parses one line of a file list into a record: a fixed 15-character date-time name, then
 * space-separated transect, depth and replicate. Date and clock values are cut from fixed
 * positions in the name, and the time is folded into decimal hours. The range checks run after
 * every field is parsed, and any failure throws ApplicationException. The parameterless
 * constructor leaves every field at its default for the property setters to fill.
 */
namespace FINALIZE
{
	using System;

	public class ODFFileRecord
	{
		private string m_Filename;
		private int m_Transect;
		private double m_Depth;
		private int m_Replicate;
		/// <summary>
		/// Year is kept only for the date check and has no property.
		/// </summary>
		private int	m_Year;
		private int	m_Month;
		private int	m_Day;
		/// <summary>
		/// Decimal hours, e.g. 14:30:36 gives 14 + 30/60 + 36/3600 = 14.51.
		/// </summary>
		private double	m_Hour;

		public ODFFileRecord()
		{
			// use public properities to build object
		}

		public ODFFileRecord(string line)
		{
			// parse out the pieces of the string to set the properities
			line = line.Trim();
			// must have leading zero so all strings are fixed length
			m_Filename = line.Substring(0,15).Trim();
			VerifyFilename();

			// determine 24 hour date and time
			m_Year = System.Convert.ToInt32(m_Filename.Substring(0,4));
			m_Month = System.Convert.ToInt32(m_Filename.Substring(4,2));
			m_Day = System.Convert.ToInt32(m_Filename.Substring(6,2));
			int h = System.Convert.ToInt32(m_Filename.Substring(9,2));
			int m = System.Convert.ToInt32(m_Filename.Substring(11,2));
			int s = System.Convert.ToInt32(m_Filename.Substring(13,2));
			// remove file name from line and get transect id
			line		= line.Remove(0,15).Trim();
			// If no space remains, IndexOf returns -1 and Substring throws, so all three fields
			// are required.
			m_Transect	= System.Convert.ToInt32(line.Substring(0,line.IndexOf(" ")));
			line		= line.Remove(0,line.IndexOf(" ")+1).Trim();
			m_Depth		= System.Convert.ToDouble(line.Substring(0,line.IndexOf(" ")));
			line		= line.Remove(0,line.IndexOf(" ")+1).Trim();
			// replication is last
			m_Replicate	= System.Convert.ToInt32(line);

			m_Hour	= System.Convert.ToDouble(h) + System.Convert.ToDouble(m)/60.0 + System.Convert.ToDouble(s)/3600.0;

			// A malformed number throws from Convert before any of these range messages can
			// appear.
			VerifyDate();
			VerifyTime(h,m,s);
		}

		# region Properties
		public string Filename
		{
			get 
			{
				return m_Filename;
			}
			set 
			{
				m_Filename = value;
			}
		}
		public int Transect
		{
			get 
			{
				return m_Transect;
			}
			set 
			{
				m_Transect = value;
			}
		}

		public int Replicate
		{
			get 
			{
				return m_Replicate;
			}
			set 
			{
				m_Replicate = value;
			}
		}

		public double TransducerDepth
		{
			get 
			{
				return m_Depth;
			}
			set 
			{
				m_Depth = value;
			}
		}

		public int Month
		{
			get 
			{
				return m_Month;
			}
			set 
			{
				m_Month = value;
			}
		}
		public int Day
		{
			get
			{
				return m_Day;
			}
			set
			{
				m_Day = value;
			}
		}
		public double Hour
		{
			get 
			{
				return m_Hour;
			}
			set 
			{
				m_Hour = value;
			}
		}
		#endregion

		#region Methods
		private void VerifyFilename()
		{
			// file names must be formated: YYYYMMDD-hhmmss
			if (m_Filename.Length != 15)
			{
				string message = "ERROR: ODF List File: The filename is invalid (" + m_Filename + ")";
				throw new System.ApplicationException(message);
			}
		}
		private void VerifyDate()
		{
			if ((m_Year < 1900) || (m_Year > 2300))
			{
				string message = "ERROR: ODF List File: The year is invalid (" + m_Year.ToString() + ")";
				throw new System.ApplicationException(message);
			}
			if ((m_Month < 1) || (m_Month > 12))
			{
				string message = "ERROR: ODF List File: The month is invalid (" + m_Month.ToString() + ")";
				throw new System.ApplicationException(message);
			}

			// The month check above keeps days[m_Month - 1] within 0 to 11; 2000 is a leap year
			// but 1900 is not, so 29 February 1900 is rejected.
			int[] days = { 31,28,31,30,31,30,31,31,30,31,30,31 };
			// check to see if this year leap year
			if (((m_Year % 4) == 0) && ((m_Year % 100) != 0) || ((m_Year % 400) == 0)) days[1] = 29;
			if ((m_Day < 1) || (m_Day > days[m_Month - 1]))
			{
				string message = "ERROR: ODF List File: The day is invalid for month " + m_Month.ToString() + " (" + m_Day.ToString() + ")";
				throw new System.ApplicationException(message);
			}
		}
		private void VerifyTime(int hour, int minute, int second)
		{
			if ((hour < 0) || (hour > 23))
			{
				string message = "ERROR: ODF List File: The hour value is invalid (" + hour.ToString() + ")";
				throw new System.ApplicationException(message);
			}
			
			if ((minute < 0) || (minute >= 60))
			{
				string message = "ERROR: ODF List File: The minute value is invalid (" + minute.ToString() + ")";
				throw new System.ApplicationException(message);
			}
			// Seconds up to and including 60 pass, while minutes stop at 59.
			if (second < 0 || second > 60)
			{
				string message = "ERROR: ODF List File: The second value is invalid (" + second.ToString() + ")";
				throw new System.ApplicationException(message);
			}
		}
		#endregion
	}
}
