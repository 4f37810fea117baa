using System;
using System.Collections;

namespace FINALIZE
{
    /// <summary>
    /// Waypoints grouped by reach and transect. Every line goes into reach 1.
    /// </summary>
    public class Waypoints
    {
        private ArrayList m_Reaches = new ArrayList();

        public Waypoints()
        {
        }

        /// <summary>
        /// Fields are separated by spaces in the order longitude, latitude, transect, point number.
        /// A missing separator throws from Substring.
        /// </summary>
        public void AddWaypoint(string line)
        {
            // message is Longitude, Latitude, Transect, point number
            Adapter.Point point = new Adapter.Point();
            line = line.Trim();
            point.Longitude = System.Convert.ToDouble(line.Substring(0, line.IndexOf(" ")));
            line = line.Remove(0, line.IndexOf(" ") + 1).Trim();

            point.Latitude = System.Convert.ToDouble(line.Substring(0, line.IndexOf(" ")));
            line = line.Remove(0, line.IndexOf(" ") + 1).Trim();

            int transect = System.Convert.ToInt32(line.Substring(0, line.IndexOf(" ")));
            line = line.Remove(0, line.IndexOf(" ") + 1).Trim();
            int number = System.Convert.ToInt32(line);

            // all waypoints go in reach 1
            int reach = 1;

            // verify
            VerifyReach(reach);
            VerifyTransect(transect);
            VerifyPointNumber(number);
            // Coordinates are validated before the longitude is negated, so input longitudes must
            // be non-negative.
            VerifyCoordinates(point);

            // convert to Standard Coordinates
            // negate longitude first because its XML is always positive value 
            point.Longitude *= -1;
            Utility.GetUtilityPtr().ComputeStatePlaneCoordinates(point);

            // delegate to reach
            Reach currentReach = GetReach(reach);
            currentReach.AddWaypoint(transect, number, point);
        }

        /// <summary>
        /// Copies the endpoints into new points so callers cannot change the stored ones. Looking
        /// up an unknown reach or transect creates it, and a missing end then throws a
        /// NullReferenceException.
        /// </summary>
        public bool GetTransectCoordinates(int reach, int transect, out Adapter.Point start, out Adapter.Point end)
        {
            // this always returns true because the verification was probably already done in ToolController
            // look up the reach so can delegate
            Reach r = GetReach(reach);

            // there should only be one of each transect
            Transect t = r.GetTransect(transect);

            start = new Adapter.Point();
            start.Longitude = t.StartLocation.Longitude;
            start.Latitude = t.StartLocation.Latitude;
            start.Easting = t.StartLocation.Easting;
            start.Northing = t.StartLocation.Northing;

            end = new Adapter.Point();
            end.Longitude = t.StopLocation.Longitude;
            end.Latitude = t.StopLocation.Latitude;
            end.Easting = t.StopLocation.Easting;
            end.Northing = t.StopLocation.Northing;

            return true;
        }

        public void SaveWaypointFile(string filename)
        {
            // transect,point#,longitude,latitude,easting,northing
            // just finish off the file here
            System.IO.StreamWriter stream = new System.IO.StreamWriter(filename);
            try
            {
                // Each transect gives two rows, start as point 2 and then stop as point 1. A transect
                // missing either end throws, and the stream is closed all the same.
                stream.WriteLine("Transect,PointId,Lon,Lat,X_stpln,Y_stpln");
                foreach (Reach r in m_Reaches)
                {
                    foreach (Transect t in r.TransectList)
                    {
                        Adapter.Point start;
                        Adapter.Point end;
                        GetTransectCoordinates(r.Id, t.Id, out start, out end);

                        string delim = ",";
                        //push out start waypoint records
                        stream.WriteLine(t.Id.ToString("#0") + delim + "2" + delim +
                            start.Longitude.ToString("##0.00000") + delim +
                            start.Latitude.ToString("##0.00000") + delim +
                            start.Easting.ToString("##0.") + delim +
                            start.Northing.ToString("##0."));

                        //push out stop waypoint records
                        stream.WriteLine(t.Id.ToString("#0") + delim + "1" + delim +
                            end.Longitude.ToString("##0.00000") + delim +
                            end.Latitude.ToString("##0.00000") + delim +
                            end.Easting.ToString("##0.") + delim +
                            end.Northing.ToString("##0."));
                    }
                }
            }
            finally
            {
                stream.Close();
            }
        }

        private Reach GetReach(int id)
        {
            Reach reach = null;
            foreach (Reach r in m_Reaches)
            {
                if (r.Id == id)
                {
                    reach = r;
                }
            }
            if (reach == null)
            {
                // must add new record
                reach = new Reach(id);
                m_Reaches.Add(reach);
            }
            return reach;
        }

        private void VerifyReach(int reach)
        {
            if (reach < 0)
            {
                string message = "ERROR: Waypoint File: The reach value is invalid (" + reach.ToString() + ")";
                throw new System.ApplicationException(message);
            }
        }
        private void VerifyTransect(int transect)
        {
            if (transect < 0)
            {
                string message = "ERROR: Waypoint File: The transect value is invalid (" + transect.ToString() + ")";
                throw new System.ApplicationException(message);
            }
        }
        private void VerifyPointNumber(int number)
        {
            // only expect 1, 2, 3
            if ((number < 1) || (number > 3))
            {
                string message = "ERROR: Waypoint File: The point value is invalid (" + number.ToString() + ")";
                throw new System.ApplicationException(message);
            }
        }
        private void VerifyCoordinates(Adapter.Point point)
        {
            // assuming a negative longitude is valid and not checking side of earth, just magnitude
            // check latitude and longitude are valid
            if ((point.Latitude < 0) || (point.Longitude < 0))
            {
                string message = "ERROR: Waypoint File: The coordinate values are invalid (" + point.Longitude.ToString() + ", " + point.Latitude.ToString() + ")";
                throw new System.ApplicationException(message);
            }
        }
    }
}
