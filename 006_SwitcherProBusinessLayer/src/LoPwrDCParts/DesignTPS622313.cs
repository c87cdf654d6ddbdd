namespace SwitcherPro.BusinessLayer.LoPwrDCParts
{
    using SwitcherPro.BusinessLayer.Design;
    using SwitcherPro.BusinessLayer.Enumerations;
    using SwitcherPro.BusinessLayer.AnalogCalculations.GateVoltage;
    using SwitcherPro.BusinessLayer.CustomMessages;


    /// <summary>
    /// Identical to DesignTPS62235 apart from the schematic, the message source, 3 MHz switching
    /// and a VinMax argument of 1.3.
    /// </summary>
    public class DesignTPS622313 : DesignTPS62230
    {

        #region Constructors
        public DesignTPS622313()
        {
            // The name replaces the one from the base class, so this part's schematic is selected.
            SchematicName = "TPS622313";
            CustomMessagesBehavior = new CustomMessagesMeasuredData(@"TPS622313EVM", false);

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
            3000000, //SwitchingFrequency
            ControllerApplicationTypes.Simple,
            0 //OutputShutoffVoltage
        );

            DesignInputChannel ac = new DesignInputChannel(1.3 //double VinMax 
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
