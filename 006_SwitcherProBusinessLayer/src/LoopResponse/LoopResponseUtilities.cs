namespace SwitcherPro.BusinessLayer.LoopResponse
{
    using System;

    /// <summary>
    /// Loop Reponse specific utilities Integers
    /// </summary>
    public static class LoopResponseUtilitiesInteger
    {
        /// <summary>
        /// MinIntValue
        /// </summary>
        public const int ElementSmallestIntValue = Int32.MinValue;

        /// <summary>
        /// MaxIntValue
        /// </summary>
        public const int ElementLargestIntValue = Int32.MaxValue;
    }

    /// <summary>
    /// Loop Reponse specific utilities Double
    /// </summary>
    public static class LoopResponseUtilitiesDouble
    {
        /// <summary>
        /// MinDouble
        /// </summary>
        public const double ElementSmallestDoubleValue = 1.0E-17;

        /// <summary>
        /// MaxDouble
        /// </summary>
        public const double ElementLargestDoubleValue = 1.0E+19;
    }
}
