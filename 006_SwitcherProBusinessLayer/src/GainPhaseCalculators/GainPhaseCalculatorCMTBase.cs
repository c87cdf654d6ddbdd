using System;
using System.Linq;
using SwitcherPro.BusinessLayer.Design;
using SwitcherPro.BusinessLayer.Mathematics;

namespace SwitcherPro.BusinessLayer.GainPhaseCalculators
{
    /// <summary>
    /// Calculation methods that use the SwitcherPro.BusinessLayer.CompenstorModels.CmtLoopResponseAngleFunction in the CmtLoopResponseModel
    /// class are derived from calculations performed on part TPS40200 and provided by the text:
    /// 
    /// Ridley, R., "Unifed Small Signal Models for DC/DC Converters", Proceedings APEC 1999, P.449-457.
    /// 
    /// This sort of call back to a derived class is necessary since a CMT based compensator has open and closed loop models. The gain
    /// margin algorithm is shared between all the CMT models because it does not depend on any model specific structure; so it
    /// is placed in the base class; however the crossover phase calcuations for the power stage and op amp must be placed
    /// in the base and its derived types respectively.
    /// </summary>
    public class GainPhaseCalculatorCMTBase : GainPhaseCalculator
    {
        /// <summary>
        /// Encapsulate a call to CmtLoopResponseAngleFunction. Description of that functions provides defintion of
        /// elements in this function.
        /// </summary>
        protected override OperationResult CalcPhasePowerStage(double freq, out double phase)
        {
            // Starts as a success result and is changed to a failure only when the phase cannot be
            // calculated.
            OperationResult opResult = new OperationResult(true, "CalcPhasePowerStage complete");
            // j is (0, -1), so this argument is the negative imaginary frequency -j*2*pi*f.
            phase = CmtLoopResponseAngleFunction(2.0 * Math.PI * freq * j);

            /// If unable to calculate reverse the side effect on the parameter and set a failure message on the 
            /// operation result. 
            if (Double.IsNaN(phase))
            {
                phase = 0;
                opResult.Success = false;
                opResult.UserMessage = String.Format("Unable to calculate CMT power stage phase at frequency {0}", freq);
            }
            // Converts radians to degrees and flips the sign; a NaN phase was already set to 0
            // above, so on failure it still comes out as 0.
            phase = -phase * 180.0 / Math.PI;
            return opResult;
        }


        /// <summary>
        /// Calcuate the phase at the requested freqency for open loop models. The function should yield a mathematically equivlant answer to the test 
        /// spreadsheet that accompanies the appnote.  A rounding error in the single teams tool tested it as 0.000000004. 
        /// </summary>
        protected override OperationResult CalcPhaseCompensation(double freq, out double phase)
        {
            // On failure the phase is 0 and Success is false, so callers must check the result
            // before using the phase.
            OperationResult opResult = new OperationResult(true, "CalcPhaseCompensation Complete.");
            // Evaluate at the requested frequency
            double phase1 = CmtGeBlock.CalculateResponseClosedLoop(2.0 * Math.PI * freq * j).phase;

            /// If unable to calculate reverse the side effect on the parameter and set a failure message on the 
            /// operation result. 
            if (Double.IsNaN(phase1))
            {
                phase = 0;
                opResult.Success = false;
                opResult.UserMessage = String.Format("Unable to calculate CMT phase compenesation stage phase at frequency {0}", freq);
            }
            else
            {
                /// For phases that cross over the complex (degrees) axis you must subtract off a full rotation in degrees.
                if (phase1 >= 90.0)
                {
                    // Wraps phases of 90 degrees or more down by one full turn; for example, 120
                    // becomes -240, which is then reported as 240.
                    phase1 = -360.0 + phase1;
                }
                // The value is returned with its sign flipped, matching the sign convention of the
                // power stage phase.
                phase = -phase1;
            }
            return opResult;
        }

        /// <summary>
        /// Very ugly, but trying to keep closer to the math notations.  How many npm's program using j?  
        /// I suppose that this only reads well if you happen to know the Ridley math.
        /// </summary>
        Complex j = new Complex(0.0, -1.0);
    }
}
