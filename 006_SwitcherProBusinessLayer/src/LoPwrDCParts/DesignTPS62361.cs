/*
 * Sets up a fixed buck design for a single-channel converter whose parts are preset rather than
 * computed. The constructor calls Init, which sets the gate-voltage behaviors, the schematic name
 * and the measured-data messages, builds the schematic map and fills the default design inputs.
 * The lookup overrides pass straight through to that map, so it must be built before any of them
 * is called. The selection overrides return fixed part numbers whatever the inputs are. The flag
 * overrides turn off loop calculations, loop measured data, efficiency, and the duty-cycle and
 * minimum on-time values in the analysis.
 */
using System;
using System.Diagnostics.CodeAnalysis;

using SwitcherPro.BusinessLayer.Enumerations;
using SwitcherPro.BusinessLayer.Design;
using SwitcherPro.BusinessLayer.AnalogCalculations.GateVoltage;
using SwitcherPro.BusinessLayer.CustomMessages;
using SwitcherPro.BusinessLayer.XamlMap;



namespace SwitcherPro.BusinessLayer.LoPwrDCParts
{
    public class DesignTPS62361 : DesignBuck
    {
        /// <summary>
        /// Holds the role, designator and socket data for every part position. It is created and
        /// filled once in Init, and every lookup override below reads it.
        /// </summary>
        private XamlMapper _xamlMap;

        /// <summary>
        /// Part positions of the schematic, in the order the map is built.
        /// </summary>
        private enum ElementPositions { Element1, Element2, Element3, Element4, Element5, Element6 }

        /// <summary>
        /// Constructor
        /// </summary>
        public DesignTPS62361()
            : base()
        {
            // Init runs after base() has finished, so its settings are in place before any caller
            // can use the instance.
            this.Init();
        }

        private void Init()
        {
            // High side and low side get the same behavior type, each built with the same
            // argument.
            this.GateVoltageBehaviorHighSide = new GateVoltageIsVin(0.0);
            this.GateVoltageBehaviorLowSide = new GateVoltageIsVin(0.0);
            this.SchematicName = "TPS62361";
            // The map must be created before InitializeXamlSchematic runs, because that method
            // adds entries to it. Swapping these two lines would dereference a null field.
            this._xamlMap = new XamlMapper();
            this.InitializeXamlSchematic();
            this.CustomMessagesBehavior = new CustomMessagesMeasuredData("TPS62361EVM-655", false);

            //************DesignInput*****************
            //	For various Templates, see InputDesignProvider's ApplyTemplate()
            //									
            this._DesignSpecDefaults = new DesignInput(
                1 /* Channels */,
                DesignPriorities.Efficiency, 
                ElementTypes.CapCeramic /* PreferedFilterCap */,
                false /* FilterAutoSelect */,
                true /*SolutionSizeAutoSelect*/,
                false /*should minimize cost*/,
                true /*Restrict Applications*/,
                0.00065,
                true,
                25,
                2500000 /* Max frequency */,
                ControllerApplicationTypes.Simple /* Restriction */,
                0 /* Location Type */);

            //************DesignInput channel*****************
            DesignInputChannel ch0 = new DesignInputChannel(
                1.2,     // Vout Channel 1
                2.5,
                5.5,
                3,
                0.001,
                3,
                1.755,
                0.35,
                10,
                4,
                10,
                30,
                0
                );

            // The channel goes in at index 0, which matches the channel count of 1 passed above.
            // SelectCapacitorInputBulk also writes channel 0 directly.
            this._DesignSpecDefaults.SetChannel(0, ch0);
        }

        private void InitializeXamlSchematic()
        {
                    // Controller must always be first element to be added
                    this._xamlMap.Add((int)ElementPositions.Element1, "U1",
                        ElementRoles.Controller,
                        SocketTypes.Normal,
                        true);
                    // Positions come from the enum cast, so Element1 is 0 and Element6 is 5.
                    // Designators do not follow position order: C2 sits at position 1 and C1 at
                    // position 2. Only U1 and C4 pass true as the last argument.
                    this._xamlMap.Add((int)ElementPositions.Element2, "C2",
                        ElementRoles.CapacitorInBulk,
                        SocketTypes.Normal,
                        false);
                    this._xamlMap.Add((int)ElementPositions.Element3, "C1",
                        ElementRoles.CapacitorInHighFreq,
                        SocketTypes.Normal,
                        false);
                    // The Vdd capacitor socket is the only one marked OnlyLabelCanBeChanged.
                    // Decouple fills it with a virtual part instead of a catalog part.
                    this._xamlMap.Add((int)ElementPositions.Element4, "C4",
                        ElementRoles.CapacitorVdd,
                        SocketTypes.OnlyLabelCanBeChanged,
                        true);
                    this._xamlMap.Add((int)ElementPositions.Element5, "L1",
                        ElementRoles.Inductor,
                        SocketTypes.Normal,
                        false);      
                    this._xamlMap.Add((int)ElementPositions.Element6, "C6",
                        ElementRoles.CapacitorOutBulk,
                        SocketTypes.Normal,
                        false);
                    // Validate is called only after all six entries have been added, so it checks
                    // the finished map.
                    this._xamlMap.Validate();
        }

        [SuppressMessage("Microsoft.Naming", "CA1725:ParameterNamesShouldMatchBaseDeclaration", MessageId = "1#"), SuppressMessage("Microsoft.Naming", "CA1725:ParameterNamesShouldMatchBaseDeclaration", MessageId = "0#")]
        public override int GetPartPositionByRole(int channelNumber, ElementRoles elementRole)
        {
            // channelNumber is ignored. Each role is added to the map exactly once, so every
            // channel resolves to the same position; for example, Inductor gives 4.
            return this._xamlMap.GetPartPositionByRole(elementRole);
        }

        [SuppressMessage("Microsoft.Naming", "CA1725:ParameterNamesShouldMatchBaseDeclaration", MessageId = "0#")]
        public override ElementRoles GetRoleByPartPosition(int elementPositions)
        {
            // Position 4 maps back to Inductor and position 5 to CapacitorOutBulk, matching the
            // entries added in InitializeXamlSchematic.
            return this._xamlMap.GetRoleByPartPosition(elementPositions);
        }

        [SuppressMessage("Microsoft.Naming", "CA1725:ParameterNamesShouldMatchBaseDeclaration", MessageId = "0#")]
        public override string GetDefaultRefDesByPosition(int position)
        {
            // For example, position 2 returns "C1" and position 0 returns "U1".
            return this._xamlMap.GetDefaultRefDesByPosition(position);
        }

        public override Array GetElementPositionsEnumerationArray()
        {
            return this._xamlMap.GetElementPositionsEnumerationArray();
        }

        [SuppressMessage("Microsoft.Naming", "CA1725:ParameterNamesShouldMatchBaseDeclaration", MessageId = "0#")]
        public override bool GetSocketReadOnlyInfoByPosition(int position)
        {
             return this._xamlMap.GetSocketReadOnlyInfoByPosition(position);
        }

        [SuppressMessage("Microsoft.Naming", "CA1725:ParameterNamesShouldMatchBaseDeclaration", MessageId = "0#")]
        public override SocketTypes GetSocketTypeByPosition(int position)
        {
            return this._xamlMap.GetSocketTypeByPosition(position);
        }

        /// <summary>
        /// Always returns true.
        /// </summary>
        /// <returns></returns>
        public override bool SkipLoopCalculations()
        {
            // This goes with CalculateSpecForCompensationSelection, which reports internal
            // compensation instead of computing any compensation parts.
            return true;
        }

        /// <summary>
        /// Loop measured data is not shown.
        /// </summary>
        /// <returns></returns>
        public override bool DisplayLoopMeasuredData()
        {
            return false;
        }

        /// <summary>
        /// Efficiency is never calculated.
        /// </summary>
        /// <returns></returns>
        public override bool IsEfficiencyCalculated()
        {
            return false;
        }
  
        /// <summary>
        /// Duty cycle and minimum on-time are both kept out of the analysis view.
        /// </summary>
        public override bool ShowDutyCycleValueInAnalysis()
        {
            return false;
        }

        public override bool ShowOnTimeMinValueInAnalysis()
        {
            return false;
        }
        protected override OperationResult Decouple(int ChannelNum)
        {
            // The returned result keeps the success flag set here. From the Vdd selection it takes
            // only the user message text.
            OperationResult or = new OperationResult(true, "");
            // Fills the Vdd capacitor role for this channel from the fixed value, rating and 20
            // percent tolerance given here, not from design calculations.
            OperationResult orTemp = this.SelectVirtualCapacitorForRole(ChannelNum, ElementRoles.CapacitorVdd, .0000001, 6.3,
                ToleranceSpecifications.TwentyPercent);
            or.AddToUserMessage(orTemp.UserMessage);
            return or;
        }

        [SuppressMessage("Microsoft.Naming", "CA1725:ParameterNamesShouldMatchBaseDeclaration", MessageId = "1#"), SuppressMessage("Microsoft.Naming", "CA1725:ParameterNamesShouldMatchBaseDeclaration", MessageId = "2#"), SuppressMessage("Microsoft.Naming", "CA1725:ParameterNamesShouldMatchBaseDeclaration", MessageId = "0#")]
        protected override OperationResult SelectInductor(DesignInput designInput, int channelNumber, DesignCalculations calculationsForSelection)
        {
            // Every call picks the same inductor; the design input and calculations are not read.
            // The final argument of 1 is the same one used by the capacitor socket calls.
            return this.SetInductorSocket("XFL4020-102ME", channelNumber, ElementRoles.Inductor, 1);
        }

        [SuppressMessage("Microsoft.Naming", "CA1725:ParameterNamesShouldMatchBaseDeclaration", MessageId = "1#"), SuppressMessage("Microsoft.Naming", "CA1725:ParameterNamesShouldMatchBaseDeclaration", MessageId = "2#"), SuppressMessage("Microsoft.Naming", "CA1725:ParameterNamesShouldMatchBaseDeclaration", MessageId = "0#")]
        protected override OperationResult CalculateInductorSpecsForInductorSelection(DesignInput designInput, int channelNumber, DesignPreference designPreference)
        {
            // No inductor specs are computed. The success message tells the user a specific
            // inductor is recommended, which matches the fixed choice in SelectInductor.
            return new OperationResult(true, DesignMessageResource.SpecificInductorRecommended);
        }

        protected override OperationResult SelectCapacitorInputHighFreq(DesignInput theInputSpec, int ChannelNum, DesignCalculations CalculationsForSelection)
        {
            // The high-frequency input capacitor is fixed for each channel, and the input spec and
            // calculations are unused.
            return this.SetCapacitorSocket("GCM188R71H104KA57B", ChannelNum, ElementRoles.CapacitorInHighFreq, 1);
        }

        protected override OperationResult SelectCapacitorInputBulk(DesignInput theInputSpec, DesignCalculations CalculationsForSelection)
        {
            // This override has no channel parameter, so it writes channel 0, the only channel set
            // in Init. It uses the same part number as the output capacitor.
            return this.SetCapacitorSocket("GRM188R60J106ME47D", 0, ElementRoles.CapacitorInBulk, 1);
        }

        protected override OperationResult SelectCapacitorOutput(ElementSpecification CapSpec, DesignInput theInputSpec, int ChannelNum, DesignCalculations CalculationsForSelection)
        {
            // The capacitor spec passed in is ignored. The output bulk role always gets the same
            // part as the input bulk role.
            return this.SetCapacitorSocket("GRM188R60J106ME47D", ChannelNum, ElementRoles.CapacitorOutBulk, 1);
        }

        [SuppressMessage("Microsoft.Naming", "CA1725:ParameterNamesShouldMatchBaseDeclaration", MessageId = "1#"), SuppressMessage("Microsoft.Naming", "CA1725:ParameterNamesShouldMatchBaseDeclaration", MessageId = "0#"), SuppressMessage("Microsoft.Naming", "CA1725:ParameterNamesShouldMatchBaseDeclaration", MessageId = "2#")]
        protected override OperationResult CalculateSpecForCompensationSelection(DesignInput designInput, int channelNumber, DesignPreference designPreference)
        {
            // Compensation is internal to the controller, so the method returns success with a
            // message and selects no compensation parts.
            return new OperationResult(true, DesignMessageResource.InternalCompensationExclusive);
        }
    } // Class
} // Namespace
