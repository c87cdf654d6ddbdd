namespace SwitcherPro2008.BusinessLayer.TPS40KParts
{
    using SwitcherPro.BusinessLayer.Design;
    using SwitcherPro.BusinessLayer.Enumerations;

    /// <summary>
    /// Designer for the TPS40400 voltage mode step-down controller with external MOSFETs. Its
    /// power stage, timing, soft-start, UVLO, current-limit and decoupling parts are those of the
    /// TPS40170 design; only the schematic name and the defaults differ.
    /// </summary>
    public class DesignTPS40400 : DesignTPS40170
    {
        public DesignTPS40400()
        {
            this.SchematicName = "TPS40400";

            this._DesignSpecDefaults = new DesignInput(1, DesignPriorities.Efficiency, ElementTypes.CapCeramic, false, true, false, true, 0.004, true, 25, 500000, ControllerApplicationTypes.Simple, 3.0);
            DesignInputChannel Channel0 = new DesignInputChannel(1.8, 10.8, 13.2, 10.0, 1.0, 15.0, 0.036, 0.3, 10, 4, 10, 45, 1.5);
            this._DesignSpecDefaults.SetChannel(0, Channel0);
        }
    }
}
