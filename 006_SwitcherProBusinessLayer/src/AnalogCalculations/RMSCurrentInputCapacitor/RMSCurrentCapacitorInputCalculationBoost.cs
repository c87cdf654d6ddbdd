/*
 * Derives an input capacitor RMS current from the inductor's peak-to-peak ripple current. The
 * ripple comes from results already stored on the channel's inductor socket, either those computed
 * at minimum input voltage or those computed at maximum input voltage. Both public methods pass
 * that ripple to one shared private formula.
 */
using System;
using SwitcherPro.BusinessLayer.Design;
using SwitcherPro.BusinessLayer.Enumerations;

namespace SwitcherPro.BusinessLayer.AnalogCalculations.RMSCurrentInputCapacitor
{
    public class RMSCurrentCapacitorInputCalculationBoost : IRMSCurrentCapacitorInputCalculation
    {


         #region IRMSCurrentCapacitorInputCalculation Members

        public double CalculateRMSCurrentCapacitorInputVinMin(DesignInput inputs, DesignCalculations designCalcs, ElementChannels elChannels, int channelNum)
        {
            // Reads the ripple that the inductor socket holds for the minimum input voltage case.
            Socket inductor = elChannels.getSocket(channelNum, ElementRoles.Inductor);
            return CalculateRMSCurrentCapacitorInputBoost(inductor.ActualCalulatedWithVinMin.PeakToPeakCurrent);
        }

        public double CalculateRMSCurrentCapacitorInputVinMax(DesignInput inputs, DesignCalculations designCalcs, ElementChannels elChannels, int channelNum)
        {
            Socket inductor = elChannels.getSocket(channelNum, ElementRoles.Inductor);
            return CalculateRMSCurrentCapacitorInputBoost(inductor.ActualCalulatedWithVinMax.PeakToPeakCurrent);
        }
		
		private double CalculateRMSCurrentCapacitorInputBoost(double InductorPeakToPeakCurrent)
        {
            // Half the ripple divided by √3, which is the RMS of a triangle wave of that
            // peak-to-peak size: a 1.2 A ripple gives about 0.346 A.
            return ((InductorPeakToPeakCurrent / 2) * (1 / Math.Sqrt(3)));
        }


        #endregion
    }
}
