/*
 * Holds one tide reading (month, day, time and elevation) parsed from a text line by the string
 * constructor. Bad dates and times throw ApplicationException with a Tide File message.
 */
using System;

namespace FINALIZE
{
    public class TideRecord
    {
        private int m_Month;
        private int m_Day;
        private double m_Time;
        private double m_Elevation;

        public TideRecord()
        {
        }
        //**********************************************
        public TideRecord(String line)
        {
            // Expects four fields separated by spaces; for example "  3 15 12.5 1.25" gives month
            // 3, day 15, time 12.5 and elevation 1.25. The Trim after each Remove lets runs of
            // spaces act as one separator. With fewer than four fields IndexOf returns -1 and
            // Substring throws.
            line = line.Trim();
            m_Month = Convert.ToInt32(line.Substring(0, line.IndexOf(" ")));
            line = line.Remove(0, line.IndexOf(" ") + 1).Trim();
            m_Day = Convert.ToInt32(line.Substring(0, line.IndexOf(" ")));
            line = line.Remove(0, line.IndexOf(" ") + 1).Trim();
            // Numbers are read with the thread culture, which Main sets to invariant so '.' is the
            // decimal separator.
            m_Time = Convert.ToDouble(line.Substring(0, line.IndexOf(" ")));
            line = line.Remove(0, line.IndexOf(" ") + 1).Trim();
            // Everything after the third field is the elevation, and it has no range check.
            m_Elevation = Convert.ToDouble(line);
            VerifyDate();
            VerifyTime();
        }
        //**********************************************
        public int Reach
        {
            get { return 1; }
        }
        //**********************************************
        public int Month
        {
            // The Month and Day setters do not validate, so a bad value is stored and only throws
            // when either getter is read.
            get { VerifyDate(); return m_Month; }
            set { m_Month = value; }
        }
        //**********************************************
        public int Day
        {
            get { VerifyDate(); return m_Day; }
            set { m_Day = value; }
        }
        //**********************************************
        public double Time
        {
            get { return m_Time; }
            // The value is stored before VerifyTime runs, so a rejected time stays in the record
            // after the exception.
            set { m_Time = value; VerifyTime();}
        }
        //**********************************************
        public double Elevation
        {
            get { return m_Elevation; }
            set { m_Elevation = value; }
        }
        //**********************************************
        private void VerifyDate()
        {
            String strTemp;

            // Month is checked first so that m_Month - 1 is a valid index into DaysInMonth.
            if ((m_Month < 1) || (m_Month > 12))
            {
                strTemp = "ERROR: Tide File: The month is invalid (" + m_Month.ToString() + ")";
                throw (new System.ApplicationException(strTemp));
            }

            // February allows 29 because no year is kept, so month 2, day 29 passes for any year.
            int[] DaysInMonth = { 31, 29, 31, 30, 31, 30, 31, 31, 30, 31, 30, 31 };
            if ((m_Day < 1) || (m_Day > DaysInMonth[m_Month - 1]))
            {
                strTemp = "ERROR: Tide File: The day is invalid for month " + m_Month.ToString() +
                           " (" + m_Day.ToString() + ")";
                throw (new System.ApplicationException(strTemp));
            }
        }
        //**********************************************
        private void VerifyTime()
        {
            // Valid times run from 0 up to but not including 24; for example, 23.99 passes and 24
            // throws.
            if ((m_Time < 0) || (m_Time >= 24))
            {
                String strTemp;
                strTemp = "ERROR: Tide File: The time value is invalid (" + m_Time.ToString() + ")";
                throw (new System.ApplicationException(strTemp));
            }
        }
    }
}
