/*
 * Evaluates the output-filter transfer function G(s) = (1 + s/wEsr)/(1 + s/(Q·wov) + (s/wov)²) for
 * one inductor, a bank of identical capacitors and a resistive load. CalculateResponse first
 * derives wov, then derives Q from wov. It returns -1+0j whenever either helper reports invalid
 * input by returning -1.
 */
using SwitcherPro.BusinessLayer.Design;
using SwitcherPro.BusinessLayer.Mathematics;
using System;
using ValidationUtilities = SwitcherPro.BusinessLayer.LoopResponse.ValidationUtilities;

using SwitcherPro.CustomExceptions;
namespace SwitcherPro.BusinessLayer.LoopResponse.XLC
{
    public class XLCBuckDaveSingleCap : LoopResponseBase
    {

        #region Members
            private Inductor _inductor;
            private Capacitor _c1;            
            private double _rload;
        #endregion

        #region Properties
        public double Rload
        {
            get
            {
                return _rload;
            }
        }

        public Capacitor CapacitorC1
        {
            get
            {
                return _c1;
            }
        }
        public Inductor InductorL
        {
            get
            {
                return _inductor;
            }
        }
        #endregion

        #region Functions

        /// <summary>
        /// Computes wov = (1/√(L·C·n))·√((1+DCR/R)/(1+(ESRavg/n)/R)), where n is the capacitor
        /// quantity and ESRavg is the mean of the minimum and maximum ESR. For L = 1 µH, C = 100
        /// µF, n = 1 and zero DCR and ESR, this gives 1/√1e-10 = 100,000 rad/s. A zero load, a
        /// non-positive quantity or a non-positive L·C·n returns -1.
        /// </summary>
        protected virtual double Wovfunction(Inductor inductorL, Capacitor capacitorC1, double resistorLoad)
        {
            double returnVal = -1;
            //error check input
            if (resistorLoad == 0) return returnVal;
            if (capacitorC1.Quantity <= 0) return returnVal;
            
            double tmp = inductorL.Value * capacitorC1.Value * capacitorC1.Quantity;
            if (tmp <= 0) return returnVal;
            double tmp1 = 1/Math.Pow(tmp,0.5);
            double CesrAve = (capacitorC1.MinESR + capacitorC1.MaxESR) / 2;
            tmp = 1 + (CesrAve/capacitorC1.Quantity) / resistorLoad;
            double tmp2 = (1 + (inductorL.DCR/resistorLoad))/tmp;
            double tmp3 = Math.Pow(tmp2,0.5);
            return tmp1 * tmp3;
        }

        /// <summary>
        /// Returns Q = 1/(wov·(L/(DCR+R) + C·n·(ESRavg/n + DCR·R/(DCR+R)))). Here 1/tmp is the
        /// parallel value of DCR and the load, which is why a zero DCR is rejected along with a
        /// zero load, a zero wov or a non-positive quantity.
        /// </summary>
        protected virtual double Qfunction(Inductor inductorL, Capacitor capacitorC1, double wovValue, double resistorLoad)
        {
            double returnVal = -1;
            //error check input
            if ((resistorLoad == 0) ||
                inductorL.DCR == 0 ||
                wovValue == 0 ||                
                capacitorC1.Quantity <= 0) return returnVal;

            double tmp = inductorL.DCR + resistorLoad;
            if (tmp <= 0) return returnVal;//error check
            double tmp1 = inductorL.Value / tmp;
            tmp = (1/inductorL.DCR) + (1/resistorLoad);
            double CesrAve = (capacitorC1.MaxESR + capacitorC1.MinESR) / 2;
            double tmp2 = capacitorC1.Value * capacitorC1.Quantity * (CesrAve /capacitorC1.Quantity + (1/tmp));
            return (1/ wovValue)*(1/(tmp1 + tmp2));
        }

        public override Complex CalculateResponse(Complex s)
        {
            //G(s) = (1+ (s/wESR)) / (1+ (s/Qovw) + (s/wov)^2)**
            //Qovw = Q(Rload,L,C)
            //wov = wov(Rload, L,C)
            var returnVal = new Complex(-1, 0);
            double wov = Wovfunction(_inductor, CapacitorC1, _rload);
            if (wov == -1)
            {
                return returnVal;
            }
            double qov = Qfunction(_inductor, CapacitorC1, wov, _rload);
            if (qov == -1)
            {
                return returnVal;
            }
            // A zero Q would divide by zero in the s/(Q·wov) term.
            if (qov == 0) return returnVal;

            var cEsrAverage = (CapacitorC1.MaxESR + CapacitorC1.MinESR) / 2;
            // The ESR zero uses the single capacitor's value and average ESR, not the bank total.
            double wEsr = 1 / (CapacitorC1.Value * cEsrAverage);
            Complex numerator = 1 + (s / wEsr);
            Complex tmp = s / (qov * wov);
            Complex tmp1 = s/wov * (s/wov);
            Complex denominator = (1 + tmp + tmp1);
            returnVal = numerator/denominator;  
            return returnVal;          
        }
        #endregion

        /// <summary>
        /// Arguments are stored as given, and nothing is checked until CalculateResponse runs.
        /// </summary>
        public XLCBuckDaveSingleCap(double resistorLoad, Inductor inductor, Capacitor capacitor1)
        {
            _rload =  resistorLoad;
            _inductor = inductor;
            _c1 = capacitor1;            
        }
    }
}
