/*
 * Declares one parameterless calculation that returns a fall time as a double.
 */
namespace SwitcherPro.BusinessLayer.AnalogCalculations.MosFET
{
    public interface IFallTimeCalculator
    {
        double CalculateFallTime();        
    }
}
