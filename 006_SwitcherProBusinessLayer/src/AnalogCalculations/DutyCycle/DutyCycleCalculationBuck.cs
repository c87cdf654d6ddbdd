/*
 * Computes buck-converter duty cycle for one design channel in several ways: with conduction
 * losses from FET resistances and inductor DCR, for discontinuous conduction from inductance and
 * switching frequency, from fixed FET voltage drops, and as the plain Vout/Vin ratio. The
 * channel-based methods read Vout, load current and input-voltage limits from DesignInput and the
 * part in the channel's Inductor socket, then pass plain numbers to a protected or private
 * formula. Min variants evaluate at VinMax and Max variants at VinMin, since a higher input
 * voltage needs a shorter on-time. The formulas report unusable input or a non-positive result as
 * -1 and, apart from the ideal ratio, cap results at 1.
 */
using SwitcherPro.BusinessLayer.Design;



namespace SwitcherPro.BusinessLayer.AnalogCalculations.DutyCycle
{
    public class DutyCycleCalculationBuck : IDutyCycleCalculation
    {
        
        public double CalculateDutyCycleMin(DesignInput inputs, ElementChannels elChannels, int channelNum, double ResistanceHighSide, double ResitanceLowSide)
        {
			
			DesignInputChannel channel = inputs.GetChannel(channelNum);
            Inductor inductor = (Inductor)elChannels.getSocketComponent(channelNum, ElementRoles.Inductor);
            // An output equal to VinMax is treated as full on-time and returns 1 without
            // evaluating the loss formula; the test is exact equality of the two doubles.
            if  (channel.Vout  == channel.VinMax )
            {
                return 1.0;
            }
            else
            {
                return CalculateDutyCycle(channel.Vout, channel.IoutMax, ResitanceLowSide, inductor.DCR, channel.VinMax, ResistanceHighSide);
            }
             
        }

        public double CalculateDutyCycleMax(DesignInput inputs, ElementChannels elChannels, int channelNum, double ResistanceHighSide, double ResitanceLowSide)
        {
			
			DesignInputChannel channel = inputs.GetChannel(channelNum);
            Element inductorElement = elChannels.getSocketComponent(channelNum, ElementRoles.Inductor);
            // The socket element is type-checked first; anything other than an Inductor gives -1,
            // the same value used for invalid input.
            if (inductorElement is Inductor)
            {
                Inductor inductor = (Inductor)inductorElement;
                if (channel.Vout == channel.VinMax)
                {
                    return 1.0;
                }
                else
                {
                    return CalculateDutyCycle(channel.Vout, channel.IoutMax, ResitanceLowSide, inductor.DCR, channel.VinMin, ResistanceHighSide);
                }
            }
            else
            {
                return -1;
            }
        }

        /// <summary>
        /// Same loss formula at VinMax, but the current is the channel calculation's IoMinVinMax
        /// rather than IoutMax, so that value must already be set; if it is still zero the formula
        /// returns -1.
        /// </summary>
        public double CalculateDutyCycleMinWorst(DesignInput inputs, ElementChannels elChannels, int channelNum, double ResistanceHighSide, double ResitanceLowSide)
        {
			DesignInputChannel channel = inputs.GetChannel(channelNum);
            Inductor inductor = (Inductor)elChannels.getSocketComponent(channelNum, ElementRoles.Inductor);
            DesignChannelCalculation calcs = elChannels.getCalculation(channelNum);
            return CalculateDutyCycle(channel.Vout, calcs.IoMinVinMax, ResitanceLowSide, inductor.DCR, channel.VinMax, ResistanceHighSide);

             
        }
        /// <summary>
        /// Overload where the caller supplies the input voltage and IoutMax is the load current;
        /// there is no Vout == Vin shortcut here, so equal voltages go through the formula and its
        /// cap at 1.
        /// </summary>
        public double CalculateDutyCycleMinWorst(DesignInput inputs, ElementChannels elChannels, int channelNum, double ResistanceHighSide, double ResitanceLowSide, double Voltage_WorstCase)
        {
			
			DesignInputChannel channel = inputs.GetChannel(channelNum);
            Inductor inductor = (Inductor)elChannels.getSocketComponent(channelNum, ElementRoles.Inductor);

            return CalculateDutyCycle(channel.Vout, channel.IoutMax, ResitanceLowSide, inductor.DCR, Voltage_WorstCase, ResistanceHighSide);
             
        }

        /// <summary>
        /// Loss-corrected duty cycle D = (Vout + Iout(RdsLow + DCR)) / (Vin - Iout(RdsHigh -
        /// RdsLow)). Example: Vout 3.3, Iout 2, RdsLow 0.01, DCR 0.02, RdsHigh 0.02, Vin 12 gives
        /// 3.36 / 11.98, about 0.280.
        /// </summary>
        protected double CalculateDutyCycle(double Vout, double Iout,double RdsLow, double InductorDCR,  double Vin, double RdsHigh)
        {
			// Every input must be strictly positive, so a zero resistance or zero DCR also yields
			// -1 rather than the lossless result.
			if ( Vout <= 0 )
			{
				return -1;
			}
			
			if ( Iout <= 0 )
			{
				return -1;
			}
			
			if ( Vin <= 0 )
			{
				return -1;
			}
			
			if ( RdsHigh <= 0 )
			{
				return -1;
			}

			if ( RdsLow <= 0 )
			{
				return -1;
			}
			
			if ( InductorDCR <= 0 )
			{
				return -1;
			}
			
            double denominator = (Vin - (Iout*(RdsHigh-RdsLow)));
            // A zero denominator would make the ratio undefined, so 1 (full duty) is returned
            // instead of dividing; a negative denominator gives a negative ratio, which the clamp
            // below turns into -1.
            if (denominator == 0)
            {
                return 1;
            }
            double outputCalculation = (Vout + (Iout*(RdsLow + InductorDCR)))/denominator;

			// Results above 1 are capped to full duty; zero or negative results are reported as
			// -1, indistinguishable from invalid input.
			if ( outputCalculation > 1 )
			{
				outputCalculation = 1;
			}
            else if (outputCalculation <= 0)
            {
                outputCalculation = -1;
            }
			
            return outputCalculation;
			
        }

        /// <summary>
        /// The buck formula of CalculateDutyCycleMin is the continuous one.
        /// </summary>
        public double CalculateDutyCycleContinuousCurrentModeMin(DesignInput inputs, ElementChannels elChannels, int channelNum, double ResistanceHighSide, double ResitanceLowSide)
        {
            return CalculateDutyCycleMin(inputs, elChannels, channelNum, ResistanceHighSide, ResitanceLowSide);
        }

        /// <summary>
        /// Continuous-mode maximum is exactly CalculateDutyCycleMax, including its -1 when the
        /// socket does not hold an Inductor.
        /// </summary>
        public double CalculateDutyCycleContinuousCurrentModeMax(DesignInput inputs, ElementChannels elChannels, int channelNum, double ResistanceHighSide, double ResitanceLowSide)
        {
            return CalculateDutyCycleMax(inputs, elChannels, channelNum, ResistanceHighSide, ResitanceLowSide);
        }

        /// <summary>
        /// Discontinuous minimum evaluates at VinMax using the inductor's Value and the design-wide
        /// switching frequency; the Max variant below differs only in using VinMin.
        /// </summary>
        public double CalculateDutyCycleDiscontinuousCurrentModeMin(DesignInput inputs, ElementChannels elChannels, int channelNum, double ResistanceHighSide, double ResitanceLowSide)
        {
            DesignInputChannel channel = inputs.GetChannel(channelNum);
            Inductor inductor = (Inductor)elChannels.getSocketComponent(channelNum, ElementRoles.Inductor);
            return CalculateDiscontinuousDutyCycle(channel.Vout, channel.IoutMax, inductor.Value, channel.VinMax, inputs.FrequencySwitching);
        }

        public double CalculateDutyCycleDiscontinuousCurrentModeMax(DesignInput inputs, ElementChannels elChannels, int channelNum, double ResistanceHighSide, double ResitanceLowSide)
        {
            DesignInputChannel channel = inputs.GetChannel(channelNum);
            Inductor inductor = (Inductor)elChannels.getSocketComponent(channelNum, ElementRoles.Inductor);
            return CalculateDiscontinuousDutyCycle(channel.Vout, channel.IoutMax, inductor.Value, channel.VinMin, inputs.FrequencySwitching);
        }

        /// <summary>
        /// The inductor current starts and ends each period at zero, so
        /// Iout = D^2 Vin (Vin - Vout) / (2 L f Vout). Returns -1 for a non-positive input, and 1
        /// when Vout is not below Vin.
        /// </summary>
        protected double CalculateDiscontinuousDutyCycle(double Vout, double Iout, double InductorValue, double Vin, double FreqSw)
        {
            if (Vout <= 0 || Iout <= 0 || InductorValue <= 0 || Vin <= 0 || FreqSw <= 0)
            {
                return -1;
            }

            // This check also keeps Vin - Vout positive, so the square root below never sees a
            // zero or negative denominator.
            if (Vout >= Vin)
            {
                return 1;
            }

            // Example: L 10e-6, f 500e3, Iout 0.1, Vout 3.3, Vin 12 gives sqrt(3.3 / 104.4), about
            // 0.178; more load current, inductance or frequency raises D until it is capped at 1.
            double outputCalculation = System.Math.Sqrt(2 * InductorValue * FreqSw * Iout * Vout / (Vin * (Vin - Vout)));

            if (outputCalculation > 1)
            {
                outputCalculation = 1;
            }

            return outputCalculation;
        }

        /// <summary>
        /// Drop-based estimate at VinMax; EstimateDutyCycleMax below runs the same private formula
        /// at VinMin.
        /// </summary>
        public double EstimateDutyCycleMin(double Vout, double VinMax, double VoltageDropUpperFET, double VoltageDropLowerFet)
        {
            return EstimateDutyCycle(Vout, VinMax, VoltageDropUpperFET, VoltageDropLowerFet);
        }

        public double EstimateDutyCycleMax(double Vout, double VinMin, double VoltageDropUpperFET, double VoltageDropLowerFet)
        {
            return EstimateDutyCycle(Vout, VinMin, VoltageDropUpperFET, VoltageDropLowerFet);
        }

        private double EstimateDutyCycle(double vOut, double vIn, double voltageDropUpperFET, double voltageDropLowerFet)
        {
            // Both FET drops must be positive; a zero drop returns -1 instead of falling back to
            // the ideal ratio.
            if (voltageDropLowerFet <= 0 || voltageDropUpperFET <= 0)
            {
                return -1;
            }

            double outputCalc;


            // The upper FET drop comes off the input and the lower FET drop is added back before
            // dividing; a sum of exactly zero gives -1 instead of a division by zero.
            double vIN_DropsSum = vIn - voltageDropUpperFET + voltageDropLowerFet;
            if (vIN_DropsSum != 0)
            {
                // Example: Vout 3.3, Vin 12, drops 0.1 and 0.1 give 3.4 / 12.0, about 0.283.
                outputCalc = (vOut + voltageDropLowerFet) / vIN_DropsSum;
            }
            else
            {
                return -1;
            }

            // Same clamp as the loss formula: above 1 becomes 1, zero or below becomes -1.
            if (outputCalc > 1)
            {
                outputCalc = 1;
            }
            else if (outputCalc <= 0)
            {
                outputCalc = -1;
            }

            return outputCalc;

        }

		/// <summary>
		/// Lossless ratio with positivity checks only; it is not clamped, so Vout 15 with Vin 12
		/// returns 1.25.
		/// </summary>
		public double CalculateIdealDutyCycle(double vOut, double vIn)
		{
			if ( vIn <= 0 )
			{
				return -1;
			}
			
			if (vOut <= 0)
			{
				return -1;
			}
			
			return vOut/vIn;
		}
    }
}
