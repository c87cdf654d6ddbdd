using System;

namespace SwitcherPro.BusinessLayer.Design
{
    /// <summary>
    /// One point of an output capacitor ESR sweep: the ESR tried and the loop's phase margin and
    /// crossover frequency with it (-1 until the loop model fills them in). Points sort by phase
    /// margin, so after ArrayList.Sort the last point is the one with the best phase.
    /// </summary>
    public class EsrPoint : IComparable
    {
        public double ESRValue { get; set; }

        public double PhaseOutput { get; set; }

        public double CrossOverFreq { get; set; }

        public int CompareTo(object obj)
        {
            return PhaseOutput.CompareTo(((EsrPoint)obj).PhaseOutput);
        }
    }
}
