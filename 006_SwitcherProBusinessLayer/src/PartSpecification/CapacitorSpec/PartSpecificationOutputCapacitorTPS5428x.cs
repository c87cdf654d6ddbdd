using System;
using SwitcherPro.BusinessLayer.Design;
using SwitcherPro.BusinessLayer.Enumerations;

namespace SwitcherPro.BusinessLayer.PartSpecification.CapacitorSpec
{
    /// <summary>
    /// Output capacitor specification for the 5428x parts. It starts from the general rules, then
    /// enforces a minimum capacitance tied to the inductor.
    /// </summary>
    public class PartSpecificationOutputCapacitorTPS5428x: IPartSpecificationCapacitor 
    {

        #region IPartSpecificationCapacitor Members

        /// <summary>
        /// Returns the capacitance that puts the LC corner at fsw/150 above 500 kHz, or fsw/100
        /// otherwise. For example, 600 kHz with 10 µH gives a 4 kHz corner and 1/((2π·4000)²·1e-5)
        /// ≈ 158 µF. An inductance of zero or less returns -1.
        /// </summary>
        public static double GetMinCapByInductorValue(double value, int FreqSwitching)
        {
            double freqLC;
            if (FreqSwitching>500.0e3)
            {
                freqLC = FreqSwitching / 150.0;//reduced this to get lower resistances even though the volume is higher
            }
            else
            {
                freqLC = FreqSwitching / 100.0;//reduced this to get lower resistances even though the volume is higher
            }
            double denom = (2 * Math.PI) * (2 * Math.PI) * (freqLC * freqLC) * value;
            if (denom <= 0.0) return -1.0;
            return 1.0 / denom;
        }

        #region IPartSpecificationCapacitor Members

        public OperationResult CalculateSpecForOutputCapacitor(out ElementSpecification _elementSpec, Controller _Controller, int targetNumOutCaps, DesignInput inputs, DesignCalculations designCalc, ElementChannels elChannels, int ChannelNum, ElementRoles theRole)
        {
            PartSpecificationOutputCapacitorGeneral specOutCap = new PartSpecificationOutputCapacitorGeneral();
            ElementSpecification outputCapSpec;
            OperationResult opResult2 = specOutCap.CalculateSpecForOutputCapacitor(out outputCapSpec, _Controller, targetNumOutCaps, inputs, designCalc, elChannels, ChannelNum, theRole);
            double VoutRippleMin = outputCapSpec.ValueMin;
            int qty = outputCapSpec.QtyMax;


            //special check for minimum capacitors based on the inductor values, this is to control the peak to peak output current
            Inductor inductor = (Inductor)elChannels.getSocketComponent(ChannelNum, ElementRoles.Inductor);
            double value = inductor.Value;

            
            double newMinC = GetMinCapByInductorValue(value,inputs.FrequencySwitching);
            // The minimum is checked across all qty caps, then split evenly per cap. A result of
            // -1 never raises the minimum.
            if (VoutRippleMin * qty < newMinC)
            {
                VoutRippleMin = newMinC / qty;
                outputCapSpec.ValueMin = VoutRippleMin;
            }
            //factor in the ESR and calculate the small signal impedance with the cap on top...
            if (outputCapSpec.TargetType != ElementTypes.CapCeramic)
            {
                // FrpMax is below FrpMin because the lower frequency yields the higher ESR bound.
                const double FrpMax = 20.0e3;//IN Hz
                const double FrpMin = 30.0e3;//IN Hz

                //calculate outputcapacitor Min
                double tempres = 0.0;


                // The ESR bound puts the ESR zero at 20 kHz (and at 30 kHz below). It is
                // multiplied by qty because the caps sit in parallel.
                tempres = 1.0 / (2.0 * Math.PI * newMinC * FrpMax);
                outputCapSpec.ResistanceMax = tempres * qty;

                //calculate outputcapacitor Max
                tempres = 1.0 / (2.0 * Math.PI * newMinC * FrpMin);
                outputCapSpec.ResistanceMin = tempres * qty;
            }



            //Ending return...
            _elementSpec = outputCapSpec;
            // The general routine's result is returned unchanged even when the minimum or ESR
            // limits were tightened here.
            return opResult2;
        }

        #endregion
        #endregion




    }
}
