/*
 * Parses one comma-separated sounding line into a record of position, date, time, ping, bottom,
 * vegetation height, coverage and canopy depth, checks the ranges, and then fills Northing and
 * Easting from latitude and longitude through the shared Utility instance. Bottom and canopy depth
 * are stored negated. Day of year is not stored but is worked out from month, day and year on each
 * read. Month and day have no setters, so they are set only by parsing.
 */
namespace FINALIZE
{
	#region ODF Record Class


	public class ODFRecord
	{
		/// <summary>
		/// Report number from the first field; it must not be negative.
		/// </summary>
		private int		m_Report;
		private double	m_Latitude;
		private double	m_Longitude;
		private double	m_Northing;
		private double	m_Easting;
		/// <summary>
		/// Time of day in hours, accepted only in the range 0 up to but not including 24.
		/// </summary>
		private double	m_Time;
		private int		m_Day;
		private int		m_Month;
		private int		m_Year;
		private int		m_Ping;
		/// <summary>
		/// Stored negated: an input of 6.2 is kept as -6.2, so VerifyBottom rejects any negative
		/// input.
		/// </summary>
		private double	m_Bottom;
		private double	m_Height;
		private double	m_Cover;
		/// <summary>
		/// Stored negated like m_Bottom; an input of 2.0 is kept as -2.0.
		/// </summary>
		private double	m_CanopyDepth;

		# region Constructors

		public ODFRecord()
		{
			// uses public properites to populate object
		}

		/// <summary>
		/// Reads twelve fields in the order report, latitude, longitude, time, day, month, year,
		/// ping, bottom, height, cover, canopy depth. Each step cuts up to the next comma and trims
		/// the rest, so spaces around commas are allowed. With too few fields IndexOf returns -1
		/// and Substring throws; non-numeric text throws from Convert.
		/// </summary>
		public ODFRecord(string line)
		{
			line = line.Trim();
			m_Report = System.Convert.ToInt32(line.Substring(0,line.IndexOf(",")));
			line	 = line.Remove(0,line.IndexOf(",")+1).Trim();
			m_Latitude = System.Convert.ToDouble(line.Substring(0,line.IndexOf(",")));
			line	 = line.Remove(0,line.IndexOf(",")+1).Trim();
			m_Longitude = System.Convert.ToDouble(line.Substring(0,line.IndexOf(",")));
			line	 = line.Remove(0,line.IndexOf(",")+1).Trim();
			m_Time = System.Convert.ToDouble(line.Substring(0,line.IndexOf(",")));
			line	 = line.Remove(0,line.IndexOf(",")+1).Trim();
			m_Day = System.Convert.ToInt32(line.Substring(0,line.IndexOf(",")));
			line	 = line.Remove(0,line.IndexOf(",")+1).Trim();
			m_Month = System.Convert.ToInt32(line.Substring(0,line.IndexOf(",")));
			line	 = line.Remove(0,line.IndexOf(",")+1).Trim();
			m_Year = System.Convert.ToInt32(line.Substring(0,line.IndexOf(",")));
			line	 = line.Remove(0,line.IndexOf(",")+1).Trim();
			m_Ping = System.Convert.ToInt32(line.Substring(0,line.IndexOf(",")));
			line	 = line.Remove(0,line.IndexOf(",")+1).Trim();
			m_Bottom = System.Convert.ToDouble(line.Substring(0,line.IndexOf(",")));
			m_Bottom *= -1.0;
			line	 = line.Remove(0,line.IndexOf(",")+1).Trim();
			m_Height = System.Convert.ToDouble(line.Substring(0,line.IndexOf(",")));
			line	 = line.Remove(0,line.IndexOf(",")+1).Trim();
			m_Cover = System.Convert.ToDouble(line.Substring(0,line.IndexOf(",")));
			line	 = line.Remove(0,line.IndexOf(",")+1).Trim();
			m_CanopyDepth = System.Convert.ToDouble(line);
			m_CanopyDepth *= -1.0;

			// The checks run after every field is parsed, so a conversion error surfaces before
			// any range error.
			VerifyReport();
			VerifyDate();
			VerifyTime();
			VerifyPing();
			VerifyBottom();
			VerifyHeight();
			VerifyCover();

			// The projection runs only once every check has passed, so a rejected line never
			// reaches the coordinate conversion; Northing and Easting are copied from the point
			// after the call.
			Adapter.Point point = new Adapter.Point();
			point.Latitude = m_Latitude;
			point.Longitude = m_Longitude;
			Utility.GetUtilityPtr().ComputeStatePlaneCoordinates(point);
			m_Northing = point.Northing;
			m_Easting  = point.Easting;
		}

		# endregion

		#region Properties

		public double Longitude	// Degrees
		{
			get { return m_Longitude; }
			set { m_Longitude = value; }
		}	
		public double Latitude	// Degrees
		{
			get { return m_Latitude; }
			set { m_Latitude = value; }
		}	
		public double Northing	// US Feet (Florida West)
		{
			get { return m_Northing; }
			set { m_Northing = value; }
		}	
		public double Easting	// US Feet (Florida West)
		{
			get { return m_Easting; }
			set { m_Easting = value; }
		}		
		public int Year
		{
			get { return m_Year; }
			set { m_Year = value; }
		}
		/// <summary>
		/// Has no backing field or setter; each read recomputes it from m_Month, m_Day and m_Year.
		/// </summary>
		public int DayOfYear
		{
			get { return ComputeDayOfYear(); }
		}
		public double Time // Hours
		{
			get { return m_Time; }
			set { m_Time = value; }
		}
		public double Bottom  // Feet
		{
			get { return m_Bottom; }
			set { m_Bottom = value; }
		}
		public double Coverage // Percent
		{
			get { return m_Cover; }
			set { m_Cover = value; }
		}
		public double Height  // Feet
		{
			get { return m_Height; }
			set { m_Height = value; }
		}
		public double CanopyDepth  // Feet
		{
			get { return m_CanopyDepth; }
			set { m_CanopyDepth = value; }
		}
		

		#endregion

		#region Methods
		/// <summary>
		/// Counts from a non-leap year, adds one after February in a leap year, then
		/// adds the day. For 15 March 2004 this gives 31 + 28 + 1 + 15 = 75.
		/// </summary>
		private int ComputeDayOfYear()
		{
			// compute a day of year
			int d = 0;
			// Months outside 1 to 12 match no branch and leave d at 0; a record from the
			// parameterless constructor has month and day 0, so DayOfYear returns 0.
			if (m_Month == 1) d = 0;
			if (m_Month == 2) d = 31;
			if (m_Month == 3) d = 31 + 28;
			if (m_Month == 4) d = 31 + 28 + 31;
			if (m_Month == 5) d = 31 + 28 + 31 + 30; 
			if (m_Month == 6) d = 31 + 28 + 31 + 30 + 31;
			if (m_Month == 7) d = 31 + 28 + 31 + 30 + 31 + 30;
			if (m_Month == 8) d = 31 + 28 + 31 + 30 + 31 + 30 + 31;
			if (m_Month == 9) d = 31 + 28 + 31 + 30 + 31 + 30 + 31 + 31;
			if (m_Month == 10) d = 31 + 28 + 31 + 30 + 31 + 30 + 31 + 31 + 30;
			if (m_Month == 11) d = 31 + 28 + 31 + 30 + 31 + 30 + 31 + 31 + 30 + 31;
			if (m_Month == 12) d = 31 + 28 + 31 + 30 + 31 + 30 + 31 + 31 + 30 + 31 + 30;

			// account for leap year
			int l = 0;
			// The extra day counts only from March on: 1 March gives 61 in 2000, a leap year, but
			// 60 in 1900, which is divisible by 100 and not by 400.
			if ((((m_Year % 4) == 0) && ((m_Year % 100) != 0) || ((m_Year % 400) == 0)) && (m_Month > 2)) l = 1;

			// return day of year
			return d + l + m_Day;
		}

		private void VerifyReport()
		{
			if (m_Report < 0)
			{
				string message = "ERROR: ODF File: The report value is invalid (" + m_Report.ToString() + ")";
				throw new System.ApplicationException(message);
			}
		}
		private void VerifyTime()
		{
			// 24.0 is rejected while 23.999 passes, so midnight must be given as 0.0.
			if ((m_Time < 0.0) || (m_Time >= 24.0))
			{
				string message = "ERROR: ODF File: The time value is invalid (" + m_Time.ToString() + ")";
				throw new System.ApplicationException(message);
			}
		}
		private void VerifyDate()
		{
			if ((m_Year < 1900) || (m_Year > 2300))
			{
				string message = "ERROR: ODF File: The year is invalid (" + m_Year.ToString() + ")";
				throw new System.ApplicationException(message);
			}
			if ((m_Month < 1) || (m_Month > 12))
			{
				string message = "ERROR: ODF File: The month is invalid (" + m_Month.ToString() + ")";
				throw new System.ApplicationException(message);
			}

			// days[m_Month - 1] is reached only after the month check, so the index stays within 0
			// to 11; February rises to 29 only in a leap year, so 29 February 2001 is rejected.
			int[] days = { 31,28,31,30,31,30,31,31,30,31,30,31 };
			// check to see if this year leap year
			if (((m_Year % 4) == 0) && ((m_Year % 100) != 0) || ((m_Year % 400) == 0)) days[1] = 29;
			if ((m_Day < 1) || (m_Day > days[m_Month - 1]))
			{
				string message = "ERROR: ODF File: The day is invalid for month " + m_Month.ToString() + " (" + m_Day.ToString() + ")";
				throw new System.ApplicationException(message);
			}
		}
		private void VerifyPing()
		{
			if (m_Ping < 0)
			{
				string message = "ERROR: ODF File: The ping value is invalid (" + m_Ping.ToString() + ")";
				throw new System.ApplicationException(message);
			}
		}
		/// <summary>
		/// Tests the negated value, so an input of -1.0 becomes 1.0 and fails, while zero and any
		/// positive input pass.
		/// </summary>
		private void VerifyBottom()
		{
			// they may be sending water level elevations instead of bottom
			if (m_Bottom > 0.0)
			{
				string message = "ERROR: ODF File: The bottom value is invalid (" + m_Bottom.ToString() + ")";
				throw new System.ApplicationException(message);
			}
		}
		private void VerifyHeight()
		{
			if (m_Height < 0)
			{
				// the world ends if height is negative, so attack it here
				string message = "ERROR: ODF File: The height value is invalid (" + m_Height.ToString() + ")";
				throw new System.ApplicationException(message);
			}
		}
		private void VerifyCover()
		{
			// Both ends are inclusive: 0 and 100 pass, 100.01 fails.
			if ((m_Cover < 0)||(m_Cover > 100))
			{
				string message = "ERROR: ODF File: The cover value is invalid (" + m_Cover.ToString() + ")";
				throw new System.ApplicationException(message);
			}
		}
		#endregion Methods
	}
	#endregion ODF Object Classes
}
