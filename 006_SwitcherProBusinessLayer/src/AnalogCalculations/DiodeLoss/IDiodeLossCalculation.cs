/*
 * Declares one calculation that returns a double from the design inputs, the design calculations,
 * the element channels, a reverse voltage, a duty cycle, a junction temperature and a channel
 * count.
 */
using SwitcherPro.BusinessLayer.Design;

namespace SwitcherPro.BusinessLayer.AnalogCalculations.DiodeLoss
{
    //Calculates the instantaneous diode power dissipation
    public interface IDiodeLossCalculation
    {
        double CalculateLoss(DesignInput inputs, DesignCalculations designCalcs, ElementChannels elChannels, double ReverseVoltage, double DutyCycle, double JunctionTemp,int NumChannels);
    }
}
