namespace FINALIZE
{
	/// <summary>
	/// The two end waypoints of one survey line, identified by Id. Either end stays null until its
	/// waypoint is added.
	/// </summary>
	public class Transect
	{
		private int m_Id;
		private Adapter.Point m_StartLocation = null;
		private Adapter.Point m_StopLocation  = null;

		public Transect()
		{
			// can use public properites to build object
		}

		public Transect(int id)
		{
			m_Id = id;
		}

		public int Id
		{
			get 
			{
				return m_Id;
			}
			set 
			{
				m_Id = value;
			}
		}

		public Adapter.Point StartLocation
		{
			get 
			{
				return m_StartLocation;
			}
			set 
			{
				m_StartLocation = value;
			}
		}
		public Adapter.Point StopLocation
		{
			get 
			{
				return m_StopLocation;
			}
			set 
			{
				m_StopLocation = value;
			}
		}

		/// <summary>
		/// Point number 2 sets the start and 1 sets the stop. Number 3 passes validation upstream
		/// but is ignored here. A repeated number replaces the earlier point.
		/// </summary>
		public void AddWaypoint(int number, Adapter.Point point)
		{
			// expects to receive point with Northing and Easting already in US Feet
			if (number == 2)
			{
				// Start waypoint record from way points file
				m_StartLocation = point;
			}
			
			if (number == 1)
			{
				// Stop waypoint record from way points file
				m_StopLocation = point;
			}
		}
	}
}
