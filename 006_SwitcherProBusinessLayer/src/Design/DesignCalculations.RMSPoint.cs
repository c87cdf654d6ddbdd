/*
 * Records one RMS iteration point: input voltage, RMS, duty and peak-to-peak ripple. Sorting
 * orders points by RMSValue ascending, so the lowest RMS comes first.
 */
using System;


namespace SwitcherPro.BusinessLayer.Design
{
    //this class is used to track RMS and ILpp and loss minimization iteration results
    internal class RMSPoint : IComparable
    {
        public double VinValue;
        public double RMSValue;
        public double DutyValue;
        public double ILppValue;

        /// <summary>
        /// A null argument or any other type compares as equal, returning 0.
        /// </summary>
        int IComparable.CompareTo(object obj)
        {
            if (obj is RMSPoint)
            {
                RMSPoint testObject = (RMSPoint)obj;
                if (this.RMSValue > testObject.RMSValue) 
                    return 1;
                else if (this.RMSValue < testObject.RMSValue) 
                    return -1;
                else 
                    return 0;
            }
            else
                return 0;
        }

    }
}
