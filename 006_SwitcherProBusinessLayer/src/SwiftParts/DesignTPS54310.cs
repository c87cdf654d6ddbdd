using System.Windows;
using SwitcherPro.BusinessLayer.CustomMessages;
using SwitcherPro.BusinessLayer.Design;
using SwitcherPro.BusinessLayer.Mathematics;
using SwitcherPro.BusinessLayer.Enumerations;
using SwitcherPro2008.DataSets;

using System.Windows.Xps;
using System.Windows.Xps.Packaging;
using SwitcherPro.BusinessLayer;
using System.Windows.Controls;

namespace SwitcherPro.BusinessLayer.SwiftParts
{
    /// <summary>
    /// Design object to generate SWIFT design for TPS54x10
    /// </summary>
    public class DesignTPS54310 : DesignTPS54x10Family 
    {
        /// <summary>
        /// Default Constructor
        /// </summary>
        public DesignTPS54310()
            : base()
        {

        }
    }
}
