/*
 * Models a transconductance amplifier whose response at complex frequency S is GM times an output
 * impedance. That impedance is a capacitance in parallel with a resistance, both derived from GM,
 * the DC gain and the bandwidth. Ro and Co return -1 when GM or their input is not positive.
 */
namespace SwitcherPro.BusinessLayer.AnalogCalculations.Amplifier
{
    using SwitcherPro.BusinessLayer.Design;
    using SwitcherPro.BusinessLayer.Enumerations;
    using SwitcherPro.BusinessLayer.Mathematics;
    using System;

     public class AmplifierTransAmpResponse : IAmplifierResponse
     {
         public double GM;

         /// <summary>
         /// Only a positive value is stored; otherwise GM keeps its default of zero, so Ro and Co
         /// then return -1.
         /// </summary>
         public AmplifierTransAmpResponse(double _GM)
         {
             if (_GM > 0)
             {
                 GM = _GM;
             }
         }

         public Complex CalculateResponse(Complex S, double _freqBandwidth, double _DCGainVperV)
         {
             // The nested reciprocals reduce to 1/(S·Co + 1/Ro), which is Co in parallel with Ro.
             Complex Zout = 1 / ((1 / (1 / (S * Co(_freqBandwidth)))) + (1 / Ro(_DCGainVperV)));
             return GM * Zout;
         }

         public double Ro(double DCGainVperV) // tied to value at DC (flat gain)
         {
             double gain;
             
             if (GM > 0 && DCGainVperV > 0)
             {
                 gain = DCGainVperV / GM;
             }
             else
             {
                 gain = -1;
             }

             return (gain);
         }

         /// <summary>
         /// Co = GM/(2π·bandwidth), so GM/(2π·f·Co) equals 1 at f = bandwidth; e.g. GM 0.001 S and
         /// bandwidth 1 MHz give about 159 pF.
         /// </summary>
         public double Co(double freqBandwidth)
         {
             double capacitance;

             if (GM > 0 && freqBandwidth > 0)
             {
                 capacitance = GM / (2 * Math.PI * freqBandwidth);
             }
             else
             {
                 capacitance = -1;
             }
             
             return (capacitance);
         }
     }

     
}
