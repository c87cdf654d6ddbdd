/*
 * Builds the fixed starting point for a two-channel design of the TPS54290 part; the class itself
 * only adds a constructor, and all calculation comes from the DesignTPS5429xFamily base. The
 * constructor first looks up the part's schematic record by its base part reference and loads that
 * schematic. It then builds the default design input, fills both of its channels and sets the
 * part-specific _KagrSpec and per-channel Kfactor values.
 */
using SwitcherPro.BusinessLayer.Design;
using SwitcherPro.BusinessLayer.Enumerations;


namespace SwitcherPro.BusinessLayer.SwiftParts
{
    /// <summary>
    /// This file contains the main calculation class for TPS54290.
    /// </summary>
    public class DesignTPS54290 : DesignTPS5429xFamily
    {
        public DesignTPS54290()
        {
            SwitcherPro2008.DataSets.DesignDataSetTableAdapters.SchematicsTableAdapter Adapter = new SwitcherPro2008.DataSets.DesignDataSetTableAdapters.SchematicsTableAdapter();
            // The lookup writes its result into this nullable through the ref argument; the zero
            // here is only its starting value.
            int? FoundID = 0;

            Adapter.GetDataByBasePartReference("TPS54290", ref FoundID);
            // If the lookup leaves FoundID null, reading .Value throws InvalidOperationException
            // and the constructor fails.
            _SchematicID = FoundID.Value;

            LoadSchematicXamlFile();//Load schematics for the specific part

            #region Default Input
            // The channel count of 2 here is what allows the SetChannel calls below at indices 0
            // and 1; the defaults fix 300000 Hz switching, 25 ambient and zero input ripple.
            _DesignSpecDefaults = new DesignInput(2,                                     //Num of channels
                                                DesignPriorities.Efficiency,                            //Priorities
                                                ElementTypes.CapPolymerAluminum,
                                                false, true, false, true,
                                                0.0052d,          //Max Resistor value
                                                true,               //Opr.freq locked
                                                25,                 //Ambient temp
                                                300000,             //Freq switching
                                                ControllerApplicationTypes.Simple,
                                                0);              //VinRipple

            // Channel 0 defaults to a 5 V output; apart from the output voltage, the other
            // arguments match channel 1's exactly.
            DesignInputChannel _Channel0 = new DesignInputChannel(5,//Vout (V)
                                                9.6,
                                                13.2,
                                                3,
                                                0.1,//Ripple (% of Vout)
                                                3.8,
                                                0.1,
                                                0.3,
                                                10,
                                                4,
                                                10,
                                                45,
                                                0);

            DesignInputChannel _Channel1 = new DesignInputChannel(3.3,//Vout (V)
                                                9.6,
                                                13.2,
                                                3,
                                                0.1,
                                                3.8,
                                                0.1,
                                                0.3,
                                                10,
                                                4,
                                                10,
                                                45,
                                                0);

            // Both channels are stored only after _DesignSpecDefaults is created above, so they
            // attach to the new default input object.
            _DesignSpecDefaults.SetChannel(0, _Channel0);
            _DesignSpecDefaults.SetChannel(1, _Channel1);

            _KagrSpec = 0.2;


            // Both channel calculations get the same Kfactor of 0.3; a third channel would need
            // its own line here.
            Channels.getCalculation(0).Kfactor = 0.3;
            Channels.getCalculation(1).Kfactor = 0.3;
            #endregion
        }
    }

}
