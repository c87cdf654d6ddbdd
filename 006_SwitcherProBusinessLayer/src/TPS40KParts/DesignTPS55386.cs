using SwitcherPro.BusinessLayer.Design;

namespace SwitcherPro.BusinessLayer.TPS40KParts
{
    /// <summary>
    /// This Class defines the TPS55386 Design.
    /// If the TPS55386 is to be derived, the intermediate class
    /// DesignTPS5538xFamily will hold the common functionally and 
    /// the class specific definition classes will be used to represent the 
    /// differing parameters for each device.
    /// </summary>
    public class DesignTPS55386 : DesignTPS5538xFamily
    {
        #region Default Constructor

        public DesignTPS55386()
        {
            #region Database Q&A

            // Determine SchematicID for this Design.
            SwitcherPro2008.DataSets.Core.DesignDataSetTableAdapters.SchematicsTableAdapter SchematicsTableAdapter = new SwitcherPro2008.DataSets.DesignDataSetTableAdapters.SchematicsTableAdapter();

            // The value is filled in through the ref argument. If the lookup returns null, the
            // cast to int throws InvalidOperationException.
            int? schematicId = 0;
            SchematicsTableAdapter.GetDataByBasePartReference("TPS55386", ref schematicId);
            _SchematicID = (int)schematicId;

            // The schematic file is loaded after _SchematicID has been set, since that ID is what
            // identifies the schematic.
            LoadSchematicXamlFile();

            //Default Inputs

            _DesignSpecDefaults = new DesignInput(
                2,                                              //uint pChannelCount
                Enumerations.DesignPriorities.Efficiency,       //Enumerations.DesignPriorities pDesignPriority      
                Enumerations.ElementTypes.CapPolymerAluminum,     //Enumerations.ProTools.ElementTypes pPreferred_Capacitor
                false,                                           //bool use qualified parts only
                true,                                            //bool pIsLCUsed
                false,                                            //bool pIsCompUsed
                true,                                            //bool pSimpleCalculationUsed
                0.0021,                                           //double pEstimatedEfficiency
                true,                                           //bool pIgnoreMaxTemperature
                25,                                             //double pTemperatureAmbient
                630000,                                           //double pFrequencySwitching      
                Enumerations.ControllerApplicationTypes.Simple,    //Enumerations.ProTools.ControllerApplicationTypes pControllerApplications);
                0
    );
            // Both channels share the same input range, 9.6 to 13.2 V, and a 3 A limit. They
            // differ only in Vout: 5 V on channel 0 and 3.3 V on channel 1.
            DesignInputChannel dsInCh0 = new DesignInputChannel(
                5,                                              //double pVout
                9.6,                                            //double pVinMin
                13.2,                                           //double pVinMax
                3.0,                                            //double pIoutMax
                0.1,                                            //double pTolVout
                4.5,                                            //double pVripplePercent
                0.1,                                            //double pVinRipplePercent
                0.3,                                            //double pTolVin,
                10,                                             //uint pSoftStartTime
                4,
                10,
                45,
                0
                );
            DesignInputChannel dsInCh1 = new DesignInputChannel(
                3.3,                                              //double pVout
                9.6,                                            //double pVinMin
                13.2,                                           //double pVinMax
                3.0,                                            //double pIoutMax
                0.1,                                            //double pTolVout
                4.5,                                            //double pVripplePercent
                0.1,                                            //double pVinRipplePercent
                0.3,                                            //double pTolVin,
                10,
                4,
                10,
                45,
                0
                );

            // The channel count passed above is 2, so indices 0 and 1 are both expected to be
            // filled here.
            _DesignSpecDefaults.SetChannel(0, dsInCh0);
            _DesignSpecDefaults.SetChannel(1, dsInCh1);

            _KagrSpec = 0.2;
            // This reads Channels before the constructor ends, so it relies on the base
            // constructor having created two channel calculations.
            Channels.getCalculation(0).Kfactor = 0.3;
            Channels.getCalculation(1).Kfactor = 0.3;
            #endregion

            }
        #endregion
    }
}
