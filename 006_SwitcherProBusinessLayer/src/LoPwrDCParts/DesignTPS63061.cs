/*
 * Reuses every setting and override of its base class and changes only the schematic name; the
 * measured-data messages still name the base part's board.
 */
using SwitcherPro.BusinessLayer.Design;
using SwitcherPro.BusinessLayer.Enumerations;
using SwitcherPro.BusinessLayer.XamlMap;
using SwitcherPro.BusinessLayer.AnalogCalculations.GateVoltage;
using SwitcherPro.BusinessLayer.CustomMessages;

namespace SwitcherPro.BusinessLayer.LoPwrDCParts
{
    public class DesignTPS63061 : DesignTPS63060
    {
        #region Constructors
        public DesignTPS63061()
        {
            Init();
        }

        private void Init()
        {
            this.GateVoltageBehaviorHighSide = new GateVoltageIsVin(0);
            this.GateVoltageBehaviorLowSide = new GateVoltageIsVin(0);
            this.SchematicName = "TPS63061";
            // The base constructor has already filled the map, and InitializeXamlSchematic does
            // not clear it, so a new mapper lets the same indices go into an empty map.
            this._xamlMap = new XamlMapper();
            this.InitializeXamlSchematic();
            CustomMessagesBehavior = new CustomMessagesMeasuredData("TPS63060EVM-619", false);
        }
        #endregion Constructors
    }
}
