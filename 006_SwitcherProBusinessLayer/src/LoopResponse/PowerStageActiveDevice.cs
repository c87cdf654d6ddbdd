using System;


namespace SwitcherPro.BusinessLayer.LoopResponse
{

    /// <summary>
    /// Structure the hold the pieces of the Rsc
    /// </summary>

    public struct PowerStageActiveDevice
    {

        /// <summary>
        /// Count of paralleled devices and the resistance of each.
        /// </summary>
        private int _qty;
        private double _resistance;


        public int Qty
        {
            get { return _qty;}
            set { _qty = value; }
        }
        public double  Resistance
        {
            get { return _resistance;}
            set { _resistance = value; }
        }


        /// <summary>
        /// Initializes a new instance of the PowerStageActiveDevice structure.
        /// </summary>
        public PowerStageActiveDevice(double resistance, int qty)
        {
            _qty = qty;
            _resistance = resistance;
        }

        /// <summary>
        /// Indicates whether the values of this instance are equal to the values of a specified
        /// PowerStageActiveDevice structure
        /// </summary>
        /// <param name="test">Returns true if the values of the test are the same as the values of this instance
        /// and false otherwise
        /// </param>
        public Boolean Equals(PowerStageActiveDevice test)
        {
            // Resistance is compared exactly as a double, so values that differ only by rounding
            // are not equal.
            return ((Qty== test.Qty) && (Resistance == test.Resistance));
        }

    }
}
