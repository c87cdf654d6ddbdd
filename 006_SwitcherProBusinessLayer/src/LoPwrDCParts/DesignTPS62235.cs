namespace SwitcherPro.BusinessLayer.LoPwrDCParts
{
    using SwitcherPro.BusinessLayer.Design;
    using SwitcherPro.BusinessLayer.Enumerations;
    using SwitcherPro.BusinessLayer.AnalogCalculations.GateVoltage;
    using SwitcherPro.BusinessLayer.CustomMessages;

    /// <summary>
    /// Reuses DesignTPS62230 and changes only the schematic name, the measured-data messages and
    /// the defaults.
    /// </summary>
    public class DesignTPS62235 : DesignTPS62230
    {

        #region Constructors
        public DesignTPS62235()
        {
            // SchematicName is set first so that the schematic for this part is used rather than
            // the one from the base class.
            SchematicName = "TPS62235";

            CustomMessagesBehavior = new CustomMessagesMeasuredData(@"TPS62239EVM-574", false);


            _DesignSpecDefaults = new DesignInput(1, //Channels

            DesignPriorities.Efficiency, //FocusDesignOn,  
            ElementTypes.CapCeramic, //PrimaryElementTypeToUse,
            false, //PreferenceDeratingInputVoltage
            true, //PreferenceDeratingOutputCapacitorVoltage
            false, //Use Isolation Transformer
            true, //OvershootConstraint
            100e-6, //HoldupTime
            true, //CcmMode
            25,     //Ambient
            2000000, //SwitchingFrequency
            ControllerApplicationTypes.Simple,
            0 //OutputShutoffVoltage
        );

            DesignInputChannel ac = new DesignInputChannel(1.2 //double VinMax 
         , 2.05 //double VinMin
         , 6 //double VoutHigh
         , .5 //double VoutLow
         , 0.06 //double ripple ratio inductor
         , 0.48 //double RippleScalarOutputCapacitor
         , 0.05 //double outputrippleratioallowed
         , 0.12 //double peakToAvgCurRatio
         , 10 //int CeramicOutputChoice
         , 4 //int BulkOutputChoice
         , 10 //int CeramicInputChoice
         , 30 //int BulkInputChoice
         , 0 //int outputcaptolerance       
         );

            _DesignSpecDefaults.SetChannel(0, ac); 

        }
        #endregion

    }
}
