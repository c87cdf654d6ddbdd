using System;
using System.Collections.Specialized;
using System.Configuration;

namespace SwitcherPro.BehaviorDebug
{
    /// <summary>
    /// ***only for Efficiency debug***
    /// If there is a problem at Vin minimum with high load on FETs,allows debug used by developers
    /// to bring an issue to the surface, occurred at specific Voltage input, Vreference Voltage and current load.
    /// This class reads the values from SwitcherPro.config if it is present, previously it should have been copied to build folder. 
    /// </summary>
    public class LogicDebug
    {
        private bool _effDebug;
        private bool _loopDebug;
        private double _ioutDebug;
        private bool _debugForEfficiency;
        private double _debugAtVinMin;
        private double _debugAtVout;
        private NameValueCollection section;

        public LogicDebug()
        {
            _effDebug = false;
            _loopDebug = false;
            // An absent section is treated as empty, so each accessor below falls back to its
            // default.
            section = (NameValueCollection)ConfigurationManager.GetSection("DebugOnlyForEfficiency") ?? new NameValueCollection();
        }

        public bool DebugForEfficiency
        {
            get
            {
                return _debugForEfficiency;
            }
            set
            {
                _debugForEfficiency = value;
            }
        }

        public bool CheckForEfficiencyDebug()
        {
            /* look if there is a key name EnableEfficiencyDebugging
               and whether it is set to something other than 0.
            */
            string flag = section["EnableEfficiencyDebugging"];
            // Only a missing, empty or "0" value disables debugging; any other text enables it.
            if ((flag == "0") || (string.IsNullOrEmpty(flag)))
            {
                _effDebug = false;
            }
            else
            {
                _effDebug = true;
            }          
            return _effDebug;
        }        

        /// <summary>
        /// In this place we can debug the output current
        /// </summary>
        public double IoutDebugValue
        {
            get
            {
                string d = section["DebugAtIout"];
                
                //check for empty string
                if (!string.IsNullOrEmpty(d))
                {
                    _ioutDebug = Convert.ToDouble(d);
                }
                else
                {
                    // Debug defaults in amps and volts: Iout 1.5, Vin 6, Vout 2.
                    _ioutDebug = 1.5; //if key is empty, set by default
                }
                return _ioutDebug;
            }
        }

        /// <summary>
        /// At this place we can debug the input voltage.
        /// </summary>
        public double VinDebugValue
        {

            get
            {
                string d = section["DebugAtVin"];
                if (!string.IsNullOrEmpty(d))
                {
                    _debugAtVinMin = Convert.ToDouble(d);
                }
                else
                {
                    _debugAtVinMin = 6; //if key is empty, set by default
                }
                return _debugAtVinMin;
            }
        }

        /// <summary>
        /// FOR SOME INTERNAL REASONS THIS VARIABLE Has 2 Different Meanings
        /// 1)  With a 220K Top resistor, this equates to a 20% Voltage Variance and still allows for a 
        ///     a typical Vref tolerance.
        ///         a)  2V with a .2V typical variance will give us a 11 to 13 VDC of output variance.
        /// 2)  Allows exact control of the output voltage. Temporary solution for design allows
        /// it to be set to any value and the top resistor will be calculated instead of the bottom resistor.
        /// 
        /// </summary>
        public double VoutDebugValue
        {

            get
            {
                string d = section["DebugAtVout"];
                if (!string.IsNullOrEmpty(d))
                {
                    _debugAtVout = Convert.ToDouble(d);
                }
                else
                {
                    _debugAtVout = 2; //if key is empty, set by default
                }
                return _debugAtVout;
            }
        }
    }
}
