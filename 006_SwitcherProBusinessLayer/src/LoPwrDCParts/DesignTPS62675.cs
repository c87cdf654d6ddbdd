/*
 * Configures a variant of the DesignTPS62671 designer by overriding only its constructor settings.
 * The constructor sets both gate voltage behaviors, pins the bulk output capacitor specification
 * to one named part, attaches measured-data messages, loads the schematic and builds the default
 * single-channel design inputs; all other behavior comes from the base class.
 */
namespace SwitcherPro.BusinessLayer.LoPwrDCParts
{
    using SwitcherPro.BusinessLayer.Design;
    using SwitcherPro.BusinessLayer.Enumerations;
    using SwitcherPro.BusinessLayer.AnalogCalculations.GateVoltage;
    using SwitcherPro.BusinessLayer.CustomMessages;
    using SwitcherPro.BusinessLayer.PartSpecification.CapacitorSpec;

    public class DesignTPS62675 : DesignTPS62671
    {

        #region Constructors
        public DesignTPS62675()
        {
            // Both high-side and low-side gate drive are modeled as equal to the input voltage.
            GateVoltageBehaviorHighSide = new GateVoltageEqualToVin();
            GateVoltageBehaviorLowSide = new GateVoltageEqualToVin();
            // The specification must be created here, before the two casts below, which would
            // throw InvalidCastException if the field held a different specification type.
            PartSpecificationCapacitorOutputBulk = new PartSpecificationOutputCapacitorByPartNumber();
            ((PartSpecificationOutputCapacitorByPartNumber)PartSpecificationCapacitorOutputBulk).PartToChoose = "GRM155R60J475ME87";
            ((PartSpecificationOutputCapacitorByPartNumber)PartSpecificationCapacitorOutputBulk).Quantity = 1;

            CustomMessagesBehavior = new CustomMessagesMeasuredData(@"TPS6261x/2x/6x EVM-419", false);
            LoadSchematicFromDb();

            // These defaults describe one channel switching at 6 MHz, with ceramic capacitors as
            // the primary element type.
            _DesignSpecDefaults = new DesignInput(1, //Channels

             DesignPriorities.Efficiency, //FocusDesignOn,  
             ElementTypes.CapCeramic, //PrimaryElementTypeToUse,
             false, //PreferenceDeratingInputVoltage
             true, //PreferenceDeratingOutputCapacitorVoltage
             true, //Use Isolation Transformer
             true, //OvershootConstraint
             0.00012, //HoldupTime
             true, //CcmMode
             1,     //Ambient
             6000000, //SwitchingFrequency
             ControllerApplicationTypes.Simple,
             0 //OutputShutoffVoltage
         );

            DesignInputChannel ac = new DesignInputChannel(1.2 //double VinMax 
            , 2.3 //double VinMin
        , 5.5 //double VoutHigh
        , .5 //double VoutLow
        , 0.001 //double ripple ratio inductor
        , 1.0 //double RippleScalarOutputCapacitor
        , 0.024 //double outputrippleratioallowed
        , 0.078 //double peakToAvgCurRatio
        , 10 //int CeramicOutputChoice
        , 4 //int BulkOutputChoice
        , 18 //int CeramicInputChoice
        , 72 //int BulkInputChoice
        , 0 //int outputcaptolerance       
        );

            // Fills channel index 0, the only channel the defaults declare.
            _DesignSpecDefaults.SetChannel(0, ac); 
        }
        #endregion
    }
}
