/*
 * Declares per-channel peak-to-peak inductor current calculations. Two of them take switch and
 * sense resistances, for the minimum and maximum input voltage cases. A third gives an estimate
 * from the design objects alone.
 */
using SwitcherPro.BusinessLayer.Design;

namespace SwitcherPro.BusinessLayer.AnalogCalculations.InductorPeakToPeak
{
    public interface IInductorPeakToPeakCalculation
    {
        double CalculateIlppVinMin(DesignInput inputs,DesignCalculations designCalcs, ElementChannels elChannels, int channelNum, double ResistanceHighSide,
            double ResitanceLowSide, double RsenseValue);
        double CalculateIlppVinMax(DesignInput inputs, DesignCalculations designCalcs, ElementChannels elChannels, int channelNum, double ResistanceHighSide,
            double ResitanceLowSide, double RsenseValue);

        /// <summary>
        /// Takes no resistance arguments, unlike the two methods above.
        /// </summary>
        double EstimateIlpp(DesignInput inputs, DesignCalculations designCalcs, ElementChannels elChannels, int ChannelNum);
    }
}
