using System;
using SwitcherPro.BusinessLayer.Design;
using SwitcherPro2008.DataSets.Core;
using SwitcherPro2008.DataSets.Core.DesignDataSetTableAdapters;
using SwitcherPro.BusinessLayer.Enumerations;
using System.Windows;
using SwitcherPro.BusinessLayer.PartSpecification.CapacitorSpec;
using SwitcherPro.BusinessLayer.AnalogCalculations.GateVoltage;
using System.Xml.Serialization;
using System.Drawing.Imaging;
using SwitcherPro2008.DataSets.DesignDataSetTableAdapters;

namespace SwitcherPro.BusinessLayer.TPS40KParts
{
    /// <summary>
    /// Inherits the role maps, socket types, decoupling and PWM gain of TPS40040, and changes only
    /// the schematic and the preset inputs.
    /// </summary>
    public class DesignTPS40041 : DesignTPS40040
    {

        /// <summary>
        /// base() has already run the TPS40040 constructor. This one repeats its steps so the
        /// TPS40041 schematic and defaults replace the TPS40040 ones.
        /// </summary>
        public DesignTPS40041() : base()
        {

            SwitcherPro2008.DataSets.DesignDataSetTableAdapters.SchematicsTableAdapter schemaAdapter = new SwitcherPro2008.DataSets.DesignDataSetTableAdapters.SchematicsTableAdapter();
            int? id = new int?(0);
            schemaAdapter.GetDataByBasePartReference("TPS40041", ref id);
            // Overwrites the TPS40040 schematic id set by the base constructor. It must come
            // before LoadSchematicXamlFile below.
            this._SchematicID = id.Value;

            this.LoadSchematicXamlFile();

            // Calls this class's private SetDefaultInputs. The base class's private version is not
            // overridden, so maxvin of 600000 applies only because it is called again here.
            SetDefaultInputs();
            DesignInputChannel theInputChannel = this.SetDesignInputForChannel();
            this._DesignSpecDefaults.SetChannel(0, theInputChannel);

            // Temporarily cahnge gate charge


            this._GateChargeLowerFETSpec = 30.0 * Math.Pow(10.0, -9.0);
            this._GateChargeUpperFETSpec = 30.0 * Math.Pow(10.0, -9.0);


        }

        #region Design Specific Values and Defaults
        /// <summary>
        /// Part Specific Design Input values that are
        /// determined by the spec and use in plecs
        /// but not subject to input
        /// There are overwritten by parts subclass
        /// </summary>
        private void SetDefaultInputs()
        {
            // Default Input Values Spceific to Part
            // for Master
            int maxvin = 600000;
            // This differs from TPS40040 only in SpecifiedVinMax.
            this._DesignSpecDefaults = new DesignInput(1, // Numchann
                DesignPriorities.Efficiency,
                ElementTypes.CapCeramic,
                false,  // CalculationOnly
                true,   // Use Nominal Gate Voltage On Input
                true,   // Use Nominal Rdson
                true,   // assume Minimized Loss Upper FET
                0.0045, //TempCoeff Rdson otherwise default
                true,   // Uses Multi Channels
                25,     // InTemp
                 maxvin, //SpecifiedVinMax
                ControllerApplicationTypes.Simple, //Simple/Complex/Advanced
                2.0 //StrayCapCoeff		 
                );
        }

        /// <summary>
        /// Inputs that correspond to the Master Channel settings only
        /// and not subject to input
        /// </summary>
        /// <returns></returns>
        private DesignInputChannel SetDesignInputForChannel()
        {
            // The Channel Specific Values
            // The constructor stores this as channel 0. The values are the same as for TPS40040.
            return new DesignInputChannel(
                1.5,	//VinMin
                3.0,	//VinNom
                5.5,	//VinMax
                15.0,	//Output Voltage
                0.1,	//Tolerance for R1
                20.0,	// ILLDiv
                0.01,	//TransientStepVoltage
                0.03,	//Transient StepLoad
                10,     // EfficiencyTarget
                4,		//ideallPhaseMargin
                10,		//worstcase Phase Margin
                45,		//Phase LC Tracking
                0.0);     // Inductor DC Bias Estimate
        }
        #endregion Design Specific Values and Defaults
    }
}
