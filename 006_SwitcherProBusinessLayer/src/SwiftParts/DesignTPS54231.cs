using System;
using SwitcherPro.BusinessLayer.Design;
using SwitcherPro.BusinessLayer.Enumerations;
using SwitcherPro2008.DataSets.DesignDataSetTableAdapters;


namespace SwitcherPro.BusinessLayer.SwiftParts
{
    /// <summary>
    /// Reuses the TPS54331 design and replaces its schematic, defaults, UVLO sizing and analysis.
    /// </summary>
    public class DesignTPS54231 : DesignTPS54331
    {
        /// <summary>
        /// The base constructor runs first, so the schematic and defaults set here replace the ones
        /// it set.
        /// </summary>
        public DesignTPS54231()
        {
            SchematicsTableAdapter TA = new SchematicsTableAdapter();
            int? id = 0;
            TA.GetDataByBasePartReference("TPS54231", ref id);
            _SchematicID = id.Value;
            LoadSchematicXamlFile();
            
            SetDefaultInputs();
            DesignInputChannel InChannel = SetDesignInputForChannel();
            _DesignSpecDefaults.SetChannel(0, InChannel);

            // _KagrSpec and the channel-0 Kfactor of 0.3 are written after the base constructor,
            // so they override the inherited values.
            _NetListSupported = false;
            _KagrSpec = 4.4e-2;
            Channels.getCalculation(0).Kfactor = 0.3;
        }

        private DesignInputChannel SetDesignInputForChannel()
        {
            return new DesignInputChannel(0.8,//Vout
                4.5,//Vinmax
                5.5,//Vinnominal
                3,//Vinmin
                0.1,//AmountofRippleCurrentperSwitchingCycle
                6.5,//IoutMax
                0.066,//OuputCurrentMinimum
                0.3,//EfficiencyTarget
                DesignSWIFT.TRANSIENT_SWIFT_CURRENT_STEP,
                DesignSWIFT.TRANSIENT_SWIFT_VOLTAGE_STEP,
                10,//GateChargeUpper
                60,//TemperatureBoard
                0//VoutRipple as a percentage of Vout
                );
        }

        private void SetDefaultInputs()
        {
            _DesignSpecDefaults = new DesignInput(1,//fixed
                DesignPriorities.Efficiency,//Design Priority
                ElementTypes.CapCeramic,//Elements preferrence
                false,//is there an output UVLO
                true,//Thermal Concerns
                true,//badges( ie need a particular manufacturer, size, thickness, height)
                true,//Cost or BOM are concerned
                +3e-3,//Load Step Voltage
                true,//Slow Start
                25,//TemperatureAmbient
                570000,//FrequencySwitching
                ControllerApplicationTypes.Simple,//Needs to be set at the right time, we dont use this so set it to simple
                0.0//input PWM linearization gain
                );
        }

        /// <summary>
        /// Sizes the UVLO divider. Start is Vout/0.9, floored at 6 V, and stop is start plus 1 V.
        /// Top R = 1 V / 2.9 µA ≈ 344.8 kΩ. For Vout = 0.8 V, start is 6 V and stop is 7 V, so bot
        /// R ≈ 1.25 / (5.75/344.8k + 0.9 µA) ≈ 71.1 kΩ before rounding.
        /// </summary>
        protected override OperationResult CalculateSpecForUVLOComponentSelection(int ChannelNum)
        {
            DesignInputChannel inputChannel_current = _DesignSpecToUse.GetChannel(ChannelNum);

            double Vin_Target = inputChannel_current.Vout / 0.9;
            double VinStart = Vin_Target;
            if (VinStart < 6.0) VinStart = 6.0;
            double VinStop = VinStart + 1.0;             //(is  measured in the VIN [rising and falling] channel, which is 90%

            double height = 1.25;
            double topR = (VinStop - VinStart) / (2.9 * Math.Pow(10, -6));//This gives us 345K which is the standard

            Socket socTopR = Channels.getSocket(ChannelNum, ElementRoles.ResistorUVLOTopDivider);
            socTopR.Target.ValueMax = DesignCalculations.FindStandardValueResistor(topR, StandardValueOptions.FindClosest);
            // botR must use the rounded standard top value, or the real thresholds drift from the
            // targets.
            topR = socTopR.Target.ValueMax;//We need to use the updated value in the calculation of botR
            socTopR.Target.WattageMax = Resistor.SixteenthWatt;

            double botR = height / ((VinStop - height) / topR + 0.9 * Math.Pow(10, -6));

            Socket socBotR = Channels.getSocket(ChannelNum, ElementRoles.ResistorUVLOBotDivider);
            socBotR.Target.ValueMax = DesignCalculations.FindStandardValueResistor(botR, StandardValueOptions.FindClosest);
            socBotR.Target.WattageMax = Resistor.SixteenthWatt;

            return new OperationResult(true, "UVLO Component values Calculated.");
        }

        /// <summary>
        /// Always reads channel 0 and inverts the divider equation. A bottom resistor of zero gives
        /// an infinite result rather than an exception.
        /// </summary>
        protected override double AnalysisCalculateUVLOVinStartNom()
        {
            double TopR = ((Resistor)Channels.getSocketComponent(0, ElementRoles.ResistorUVLOTopDivider)).Value;
            double BotR = ((Resistor)Channels.getSocketComponent(0, ElementRoles.ResistorUVLOBotDivider)).Value;

            double heightStart = 1.25;
            //Vin Start stays the same since this is the channel with the pulse skipping
            return TopR * heightStart / BotR - 0.9 * Math.Pow(10, -6) * TopR + heightStart;
        }

        /// <summary>
        /// The stop voltage is the start voltage minus the 2.9 µA hysteresis current times top R.
        /// </summary>
        protected override double AnalysisCalculateUVLOVinStopNom()
        {
            double TopR = ((Resistor)Channels.getSocketComponent(0, ElementRoles.ResistorUVLOTopDivider)).Value;

            double VinStart = this.AnalysisCalculateUVLOVinStartNom();

            return VinStart - TopR * (2.9 * Math.Pow(10, -6));
        }

    }
}
