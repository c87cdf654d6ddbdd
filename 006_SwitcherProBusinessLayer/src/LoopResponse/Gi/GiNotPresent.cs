using SwitcherPro.BusinessLayer.Mathematics;

namespace SwitcherPro.BusinessLayer.LoopResponse.Gi
{
    /// <summary>
    /// Stands in for an absent Gi stage so it adds nothing to a summed response.
    /// </summary>
    public class GiNotPresent : LoopResponseBase
    {
        #region ILoopResponse Members
        /// <summary>
        /// Since we aren't interested in this piece of our loop response, return 0.
        /// </summary>
        public override Complex CalculateResponse(Complex s)
        {
            return new Mathematics.Complex(0.0, 0.0);
        }

        #endregion
    }
}
