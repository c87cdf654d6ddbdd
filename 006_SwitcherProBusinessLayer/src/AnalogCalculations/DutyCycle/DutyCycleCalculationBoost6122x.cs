using System;
using SwitcherPro.BusinessLayer.Design;

namespace SwitcherPro.BusinessLayer.AnalogCalculations.DutyCycle
{
    public class DutyCycleCalculationBoost6122x : DutyCycleCalculationBoost
    {
        #region DutyCycleCalculationBase Overrides

        /// <summary>
        /// Override minimum actual duty cycle calculations.
        /// For continuous mode, the calculation is performed
        /// with the corrected frequency.
        /// </summary>
        /// <param name="inputs"></param>
        /// <param name="elChannels"></param>
        /// <param name="channelNum"></param>
        /// <param name="ResistanceHighSide"></param>
        /// <returns></returns>
        public override Double CalculateDutyCycleMin(DesignInput inputs, ElementChannels elChannels, Int32 channelNum, Double ResistanceHighSide, double ResitanceCurrentSense)
        {
            DesignInputChannel inCh = inputs.GetChannel(channelNum);
            Inductor induct = (Inductor)elChannels.getSocketComponent(channelNum, BusinessLayer.Design.ElementRoles.Inductor);
            Socket scDiodeRect = elChannels.getSocket(channelNum, BusinessLayer.Design.ElementRoles.DiodeRectifier);
            Socket scMosFETLowSide = elChannels.getSocket(channelNum, BusinessLayer.Design.ElementRoles.MosFETLowSide);
            Double VoltageDropLowerSwitch = 0.0;
            if (scDiodeRect != null)
            {
                // VoltageDropLowerSwitch is never used later in this method. If there is no diode,
                // the low-side FET socket has to exist, or this line throws.
                VoltageDropLowerSwitch = scDiodeRect.ActualCalulatedWithVinMax.Voltage;
            }
            else
            {
                VoltageDropLowerSwitch = scMosFETLowSide.ActualCalulatedWithVinMax.Voltage;
            }

            //Calculate Discontinuous for 6122x
            Boolean DuctyCycleIsDiscontinuous = IsDiscontinuous(inCh.IoutMax, inCh.VinMax, inCh.Vout, 0.2);

            if (DuctyCycleIsDiscontinuous)                                  //Equation 8 - Design Doc
            {
                //Calculate Using Discontinuous Method
                return CalculateDutyCycleDiscontinuousCurrentModeMin(inputs, elChannels, channelNum, ResistanceHighSide, ResitanceCurrentSense);
            }
            else
            {
                // Continuous mode replaces the design frequency with the corrected one. That
                // changes the inputs the caller passed in, and it stays in effect for every later
                // calculation that reads FrequencySwitching.
                Double switchFreq = GetSwitchingFreq(induct.Value, inCh.VinMax, inputs, inCh);

                // Casting to int drops the fractional hertz.
                inputs.OverrideFrequencySwitching((int)switchFreq);

                //Calculate using Continuous Calculation.
                return CalculateDutyCycleContinuousCurrentModeMin(inputs, elChannels, channelNum, ResistanceHighSide, ResitanceCurrentSense);
            }
        }

        /// <summary>
        /// This will calculate the corrected switching frequency.
        /// This is used to correct the min/max duty cycle calculation.
        /// Equation 10 - design Doc.
        /// </summary>
        /// <param name="L">Value of Inductor in Henrys</param>
        /// <param name="Vin">Input Voltage Value</param>
        /// <param name="inputs">Business Layer Input</param>
        /// <param name="inputsCh">Business Layer Input Channel object (specific Channel #)</param>
        /// <returns></returns>
        public Double GetSwitchingFreq(Double L, Double Vin, DesignInput inputs, DesignInputChannel inputsCh)
        {
            // The value read from inputs is overwritten on the next line and is only a starting
            // value.
            Double F = inputs.FrequencySwitching;
            Double InductorRipple = 0.2;
            // The numerator uses the Vin that is passed. Example: Vin=5, Vout=12,
            // L=10e-6 gives 5·7/(12·10e-6·0.2) ≈ 1,458,333 Hz.
            F = Vin * (inputsCh.Vout - Vin) / (inputsCh.Vout * L * InductorRipple);
            return F;
        }

        /// <summary>
        /// Override maximum actual duty cycle calculations.
        /// For continuous mode, the calculation is performed
        /// with the corrected frequency.
        /// </summary>
        /// <param name="inputs"></param>
        /// <param name="elChannels"></param>
        /// <param name="channelNum"></param>
        /// <param name="ResistanceHighSide"></param>
        /// <returns></returns>
        public override Double CalculateDutyCycleMax(DesignInput inputs, ElementChannels elChannels, Int32 channelNum, Double ResistanceHighSide, Double ResistanceCurrentSense)
        {
            DesignInputChannel inCh = inputs.GetChannel(channelNum);
            Inductor induct = (Inductor)elChannels.getSocketComponent(channelNum, BusinessLayer.Design.ElementRoles.Inductor);
            Socket scDiodeRect = elChannels.getSocket(channelNum, BusinessLayer.Design.ElementRoles.DiodeRectifier);
            Socket scMosFETLowSide = elChannels.getSocket(channelNum, BusinessLayer.Design.ElementRoles.MosFETLowSide);
            double VoltageDropLowerSwitch = 0;
            if (scDiodeRect != null)
            {
                VoltageDropLowerSwitch = scDiodeRect.ActualCalulatedWithVinMin.Voltage;
            }
            else
            {
                VoltageDropLowerSwitch = scMosFETLowSide.ActualCalulatedWithVinMin.Voltage;
            }

            // The voltage drop is not linear and can reach zero, so 0.2 V is used as a floor for
            // any value that is zero or negative.
            if (VoltageDropLowerSwitch <= 0)
                VoltageDropLowerSwitch = 0.2; //voltage drop is not linear and may go to zero so select here a 0.2V voltage drop 

            //Calculate Discontinuous for 6122x
            Boolean DuctyCycleIsDiscontinuous = IsDiscontinuous(inCh.IoutMax, inCh.VinMin, inCh.Vout, 0.2);


            if (DuctyCycleIsDiscontinuous)                                  //Equation 8 - Design Doc
            {
                //Calculate Using Discontinuous Method
                return CalculateDutyCycleDiscontinuousCurrentModeMax(inputs, elChannels, channelNum, ResistanceHighSide, ResistanceCurrentSense);
            }
            else
            {
                Double switchFreq = GetSwitchingFreq(induct.Value, inCh.VinMin, inputs, inCh);

                inputs.OverrideFrequencySwitching((int)switchFreq);

                //Calculate using Continuous Calculation.

                return CalculateDutyCycleContinuousCurrentModeMax(inputs, elChannels, channelNum, ResistanceHighSide, ResistanceCurrentSense);
            }
        }
        #endregion

        #region Equations

        /// <summary>
        /// Determines if the circuit is discontinuous based upon the passed parameters
        /// </summary>
        /// <param name="Iout"></param>
        /// <param name="Vin"></param>
        /// <param name="Vout"></param>
        /// <param name="inductorRipple"></param>
        /// <returns></returns>
        public Boolean IsDiscontinuous(Double Iout, Double Vin, Double Vout, Double inductorRipple)
        {
            // Equation 8 compares Iout + ripple/2 against ripple·Vin / (2·(Vout−Vin)). When Vout
            // equals Vin the right-hand side becomes infinite or NaN, and a NaN makes the
            // comparison false.
            Double RHSLeftSideOfEquation8 = Iout + (inductorRipple / 2);
            Double LHSRightSideOfEquation8 = (inductorRipple * (Vin)) / (2 * (Vout - Vin));
            // Example: Iout=0.1, ripple=0.2, Vin=5, Vout=6 gives 0.2 < 0.5, so the result is
            // discontinuous.
            if (RHSLeftSideOfEquation8 < LHSRightSideOfEquation8)
                return true;
            else
                return false;
        }

        #endregion

    }
}
