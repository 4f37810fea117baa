namespace FINALIZE.Adapter
{
	/// <summary>
	/// Summary description for Point.
	/// </summary>
	public class Point
	{
		/// <summary>
		/// A plain mutable holder; Easting and Northing stay 0 until a projection fills them in.
		/// </summary>
		private double m_Latitude;	// Latitude
		private double m_Longitude;	// Longitude
		private double m_Northing;	// State Plane Northing
		private double m_Easting;	// State Plane Easting

		public Point()
		{
		}

		public double Latitude
		{
			get { return m_Latitude; }
			set { m_Latitude = value; }
		}

		public double Longitude
		{
			get { return m_Longitude; }
			set { m_Longitude = value; }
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

	}
}
