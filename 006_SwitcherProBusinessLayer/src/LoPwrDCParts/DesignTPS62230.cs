/*
 * Fixes the four parts of a step-down design: controller, input cap, inductor and output cap.
 * ElementPositions gives each slot its index, and DefaultRefDes names the slot with the same
 * index, so the role, ref-des, socket and enumeration methods all work on the range 0 to 3. The
 * constructor fixes the output cap at one 4.7 uF ceramic, and the inductor target is always 2.2
 * uH. Loop calculation is skipped and compensation is reported as internal. DesignTPS62232 and
 * DesignTPS62730 reuse all of this and replace only the names, messages and defaults.
 */
using System;
using System.Globalization;
using SwitcherPro.BusinessLayer.AnalogCalculations.GateVoltage;
using SwitcherPro.BusinessLayer.CustomMessages;
using SwitcherPro.BusinessLayer.Design;
using SwitcherPro.BusinessLayer.Enumerations;
using SwitcherPro.BusinessLayer.PartSpecification.CapacitorSpec;

namespace SwitcherPro.BusinessLayer.LoPwrDCParts
{
    /// <summary>
    /// Design for the TPS6223x family of fixed output step-down converters: controller, input cap,
    /// inductor and output cap. The output voltage and the compensation are internal, so there is
    /// no divider and no loop to calculate. The members of the family only set their schematic,
    /// messages and default specs.
    /// </summary>
    public class DesignTPS62230 : DesignLoPwrDC
    {
        #region BOM

        /// <summary>
        /// Slot order; the values must stay in step with DefaultRefDes.
        /// </summary>
        private enum ElementPositions
        {
            /// <summary>
            /// Index 0, the only socket that GetSocketReadOnlyInfoByPosition reports as read-only.
            /// </summary>
            Controller,
            CapInputHighFreq,
            Inductor,
            CapOutputBulk
        }

        /// <summary>
        /// Reference designators indexed by slot position.
        /// </summary>
        private enum DefaultRefDes
        {
            /// <summary>
            /// U1 has value 0, the same as Controller, so position 0 maps to "U1", and likewise
            /// position 2 maps to "L1".
            /// </summary>
            U1,
            C1,
            L1,
            C2
        }

        #endregion BOM

        public DesignTPS62230()
        {
            // Replaces the output cap spec with one whose type, quantity and value are fixed: one
            // ceramic part of 4.7 * 10^-6 F. The casts reach the fixed-value members through the
            // property.
            this.PartSpecificationCapacitorOutputBulk = new PartSpecificationOutputCapacitorFixedValueFixedType();
            ((PartSpecificationOutputCapacitorFixedValueFixedType)PartSpecificationCapacitorOutputBulk).FixedCapType = ElementTypes.CapCeramic;
            ((PartSpecificationOutputCapacitorFixedValueFixedType)PartSpecificationCapacitorOutputBulk).FixedQty = 1;
            ((PartSpecificationOutputCapacitorFixedValueFixedType)PartSpecificationCapacitorOutputBulk).FixedValue = 4.7 * Math.Pow(10, -6); //4.7uF

            GateVoltageBehaviorHighSide = new GateVoltageIsVin(0.0);
            GateVoltageBehaviorLowSide = new GateVoltageIsVin(0.0);

            SchematicName = "TPS62230";
            CustomMessagesBehavior = new CustomMessagesMeasuredData("TPS62230EVM-370", false);

            // These are the defaults for TPS62230 itself. The constructors of DesignTPS62232 and
            // DesignTPS62730 run after this one and overwrite them, along with the schematic name
            // and the messages.
            _DesignSpecDefaults = new DesignInput(1, DesignPriorities.Efficiency, ElementTypes.CapCeramic, false, true, false, true, 0.0001, true, 25, 3000000, ControllerApplicationTypes.Simple, 0);
            DesignInputChannel channel0 = new DesignInputChannel(2.5, 2.05, 6.0, 0.5, 0.06, 0.48, 0.05, 0.12, 10, 4, 10, 30, 0);
            _DesignSpecDefaults.SetChannel(0, channel0);
        }

        #region Abstracts Implementation

        /// <summary>
        /// ChannelNum is not read, so every channel gets the same slot. Any role other than the
        /// four listed returns -1.
        /// </summary>
        public override int GetPartPositionByRole(int ChannelNum, ElementRoles Role)
        {
            switch (Role)
            {
                case ElementRoles.Controller:
                    return (int)ElementPositions.Controller;
                case ElementRoles.CapacitorInHighFreq:
                    return (int)ElementPositions.CapInputHighFreq;
                case ElementRoles.Inductor:
                    return (int)ElementPositions.Inductor;
                case ElementRoles.CapacitorOutBulk:
                    return (int)ElementPositions.CapOutputBulk;
                default:
                    return -1;
            }
        }

        public override ElementRoles GetRoleByPartPosition(int Pos)
        {
            // Casting any int to the enum succeeds, so an index outside 0 to 3, such as 4, falls
            // to the default case and gives RoleNotDefined.
            switch ((ElementPositions)Pos)
            {
                case ElementPositions.Controller:
                    return ElementRoles.Controller;
                case ElementPositions.CapInputHighFreq:
                    return ElementRoles.CapacitorInHighFreq;
                case ElementPositions.Inductor:
                    return ElementRoles.Inductor;
                case ElementPositions.CapOutputBulk:
                    return ElementRoles.CapacitorOutBulk;
                default:
                    return ElementRoles.RoleNotDefined;
            }
        }

        public override string GetDefaultRefDesByPosition(int Position)
        {
            // IsDefined guards the cast. Position 3 gives "C2", while 4 or -1 gives "NoRefDes".
            if (Enum.IsDefined(typeof(DefaultRefDes), Position))
            {
                return ((DefaultRefDes)Position).ToString(CultureInfo.InvariantCulture);
            }
            return "NoRefDes";
        }

        public override Array GetElementPositionsEnumerationArray()
        {
            return Enum.GetValues(typeof(ElementPositions));
        }

        public override bool GetSocketReadOnlyInfoByPosition(int Pos)
        {
            // True only for position 0; any other value, in range or not, gives false.
            return (ElementPositions)Pos == ElementPositions.Controller;
        }

        public override SocketTypes GetSocketTypeByPosition(int Pos)
        {
            if (!Enum.IsDefined(typeof(ElementPositions), Pos))
            {
                return SocketTypes.NotDefined;
            }
            return SocketTypes.Normal;
        }

        /// <summary>
        /// Together with DisplayLoopMeasuredData returning false and the internal compensation
        /// result below, this leaves no loop to compute or show for this family.
        /// </summary>
        public override bool SkipLoopCalculations()
        {
            return true;
        }

        public override bool DisplayLoopMeasuredData()
        {
            return false;
        }

        /// <summary>
        /// ChannelNumber and IoutToUse are not read.
        /// </summary>
        protected override double CalculateInductorTargetValue(int ChannelNumber, double IoutToUse)
        {
            // The family is specified with a 2.2 uH inductor, whatever the load current.
            return (2.2 * Math.Pow(10, -6));
        }

        /// <summary>
        /// Returns success at once with the internal-compensation message, without reading the
        /// inputs, the channel or the preferences.
        /// </summary>
        protected override OperationResult CalculateSpecForCompensationSelection(DesignInput theInputsSpec, int ChannelNum, DesignPreference thePrefs)
        {
            return new OperationResult(true, DesignMessageResource.InternalCompensationExclusive);
        }

        #endregion Abstracts Implementation
    }
}
