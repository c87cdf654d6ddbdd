namespace SwitcherPro.BusinessLayer.Design
{
    /// <summary>
    /// This DesignPreference Class will contain all the settings for users preference. 
    /// </summary>
    public class DesignPreference
    {
        /// <summary>
        /// No settings are held yet. The constructor leaves the instance empty.
        /// </summary>
        public DesignPreference()
        {
        }
    }//DesignPreference
} //SwitcherPro.BusinessLayer.Design
