/*
 * Derives output capacitor requirements for one TPS51315 channel. RMS current comes from the buck
 * output-capacitor calculation at maximum input voltage, and the voltage rating is copied from the
 * channel's bulk output capacitor socket. Ceramic designs size capacitance from on-time and
 * inductance, split across the requested count. Other types size it from a minimum ESR and a zero
 * at one fifth of the switching frequency. Every path reports success.
 */
using System;
using SwitcherPro.BusinessLayer.Design;
using SwitcherPro.BusinessLayer.Enumerations;
using SwitcherPro.BusinessLayer.AnalogCalculations.RMSCurrentOutputCapacitor;

namespace SwitcherPro.BusinessLayer.PartSpecification.CapacitorSpec
{
    public class PartSpecificationOutputCapacitorTPS51315 : IPartSpecificationCapacitor
    {
        public OperationResult CalculateSpecForOutputCapacitor(out ElementSpecification _elementSpec,Controller _Controller,int targetNumOutCaps,
            DesignInput inputs, DesignCalculations designCalc, ElementChannels elChannels, int ChannelNum, ElementRoles theRole)
        {

            _elementSpec = new ElementSpecification();

            RMSCurrentCapacitorOutputCalculationBuck accalc = new RMSCurrentCapacitorOutputCalculationBuck();
            //CURRENT
            _elementSpec.CurrentRmsMax = accalc.CalculateRMSCurrentCapacitorOutputVinMax(inputs, designCalc, elChannels, ChannelNum);
            //VOLTAGE 
            _elementSpec.VoltageRatingTarget = elChannels.getSocket(ChannelNum, ElementRoles.CapacitorOutBulk).Target.VoltageRatingTarget;
            //Test if CAPACITORS ARE CERAMIC
            if (inputs.OutputCapacitorTypes == ElementTypes.CapCeramic)
            {
                // On-time is the switching period times Vout/VinMin, with VinMin always read from
                // channel 0.
                double onTime = 1.0 / inputs.FrequencySwitching * (inputs.GetChannel(ChannelNum).Vout / inputs.GetChannel(0).VinMin);
                double IndValue = ((Inductor)(elChannels.getSocketComponent(ChannelNum, ElementRoles.Inductor))).Value;
                double RIPPLE_MULTIPLIER = 15400;
                double Coefficient = 0.000000022;
                // Example: 300 kHz, Vout 1.2 V and VinMin 12 V give 333 ns. With 1 µH, 15400 ×
                // 22e-9 × 333e-9 / 2e-6 × 1.5 ≈ 84.7 µF, and two caps give about 42.4 µF each.
                double capValue = RIPPLE_MULTIPLIER * Coefficient * onTime / (2 * IndValue) * 1.5;
                capValue = capValue / targetNumOutCaps;
                //VALUES FOR MAX CLASS 2 DERATED CAPACITORS
                _elementSpec.IsNeeded = true;
                _elementSpec.QtyMax = targetNumOutCaps;
                _elementSpec.QtyMin = targetNumOutCaps;
                _elementSpec.ResistanceMin = 0.0;
                _elementSpec.ResistanceMax = 0.02;
                _elementSpec.ValueMin = DesignCalculations.FindStandardValueCapacitor(capValue, StandardValueOptions.FindSmallerOrEqual);
                // ValueMin is the standard value at or below the target, and ValueMax is the next
                // standard value above it.
                _elementSpec.ValueMax = DesignCalculations.FindStandardValueCapacitor(_elementSpec.ValueMin, StandardValueOptions.FindLarger);
            
                _elementSpec.TargetType = ElementTypes.CapCeramic;
            }
            else
            {
                
                double esrMinCap=0;
                // Reads the inductor socket's ripple calculated at maximum input voltage. For
                // example, Vout 1.2 V and 2 A peak-to-peak give 0.018 / 1.5 = 0.012 Ω, which the
                // floor below raises to 0.02 Ω.
                esrMinCap = inputs.GetChannel(ChannelNum).Vout * 0.015 / (elChannels.getSocket(ChannelNum, ElementRoles.Inductor).ActualCalulatedWithVinMax.PeakToPeakCurrent * 0.75);
                
                if (esrMinCap < 0.02)
                {
                    esrMinCap = 0.02;
                } 
                 double f_zero = inputs.FrequencySwitching/5;
                  // With 0.02 Ω and 300 kHz, the zero sits at 60 kHz and the minimum is 1 / (2π ×
                  // 0.02 × 60000) ≈ 133 µF, above the 100 µF floor.
                  double c_OutMin = 1/(2 * Math.PI * esrMinCap * f_zero);

                  if(c_OutMin <0.0001)
                  {
                      c_OutMin = 0.0001;
                  }
                _elementSpec.IsNeeded = true;
                // Quantity is fixed at one here; targetNumOutCaps only chooses between polymer
                // aluminum and aluminum.
                _elementSpec.QtyMax = 1;
                _elementSpec.QtyMin = 1;
                _elementSpec.ResistanceMin = esrMinCap;
                _elementSpec.ResistanceMax = esrMinCap * 2;
                _elementSpec.ValueMin = DesignCalculations.FindStandardValueCapacitor(c_OutMin, StandardValueOptions.FindSmallerOrEqual);
                _elementSpec.ValueMax = DesignCalculations.FindStandardValueCapacitor(_elementSpec.ValueMin, StandardValueOptions.FindLarger);
                if (targetNumOutCaps > 1)
                {
                    _elementSpec.TargetType = ElementTypes.CapPolymerAluminum;
                }
                else
                {
                    _elementSpec.TargetType = ElementTypes.CapAluminum;
                } 
                

            }


            return new OperationResult(true, "Output Cap Specification complete.");



        }

    }
}
