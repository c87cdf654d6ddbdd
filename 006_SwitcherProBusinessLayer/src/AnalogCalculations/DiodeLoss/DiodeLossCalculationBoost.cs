/*
 * Estimates a boost rectifier diode's power loss as the sum of five terms: conduction, reverse
 * leakage, switching transition, reverse recovery and junction capacitance. The per-diode current
 * comes from the channel's maximum output current shared over channels and diode quantity. The
 * forward drop comes from DiodeLossHelper. The blocking voltage used throughout is the output
 * voltage plus half its ripple. NumChannels is also used as the channel index when reading the
 * input channel, the diode and the calculation.
 */
namespace SwitcherPro.BusinessLayer.AnalogCalculations.DiodeLoss
{
    using SwitcherPro.BusinessLayer.Design;
    using System;
    using SwitcherPro.BusinessLayer.Mathematics;

    public class DiodeLossCalculationBoost : IDiodeLossCalculation
    {
        public double CalculateLoss(DesignInput inputs, DesignCalculations designCalcs, ElementChannels elChannels, double Vin, double DutyCycle, double JunctionTemp, int NumChannels)
        {
            DesignInputChannel myChannel = inputs.GetChannel(NumChannels);
            Diode diode = (Diode) elChannels.getSocketComponent( NumChannels, ElementRoles.DiodeRectifier );
            DesignChannelCalculation calcs = elChannels.getCalculation( NumChannels );
            double TotalLoss = 0;
            double vf, pLoss, currentRms, pReverseCurrentLoss;
            double Io = 0;
            double pReverseRecoveryChargeLoss, pJuncitonCapacitanceLoss;
            // Blocking voltage when the diode is off; e.g. 12 V output with 0.2 V ripple gives
            // 12.1 V.
            double vSwitch = myChannel.Vout + (myChannel.VoRipple*0.5);
          
            
            // With a positive count, e.g. IoutMax 2 A, NumChannels 1 and Quantity 2 give 1 A per
            // diode. A count of zero divides by the diode quantity alone.
            if (NumChannels > 0)
            {
                Io = myChannel.IoutMax / (NumChannels*diode.Quantity);
            }
            else
            {
                Io = myChannel.IoutMax / diode.Quantity;
            }

            DiodeLossHelper helper=new DiodeLossHelper();
            // Forward drop depends on per-diode current and junction temperature; the helper
            // splits the channel's current across the diodes itself.
            helper.CalcDiodeVoltageDrop(myChannel.IoutMax, JunctionTemp, diode, NumChannels,out vf );
            // conduction loss

            pLoss = vf*Io;
            TotalLoss += pLoss;

            //Diode Leakage loss

            pReverseCurrentLoss = vSwitch*diode.LeakageCurrent*DutyCycle;
            TotalLoss += pReverseCurrentLoss;

            // Despite its name this is a switching-transition loss: half of vf·Io, times the
            // switching time, times the switching frequency.
            currentRms = ((vf * Io) * diode.TimeSwitching * inputs.FrequencySwitching) * 0.5;
            TotalLoss += currentRms;

            // Reverse-recovery loss Qrr·V·fsw; e.g. 50 nC at 12.1 V and 500 kHz gives about 0.3 W.
            pReverseRecoveryChargeLoss = diode.ReverseRecoveryCharge * vSwitch * inputs.FrequencySwitching;
            TotalLoss += pReverseRecoveryChargeLoss;

            // Energy ½·Cj·V² stored in the junction capacitance each cycle, times the switching
            // frequency.
            pJuncitonCapacitanceLoss = diode.JunctionCapacitance * Math.Pow(vSwitch, 2) * inputs.FrequencySwitching * 0.5;
            TotalLoss += pJuncitonCapacitanceLoss;


            return TotalLoss;
        }
    }
}
