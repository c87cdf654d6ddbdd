/*
 * Reads two fail switches from the DesignErrors section of the application configuration. A flag
 * becomes true only for the exact strings "1" or "true", compared case-sensitively, so "True", a
 * missing key or any other text leaves it false. The constructor loads the section and runs the
 * check once. Afterwards, callers can set either flag directly, or call the check again to reset
 * both flags from the loaded section.
 */
using System.Collections.Specialized;
using System.Configuration;

namespace SwitcherPro.BehaviorErrors
{
    public class DesignErrors
    {

        #region Defaults for App.Config file


        private bool _failOnWarning;
        private bool _failOnError;

        private NameValueCollection section;
        
        #endregion

        public DesignErrors()
        {
            _failOnWarning = false;
            _failOnError = false;


            // The configuration must declare a DesignErrors section readable as a
            // NameValueCollection. Otherwise section is null and the check below cannot read keys.
            section = (NameValueCollection)ConfigurationManager.GetSection("DesignErrors");

            CheckForFailOnWarningsAndErrors();

        }

        public bool FailOnWarning
        {
            get { return _failOnWarning; }
            set { _failOnWarning = value; }
        }

        public bool FailOnError
        {
            get { return _failOnError; }
            set { _failOnError = value; }
        }

        public void CheckForFailOnWarningsAndErrors()
        {


            string failOnWarning = section["FailOnWarning"];
            string failOnError = section["FailOnError"];
            // Both flags are reset first, so repeated calls reflect only the configuration and
            // drop any values set through the properties.
            _failOnError = false;
            _failOnWarning = false;
            
            if (failOnWarning == "1" || failOnWarning == "true")
                _failOnWarning = true;

            if (failOnError == "1" || failOnError == "true")
                _failOnError = true;




        }

    }
}
