/*
 * Estimates the power lost in a buck converter's rectifier diode as the sum of five terms: forward
 * conduction, reverse leakage, switching, reverse-recovery charge and junction-capacitance
 * charging. Channel inputs and the diode are looked up first. The forward drop at the given
 * junction temperature comes from DiodeLossHelper, and each term then adds to one running total.
 */
using System;

using SwitcherPro.BusinessLayer.Enumerations;
using SwitcherPro.BusinessLayer.Design;

namespace SwitcherPro.BusinessLayer.AnalogCalculations.DiodeLoss
{
    public class DiodeLossCalculationBuck: IDiodeLossCalculation
    {
        #region IDiodeLossCalculation Members

        public double CalculateLoss(SwitcherPro.BusinessLayer.Design.DesignInput inputs, DesignCalculations designCalcs, ElementChannels elChannels, double Vin, double DutyCycle, double JunctionTemp, int NumChannels)
        {
            // The same NumChannels value selects the channel data and diode here and divides the
            // output current below.
            SwitcherPro.BusinessLayer.Design.DesignInputChannel channelInput = inputs.GetChannel(NumChannels);
            SwitcherPro.BusinessLayer.Design.Diode diode = (SwitcherPro.BusinessLayer.Design.Diode)elChannels.getSocketComponent(NumChannels, SwitcherPro.BusinessLayer.Design.ElementRoles.DiodeRectifier);
            SwitcherPro.BusinessLayer.Design.DesignChannelCalculation dc = elChannels.getCalculation(NumChannels);

            double Vdiode = 0;
            double PdiodeOnTime = 0;
            double PdiodeLeak = 0;
            double PdiodeSW = 0;
            double PdiodeTotal = 0;
            double PdiodeReverseRecovery = 0;
            double PdiodeOffTimeCapacitance = 0;

            // Adds half the ripple: 12 V with 0.2 V ripple gives 12.1 V. This voltage feeds the
            // leakage, recovery and capacitance terms.
            Vin = Vin + (channelInput.VinRipple / 2);                               // Take largest VIn on diode

            double IoutPerPhase = 0;
            if (NumChannels > 0)
            {
                // Gives the current per diode: 6 A over 2 channels with one diode each gives 3 A.
                // A NumChannels of zero or less divides by the diode count alone.
                IoutPerPhase = channelInput.IoutMax / (NumChannels * diode.Quantity);
            }
            else
            {
                IoutPerPhase = channelInput.IoutMax / diode.Quantity;
            }

            DiodeLossHelper dlh = new DiodeLossHelper();

            // The helper splits the channel's current across the diodes itself.
            dlh.CalcDiodeVoltageDrop(channelInput.IoutMax, JunctionTemp, diode, NumChannels, out Vdiode);

            // The diode conducts during the off time, so 0.5 V at 3 A with a 0.4 duty cycle loses
            // 0.5·3·0.6 = 0.9 W.
            PdiodeOnTime = Vdiode * IoutPerPhase * (1.0 - DutyCycle);
            PdiodeTotal = PdiodeTotal + PdiodeOnTime;

            PdiodeLeak = Vin * diode.LeakageCurrent * DutyCycle;
            PdiodeTotal = PdiodeTotal + PdiodeLeak;

            PdiodeSW = Vdiode * IoutPerPhase * diode.TimeSwitching * inputs.FrequencySwitching * 2.0 / 3.0;
            PdiodeTotal = PdiodeTotal + PdiodeSW;

            PdiodeReverseRecovery = (diode.ReverseRecoveryCharge * Vin * inputs.FrequencySwitching);
            PdiodeTotal = PdiodeTotal + PdiodeReverseRecovery;

            // Uses the energy ½·Cj·Vin² per cycle times the switching frequency.
            PdiodeOffTimeCapacitance = diode.JunctionCapacitance * Math.Pow(Vin,2) * inputs.FrequencySwitching / 2;
            PdiodeTotal = PdiodeTotal + PdiodeOffTimeCapacitance;


            return PdiodeTotal;
        }

        #endregion
    }
}
