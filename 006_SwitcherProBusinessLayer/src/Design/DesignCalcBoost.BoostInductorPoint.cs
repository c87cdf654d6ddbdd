/*
 * Records one boost inductor iteration: inductance, RMS, duty, peak-to-peak ripple and an
 * RMS-to-ripple difference. Sorting compares only DiffRMStoILpp, ascending, so the point with the
 * smallest difference sorts first.
 */
using System;


namespace SwitcherPro.BusinessLayer.Design
{
    //this class is used to track RMS and ILpp and loss minimization iteration results
    internal class BoostInductorPoint : IComparable
    {
        public double InductorValue;
        public double RMSValue;
        public double DutyValue;
        public double ILppValue;
        public double DiffRMStoILpp;

        /// <summary>
        /// A null or non-BoostInductorPoint argument compares as equal, returning 0.
        /// </summary>
        int IComparable.CompareTo(object obj)
        {
            if (obj is BoostInductorPoint)
            {
                BoostInductorPoint testObject = (BoostInductorPoint)obj;
                if (this.DiffRMStoILpp > testObject.DiffRMStoILpp) return 1;
                else if (this.DiffRMStoILpp < testObject.DiffRMStoILpp) return -1;
                else return 0;
            }
            else
                return 0;
        }

    }

}
