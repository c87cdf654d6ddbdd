/*
 * Builds design defaults for one controller variant and sizes its timing resistor. The constructor
 * looks up the schematic ID by a base part reference and loads that schematic's XAML. It then
 * replaces the default design inputs and stores a channel spec as channel 0 of those defaults, so
 * the input object must exist before the channel is set. The timing resistor override sets a
 * sync-pin flag from the switching frequency. At exactly 550000 Hz it marks the resistor as not
 * needed; otherwise it sizes the resistor from the frequency.
 */
using System;
using System.Linq;
using SwitcherPro.BusinessLayer.Enumerations;
using SwitcherPro2008.DataSets;
using SwitcherPro.BusinessLayer.Design;
using System.Windows;
using OperationResult = SwitcherPro.BusinessLayer.Design.OperationResult;
using SwitcherPro.BusinessLayer.Enumerations;

namespace SwitcherPro.BusinessLayer.SwiftParts
{
    public class DesignTPS54917 : DesignTPS54910
    {

        #region Constructor

        /// <summary>
        /// Constructor. Initializes main portions of database - not design specific
        /// </summary>
        public DesignTPS54917()
        {
            SwitcherPro2008.DataSets.DesignDataSetTableAdapters.SchematicsTableAdapter SchematicsAdapter = new SwitcherPro2008.DataSets.DesignDataSetTableAdapters.SchematicsTableAdapter();
            // The adapter writes the found ID through this ref argument; if it comes back null,
            // the cast below throws InvalidOperationException.
            int? SchematicID = 0;
            SchematicsAdapter.GetDataByBasePartReference("TPS54917", ref SchematicID);

            this._SchematicID = (int)SchematicID;
            this.LoadSchematicXamlFile();
            // Must run before the SetChannel call, because it assigns a new DesignInput to
            // _DesignSpecDefaults and would discard any channel set earlier.
            this.SetDefaultInputs();
            DesignInputChannel DIC = SetDesignInputForChannel();
            _DesignSpecDefaults.SetChannel(0, DIC);
        }
        #endregion

        #region Methods

        /// <summary>
        /// sets channel specs to "best guestimate" from textbook.
        /// </summary>
        /// <returns></returns>
        private DesignInputChannel SetDesignInputForChannel()
        {
            return new DesignInputChannel(
                1.8,
                3.0,
                4.0,
                9.0,
                0.1,
                11.0,
                0.1,
                0.3,
                DesignSWIFT.TRANSIENT_SWIFT_CURRENT_STEP,
                DesignSWIFT.TRANSIENT_SWIFT_VOLTAGE_STEP,
                20,
                45,
                0.0);
        }

        private void SetDefaultInputs()
        {
            #region set design input and channel parameters
            this._DesignSpecDefaults = new DesignInput(
            1,
            DesignPriorities.Efficiency,
            ElementTypes.CapPolymerAluminum,
            false,
            true,
            false,
            false,
            0.003,
            true,
            25,
            1600000,
            ControllerApplicationTypes.Simple,
            2.95);
            #endregion defaults
        }


        protected override OperationResult CalculateResistorSpecForTimingResistor(int ChannelNum)
        {
            // The flag is set on every call, before the socket is touched, so it matches the
            // current frequency even when no resistor is needed.
            if (this._DesignSpecToUse.FrequencySwitching == 550000)
            {
                this.isSyncPinConnectedToVin = true;
            }
            else
            {
                this.isSyncPinConnectedToVin = false;
            }

            Socket ResistorTimingSocket = Channels.getSocket(ChannelNum, SwitcherPro.BusinessLayer.Design.ElementRoles.ResistorTiming);

            if (this._DesignSpecToUse.FrequencySwitching == 550000)
            {
                ResistorTimingSocket.Target.IsNeeded = false;
                return new OperationResult(true, "No Timing Resistor Needed.");
            }

            ResistorTimingSocket.Target.IsNeeded = true;
            // R = 51e9 / Fsw - 4700 ohms; for example, 700000 Hz gives 72857.14 - 4700 = 68157.14
            // ohms, which the next line snaps to the closest standard value.
            ResistorTimingSocket.Target.ValueMax = 51000000000.0D / _DesignSpecToUse.FrequencySwitching - 4700;
            ResistorTimingSocket.Target.ValueMax = DesignCalculations.FindStandardValueResistor(ResistorTimingSocket.Target.ValueMax, StandardValueOptions.FindClosest);
            // Wattage is computed from the snapped value, as bias voltage squared over resistance.
            ResistorTimingSocket.Target.WattageMax = Math.Pow(_Controller.BiasVoltage, 2) / ResistorTimingSocket.Target.ValueMax;
            return new OperationResult(true, "Timing Resistor Spec Calculated.");
        }
        #endregion Methods
    }
}
