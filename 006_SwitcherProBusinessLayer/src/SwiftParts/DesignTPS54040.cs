/*
 * Sets up the TPS54040 variant on top of the DesignTPS54160 design logic and changes only
 * construction-time state. The constructor looks up the schematic ID by part reference and loads
 * that schematic. It then installs single-channel wizard defaults and a few tuning values, and
 * leaves every calculation to the base class.
 */
using System;
using System.Windows;
using System.Windows.Controls;

using JalroBex.ProTools.Elements;
using JalroBex.ProTools.PartsLibrary;

using SwitcherPro.BusinessLayer;
using SwitcherPro.BusinessLayer.Enumerations;
using SwitcherPro.BusinessLayer.Design;
using SwitcherPro.BusinessLayer.Mathematics;
using SwitcherPro.BusinessLayer.SwiftParts;
using SwitcherPro2008.DataSets.Core;
using SwitcherPro2008.DataSets;

using SwitcherPro2008.DataSets.Core.DesignDataSetTableAdapters;

namespace SwitcherPro.BusinessLayer.SwiftParts
{
    public class DesignTPS54040 : DesignTPS54160
    {
        #region Constructor

        public DesignTPS54040()
        {
            //Initialize Schematic ID
            SwitcherPro2008.DataSets.DesignDataSetTableAdapters.SchematicsTableAdapter MyAdapter = new SwitcherPro2008.DataSets.DesignDataSetTableAdapters.SchematicsTableAdapter();
            Nullable<Int32> SchematicID = 0;

            // The adapter fills SchematicID through the ref parameter. If it is left null, the
            // .Value read below throws InvalidOperationException.
            MyAdapter.GetDataByBasePartReference("TPS54040", ref SchematicID);

            _SchematicID = SchematicID.Value;
            LoadSchematicXamlFile();

            //Setup the default Wizard Specifications.
            _DesignSpecDefaults = new DesignInput(1, //NumberOfChannels
                            DesignPriorities.Efficiency,
                            ElementTypes.CapCeramic,
                            false, false, false, false, //Only used in H-Bridge designs, but left for completeness.
                            .006,                //SwitchingCurrentRipple - 600mA/1600mA.
                            false,                //BoardPCBLimit
                            25,                  //AmbientTemp
                            698000,              //SwitchingFrequency
                            ControllerApplicationTypes.Simple,
                            3.5);                 //MaxLoadCurrent

            // Channel 0 defaults are passed positionally, and only some slots are labelled.
            DesignInputChannel ch = new DesignInputChannel(5,
                            7,
                            28,
                            3,
                            .1,
                            2.7,           //OutputCurrentMax
                            .756,           //Load Step Current Offset
                            .35,
                            DesignSWIFT.TRANSIENT_SWIFT_CURRENT_STEP,            //30% size.
                            DesignSWIFT.TRANSIENT_SWIFT_VOLTAGE_STEP,
                            10,            //TransientResponseTime
                            60);          //TempRise

            _DesignSpecDefaults.SetChannel(0, ch);
            _NetListSupported = false;
            _KagrSpec = .1;
            // Sets channel 0's Kfactor directly on the calculation object held by Channels, after
            // the spec defaults are in place.
            Channels.getCalculation(0).Kfactor = .3;
        }

        #endregion
    }
}
