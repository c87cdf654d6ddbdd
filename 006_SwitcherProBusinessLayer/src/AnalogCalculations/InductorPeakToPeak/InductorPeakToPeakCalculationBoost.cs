/*
 * Computes the boost-converter inductor's peak-to-peak ripple current for one channel. Each method
 * reads the channel's inputs, the part in its inductor socket and its calculation record. It gets
 * an on-time current slope from RMSCurrentHelper and multiplies that by duty cycle times the
 * switching period. The minimum-input case pairs VinMin with DutyCycleMax, and the maximum-input
 * case pairs VinMax with DutyCycleMin.
 */
using SwitcherPro.BusinessLayer.Design;
using SwitcherPro.BusinessLayer.AnalogCalculations.GenericRMSCurrentHelper;

namespace SwitcherPro.BusinessLayer.AnalogCalculations.InductorPeakToPeak
{
    public class InductorPeakToPeakCalculationBoost : IInductorPeakToPeakCalculation
    {
        #region IInductorPeakToPeakCalculation Members

        public double CalculateIlppVinMin(DesignInput inputs, DesignCalculations designCalcs, ElementChannels elChannels, int channelNum,
                                          double ResistanceHighSide, double ResitanceLowSide, double RsenseValue)
        {
            DesignInputChannel channel = inputs.GetChannel(channelNum);

            Inductor inductor = (Inductor)elChannels.getSocketComponent(channelNum, ElementRoles.Inductor);
            DesignChannelCalculation dcc = elChannels.getCalculation(channelNum);

            double Ilpp = 0;
            // Without both an inductor and a calculation record the ripple stays 0, and 0 is
            // returned as is.
            if((inductor != null)  && (dcc != null))
            {
                double SlopeCurrentOnTime = RMSCurrentHelper.CalculateSlopeCurrentOnTimeBoost(channel.VinMin, channel.Vout, channel.IoutMax, dcc.DutyCycleMax, inductor.DCR, ResistanceHighSide, RsenseValue, inductor.Value);
                double FreqSw = inputs.FrequencySwitching;

                // Slope times duty cycle gives amperes per period; dividing by frequency converts
                // it to time. For example, a slope of 1e5 A/s, duty 0.5 and 500 kHz gives 1e5 ×
                // 0.5 × 2e-6 = 0.1 A.
                Ilpp = SlopeCurrentOnTime * dcc.DutyCycleMax * (1 / FreqSw);
            }
            else
                Ilpp = 0;

            // A negative result is replaced by 0.001, so a computed ripple is never negative.
            if (Ilpp < 0) Ilpp = .001;

            return Ilpp;
        }

        public double CalculateIlppVinMax(DesignInput inputs, DesignCalculations designCalcs, ElementChannels elChannels, int channelNum, 
                                          double ResistanceHighSide, double ResitanceLowSide, double RsenseValue)
        {
            DesignInputChannel channel = inputs.GetChannel(channelNum);

            Inductor inductor = (Inductor)elChannels.getSocketComponent(channelNum, ElementRoles.Inductor);
            DesignChannelCalculation dcc = elChannels.getCalculation(channelNum);

            double Ilpp = 0;
            if ((inductor != null) && (dcc != null))
            {
                // At maximum input the smaller duty cycle is used, the reverse of the VinMin
                // method.
                double SlopeCurrentOnTime = RMSCurrentHelper.CalculateSlopeCurrentOnTimeBoost(channel.VinMax, channel.Vout, channel.IoutMax, dcc.DutyCycleMin, inductor.DCR, ResistanceHighSide, RsenseValue, inductor.Value);
                double FreqSw = inputs.FrequencySwitching;

                Ilpp = SlopeCurrentOnTime * dcc.DutyCycleMin * (1 / FreqSw);
            }
            else
                Ilpp = 0;

            if (Ilpp < 0) Ilpp = .001;

            return Ilpp;
        }

        public double EstimateIlpp(DesignInput inputs, DesignCalculations designCalcs, ElementChannels elChannels, int ChannelNum)
        {
            DesignInputChannel channel = inputs.GetChannel(ChannelNum);
			
			
            Inductor inductor = (Inductor)elChannels.getSocketComponent(ChannelNum, ElementRoles.Inductor);
            DesignChannelCalculation dcc = elChannels.getCalculation(ChannelNum);

			double inductance, InductanceDCR;
			
			// When no inductor is placed, fixed fallback inductance and DCR values are used so
			// that an estimate can still be returned.
			if (inductor == null)
			{
				inductance = 0.000001;
				InductanceDCR = 0.060;			
			}
			else
			{
				inductance = inductor.Value;
				InductanceDCR = inductor.DCR;
			}
  
			// The switch and sense resistances are passed as 0, so only the inductor DCR enters
			// the slope.
			double SlopeCurrentOnTime = RMSCurrentHelper.CalculateSlopeCurrentOnTimeBoost(channel.VinMax, channel.Vout, channel.IoutMax, dcc.DutyCycleMin, InductanceDCR, 0,0,inductance);
			
			return SlopeCurrentOnTime * dcc.DutyCycleMin  / (inputs.FrequencySwitching * 1);
        }

        #endregion

        /// <summary>
        /// Applies the same slope × duty × period formula from values supplied by the caller.
        /// </summary>
        public static double CalculateInductorPeakToPeakCurrent(double DutyCycle, double FreqSw, double SlopeCurrentOnTime)
        {
            return SlopeCurrentOnTime * DutyCycle * (1 / FreqSw);
        }
    }
}
