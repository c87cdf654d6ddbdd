using SwitcherPro.BusinessLayer.Mathematics;

namespace SwitcherPro.BusinessLayer.LoopResponse.Ri
{
	public class RiNotPresent: LoopResponseBase
        
        
    {
        /// <summary>
        /// Returns 0;  used when there is no resistor in series with the capacitor, as is the case for ceramic caps.
        /// </summary>
        public override Complex CalculateResponse(Complex s)
        {
            // Contributes zero to the loop response at every frequency.
            return  new Complex(0, 0);
        }
    }



}
