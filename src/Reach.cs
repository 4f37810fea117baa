/*
 * Groups transects under a reach id, creating each transect on its first lookup and passing
 * waypoints to it.
 */
namespace FINALIZE
{
	using System.Collections;

	public class Reach
	{
		private int m_Id;
		private ArrayList m_Transects   = new ArrayList();

		public Reach()
		{
			// use public properites to build object
		}

		public Reach(int id)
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

		public ArrayList TransectList
		{
			get { return m_Transects; }
		}

		/// <summary>
		/// The target transect is created if it is absent.
		/// </summary>
		public void AddWaypoint(int transect, int number, Adapter.Point point)
		{
			Transect trans = GetTransect(transect);
			// delegate to transect
			trans.AddWaypoint(number, point);
		}

		/// <summary>
		/// Never returns null: an unknown id adds a new transect, so a lookup alone grows
		/// TransectList.
		/// </summary>
		public Transect GetTransect(int id)
		{
			Transect trans = null;
			foreach (Transect t in m_Transects)
			{
				if (t.Id == id)
				{
					trans = t;
				}
			} 
			if (trans == null)
			{
				// must add new record
				trans = new Transect(id);
				m_Transects.Add(trans);
			}
			return trans;
		}
	}
}
