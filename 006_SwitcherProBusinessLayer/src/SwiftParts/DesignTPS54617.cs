/*
 * Builds the design for this SWIFT converter by reusing the base part's setup and then replacing
 * its schematic and its default inputs. After the base constructor runs, the constructor loads
 * this part's own schematic and rebuilds the defaults. The timing-resistor override turns the
 * switching frequency into a standard resistor value, clamps it and sizes its power rating.
 */
using System;
using System.Linq;
using SwitcherPro.BusinessLayer.Enumerations;
using SwitcherPro.BusinessLayer.Design;
using Jalrobex.DesignReport;
using SwitcherPro2008.DataSets;
using SwitcherPro.BusinessLayer.SwiftParts;
using SwitcherPro2008.DataSets.DesignDataSetTableAdapters;

namespace SwitcherPro.BusinessLayer.SwiftParts
{
    /// <summary>
    /// TPS54617 is a 3-V to 6-V Input, 6-A Output, Synchronous Step-Down SWIFT Converter
    /// </summary>
    public class DesignTPS54617 : DesignTPS54610
    {

        /// <summary>
        /// The base constructor first loads the 28-pin schematic and a 6 A channel 0; both are
        /// replaced below.
        /// </summary>
        public DesignTPS54617() : base()
        {
            SchematicsTableAdapter tempAdapter = new SchematicsTableAdapter();
            int? basePartID = 0;
            tempAdapter.GetDataByBasePartReference("TPS54617", ref basePartID);
            _SchematicID = basePartID.Value;
            LoadSchematicXamlFile();

            // Must come before SetChannel, because SetDefaultInputs creates a new DesignInput
            // object and would discard a channel set earlier.
            SetDefaultInputs();
            DesignInputChannel tempInputs = SetDesignInputForChannel();
            _DesignSpecDefaults.SetChannel(0, tempInputs);
        }

        //default channel inputs for this part. 
        private DesignInputChannel SetDesignInputForChannel()
        {
            // Using the base class's argument order: Vout 1.8 V, Vin 3–4 V, Iout max 6 A, min 0.1
            // A, current limit 11 A, then ripple, transient, 20 gain margin, 45 phase margin and
            // DCM threshold 0.
            return new DesignInputChannel(1.8, 3, 4, 6, .1, 11, .1, .3,
                DesignSWIFT.TRANSIENT_SWIFT_CURRENT_STEP,
                DesignSWIFT.TRANSIENT_SWIFT_VOLTAGE_STEP, 20, 45, 0);
        }

        private void SetDefaultInputs()
        {
            _DesignSpecDefaults = new DesignInput(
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
            1.6E6,
            ControllerApplicationTypes.Simple,
            2.95);
        }

        /// <summary>
        /// This method calculates the Rt from the switching frequency
        /// </summary>
        protected override OperationResult CalculateResistorSpecForTimingResistor(int ChannelNum)
        {
            Socket thisSocket = Channels.getSocket(ChannelNum, ElementRoles.ResistorTiming);
            thisSocket.Target.IsNeeded = true;
            float tempFreqValue;

            tempFreqValue = (float)(_DesignSpecToUse.FrequencySwitching / Math.Pow(10, 6));
            // At 350 kHz: 51000 / 0.35 − 4400 ≈ 141314 Ω before rounding to a standard value.
            thisSocket.Target.ValueMin = Math.Pow(10, 3) * 51.0/ tempFreqValue - 4400;
            thisSocket.Target.ValueMin = DesignCalculations.FindStandardValueResistor(thisSocket.Target.ValueMin, StandardValueOptions.FindClosest);

            // Rounded value is clamped to 27 kΩ–180 kΩ, and ValueMax equals ValueMin so one exact
            // value is required.
            if (thisSocket.Target.ValueMin < 27000)
            {
                thisSocket.Target.ValueMin = 27000;
            }
            if (thisSocket.Target.ValueMin > 180000)
            {
                thisSocket.Target.ValueMin = 180000;
            }
            thisSocket.Target.ValueMax = thisSocket.Target.ValueMin;
            // Rated power is BiasVoltage² / R.
            thisSocket.Target.WattageMax = Math.Pow(_Controller.BiasVoltage, 2) / thisSocket.Target.ValueMin;
            return new OperationResult(true, "Timing Resistor Spec Calculated.");
        }
    }
}
