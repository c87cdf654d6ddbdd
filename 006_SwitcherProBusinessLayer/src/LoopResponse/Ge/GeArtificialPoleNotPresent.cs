namespace SwitcherPro.BusinessLayer.LoopResponse.Ge
{
    using SwitcherPro.BusinessLayer.Mathematics;

    /// <summary>
    /// Child object for Boost, Artificial Pole Not Present, GE(s)
    /// </summary>
    public class GeArtificialPoleNotPresent : GeBase
    {
        #region Constructor

        /// <summary>
        /// Initializes a new instance of the GeArtificialPoleNotPresent class.
        /// Constructor {child object}.
        /// </summary>
        public GeArtificialPoleNotPresent()
        {
        }

        #endregion

        /// <summary>
        /// returns an array containing GE(s) function
        /// </summary>
        /// <param name="s">input</param>
        /// <returns>         GE(s) function:      GE(s) = 1                    </returns>
        public override Complex CalculateResponse(Complex s)
        {
            // Without the artificial pole this factor is unity for every s, so it leaves the loop
            // gain unchanged.
            return new Complex(1, 0);
        }
    }
}
