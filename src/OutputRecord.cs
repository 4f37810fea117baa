namespace FINALIZE
{
	/// <summary>
	/// One output row combining a sounding with its reach and transect context and its position
	/// along the track.
	/// </summary>
	public class OutputRecord
	{
		private double  m_Longitude;
		private double  m_Latitude;
		private double	m_Northing;
		private double	m_Easting;
		private int		m_Year;
		private int		m_Day;
		private double	m_Time;
		private int		m_Reach;
		private int		m_Transect;
		private double	m_Depth;
		private double  m_CanopyDepth;
		private double	m_Coverage;
		private double	m_Height;
		private double	m_AlongTrackPosition;
		private double	m_CrossTrackError;

		public OutputRecord()
		{}

		public double Longitude 
		{
			get { return m_Longitude; }
			set { m_Longitude = value; }
		}
		public double Latitude	
		{
			get { return m_Latitude; }
			set { m_Latitude = value; }
		}
		public double Northing
		{
			get { return m_Northing; }
			set { m_Northing = value; }
		}
		public double Easting
		{
			get { return m_Easting; }
			set { m_Easting = value; }
		}
		public int Year
		{
			get { return m_Year; }
			set { m_Year = value; }
		}
		public int Day
		{
			get { return m_Day; }
			set { m_Day = value; }
		}
		public double Time
		{
			get { return m_Time; }
			set { m_Time = value; }
		}
		public int Reach
		{
			get { return m_Reach; }
			set { m_Reach = value; }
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
		public double Depth
		{
			get { return m_Depth; }
			set { m_Depth = value; }
		}
		public double CanopyDepth
		{
			get 
			{
				return m_CanopyDepth;
			}
			set 
			{
				m_CanopyDepth = value;
			}
		}
		public double Coverage
		{
			get { return m_Coverage; }
			set { m_Coverage = value; }
		}
		public double Height
		{
			get { return m_Height; }
			set { m_Height = value; }
		}
		public double AlongTrackPosition
		{
			get { return m_AlongTrackPosition; }
			set { m_AlongTrackPosition = value; }
		}
		public double CrossTrackError
		{
			get { return m_CrossTrackError; }
			set { m_CrossTrackError = value; }
		}
		
		/// <summary>
		/// Reach and the track fields are left out. Downstream readers depend on the column order.
		/// </summary>
		public override string ToString()
		{
			// writes a comma delimited string with the data in the order it is needed for FINALIZE
			string delim = ",";
			// The format strings use the current culture, which Main sets to the invariant one, so
			// the decimal separator is always '.'.
			return Longitude.ToString("##0.00000") + delim + // longitude in decimal degrees
					Latitude.ToString("##0.00000") + delim +  // latitude in decimal degrees
					Easting.ToString("##0.") + delim + // Easting meters/feet
					Northing.ToString("##0.") + delim + // Northing
					Year.ToString("###0") + delim + // Year
					Day.ToString("##0") + delim + // DayOfYear
					Time.ToString("#0.0000") + delim + // GMT hour
					this.Transect.ToString("#0") + delim +  // Transect
					Depth.ToString("##0.00") + delim +	// depth in seafloor elevation feet
					CanopyDepth.ToString("##0.00") + delim + // canopy depth in seafloor elevation feet
					Coverage.ToString("##0.00") + delim + // percent coverage
					Height.ToString("0.00");			// submerged vegetation height in feet
		}

		/// <summary>
		/// Same columns as ToString, with along-track position and cross-track error appended to
		/// one decimal place.
		/// </summary>
		public string ToStringWithWaypoint()
		{
			// writes a comma delimited string with the data in the order it is needed for FINALIZE
			// the string is used in the TransectLocalCalculator to calculate the distance along
			// the track of the transect
			string delim = ",";
			return Longitude.ToString("##0.00000") + delim + // longitude in decimal degrees
				Latitude.ToString("##0.00000") + delim +  // latitude in decimal degrees
				Easting.ToString("##0.") + delim + // Easting meters/feet
				Northing.ToString("##0.") + delim + // Northing
				Year.ToString("###0") + delim + // Year
				Day.ToString("##0") + delim + // DayOfYear
				Time.ToString("#0.0000") + delim + // GMT hour
				this.Transect.ToString("#0") + delim +  // Transect
				Depth.ToString("##0.00") + delim +	// depth in seafloor elevation feet
				CanopyDepth.ToString("##0.00") + delim + // canopy depth in seafloor elevation feet
				Coverage.ToString("##0.00") + delim + // percent coverage
				Height.ToString("0.00") +			// submerged vegetation height in feet
				delim + AlongTrackPosition.ToString("###0.0") + // along track position in feet
				delim + CrossTrackError.ToString("###0.0");
			// cross track error in feet (only used to make sure want to use point for analysis.)
		}
	}
}
