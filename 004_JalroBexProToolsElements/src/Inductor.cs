using System;

namespace JalroBex.ProTools.Elements
{
    /// <summary>
    /// Inductor adds its DC resistance and current ratings to Element.
    /// </summary>
    public class Inductor : Element
    {
        public Inductor()
        {

        }


        public const string columnName_InductorDCR = "InductorDCR";
        public const string columnName_InductorSATCurrentRating = "InductorSATCurrentRating";
        public const string columnName_InductorRMSCurrentRating = "InductorRMSCurrentRating";

        /// <summary>
        /// Lists every inductor-specific column. Keep it in step with the constants above.
        /// </summary>
        public static string[] InductorColumns = new string[] { columnName_InductorDCR, columnName_InductorSATCurrentRating, columnName_InductorRMSCurrentRating };

        private decimal _InductorDCR;
        public decimal InductorDCR
        {
            get { return _InductorDCR; }
            set { _InductorDCR = value; }
        }

        /// <summary>
        /// The saturation current is nullable, so a missing value reads as null. DCR and RMS
        /// current rating are not nullable and read as zero when unset.
        /// </summary>
        private Nullable<decimal> _InductorSATCurrentRating;
        public Nullable<decimal> InductorSATCurrentRating
        {
            get { return _InductorSATCurrentRating; }
            set { _InductorSATCurrentRating = value; }
        }

        private decimal _InductorRMSCurrentRating;
        public decimal InductorRMSCurrentRating
        {
            get { return _InductorRMSCurrentRating; }
            set { _InductorRMSCurrentRating = value; }
        }
    }
}
