/*
 * Declares one operation that maps a Complex value S, a frequency bandwidth and a DC gain in V/V
 * to a Complex result.
 */
using SwitcherPro.BusinessLayer.Mathematics;

namespace SwitcherPro.BusinessLayer.AnalogCalculations.Amplifier
{
    public interface IAmplifierResponse
    {
        Complex CalculateResponse(Complex S, double FreqBandwidth, double DCGainVperV);
    }
	
}
