using SwitcherPro.BusinessLayer.Mathematics;

namespace SwitcherPro.BusinessLayer.LoopResponse
{
    /// <summary>
    /// Pass-through H-block for use with 2 stage loop analysis
    /// </summary>
    public class PassThroughLoopResponse : LoopResponseBase
    {
        private Complex unity;
        
        /// <summary>
        /// Unity gain with zero phase at every frequency, so this stage adds nothing to the loop
        /// product.
        /// </summary>
        public PassThroughLoopResponse()
        {
            unity = new Complex(1, 0);
        }

        public override Complex CalculateResponse(Complex S)
        {
            return unity;
        }
    }
}
