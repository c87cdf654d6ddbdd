/*
 * Holds one capacitor's ratings as plain properties on top of the Element base. Each setter stores
 * its argument as given, and nothing is validated or derived. Each column-name constant has the
 * exact text of the property it pairs with, and CapacitorColumns gathers all ten constants so the
 * capacitor-specific columns can be walked as one list.
 */
using System;

namespace JalroBex.ProTools.Elements
{
    public class Capacitor : Element
    {
        public Capacitor()
        {

        }


        /// <summary>
        /// Each constant spells its property's name exactly, so a column looked up by one of these
        /// strings lines up with the property of the same name. Renaming only one side breaks that
        /// match.
        /// </summary>
        public const string columnName_SubTypeID = "SubTypeID";
        public const string columnName_SubTypeName = "SubTypeName";
        public const string columnName_CapacitorVoltageRating = "CapacitorVoltageRating";
        public const string columnName_CapacitorIsStandard = "CapacitorIsStandard";
        public const string columnName_CapacitorESL = "CapacitorESL";
        public const string columnName_CapacitorACCurrentRating = "CapacitorACCurrentRating";
        public const string columnName_CapacitorMinESR = "CapacitorMinESR";
        public const string columnName_CapacitorMaxESR = "CapacitorMaxESR";
        public const string columnName_CapacitorTolerance = "CapacitorTolerance";
        public const string columnName_CapacitorTanP = "CapacitorTanP";

        /// <summary>
        /// The order follows the constant declarations, with SubTypeID first and CapacitorTanP
        /// last. A new constant that is not listed here is left out of the array.
        /// </summary>
        public static string[] CapacitorColumns = new string[] { columnName_SubTypeID, columnName_SubTypeName, columnName_CapacitorVoltageRating, columnName_CapacitorIsStandard, columnName_CapacitorESL, columnName_CapacitorACCurrentRating, columnName_CapacitorMinESR, columnName_CapacitorMaxESR, columnName_CapacitorTolerance, columnName_CapacitorTanP};

        private byte _SubTypeID;
        public byte SubTypeID
        {
            get { return _SubTypeID; }
            set { _SubTypeID = value; }
        }

        private string _SubTypeName;
        public string SubTypeName
        {
            get { return _SubTypeName; }
            set { _SubTypeName = value; }
        }

        private decimal _CapacitorVoltageRating;
        public decimal CapacitorVoltageRating
        {
            get { return _CapacitorVoltageRating; }
            set { _CapacitorVoltageRating = value; }
        }

        private bool _CapacitorIsStandard;
        public bool CapacitorIsStandard
        {
            get { return _CapacitorIsStandard; }
            set { _CapacitorIsStandard = value; }
        }

        /// <summary>
        /// ESL, MinESR and TanP are nullable, so a missing value stays null. The other numeric
        /// ratings are plain decimals and read 0 when never set.
        /// </summary>
        private Nullable<decimal> _CapacitorESL;
        public Nullable<decimal> CapacitorESL
        {
            get { return _CapacitorESL; }
            set { _CapacitorESL = value; }
        }

        private decimal _CapacitorACCurrentRating;
        public decimal CapacitorACCurrentRating
        {
            get { return _CapacitorACCurrentRating; }
            set { _CapacitorACCurrentRating = value; }
        }

        private Nullable<decimal> _CapacitorMinESR;
        public Nullable<decimal> CapacitorMinESR
        {
            get { return _CapacitorMinESR; }
            set { _CapacitorMinESR = value; }
        }

        /// <summary>
        /// MaxESR cannot be null, unlike MinESR, and nothing compares the two. A new instance reads
        /// MinESR as null and MaxESR as 0.
        /// </summary>
        private decimal _CapacitorMaxESR;
        public decimal CapacitorMaxESR
        {
            get { return _CapacitorMaxESR; }
            set { _CapacitorMaxESR = value; }
        }

        /// <summary>
        /// A byte, so only whole values from 0 to 255 fit.
        /// </summary>
        private byte _CapacitorTolerance;
        public byte CapacitorTolerance
        {
            get { return _CapacitorTolerance; }
            set { _CapacitorTolerance = value; }
        }

        private Nullable<decimal> _CapacitorTanP;
        public Nullable<decimal> CapacitorTanP
        {
            get { return _CapacitorTanP; }
            set { _CapacitorTanP = value; }
        }
    }
}
