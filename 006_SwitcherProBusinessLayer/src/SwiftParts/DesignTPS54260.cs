/*
 * Describes the TPS54260 buck design. The constructor swaps in its capacitor specification and
 * gate-voltage behaviors, looks up and loads its schematic, and sets default design input and
 * tuning factors over whatever DesignTPS54160 set. The remaining overrides translate between the
 * 17 schematic element slots and their roles, default reference designators, socket types and
 * read-only flags. Every mapping is keyed by the integer value of ElementPositions, and
 * DefaultRefDes relies on the same ordering, so reordering or inserting a member shifts all of
 * them together.
 */
using System;
using System.Linq;
using System.Xaml;
using System.Windows;
using System.Windows.Markup;
using SwitcherPro.BusinessLayer.Enumerations;
using SwitcherPro.BusinessLayer.Design;
using SwitcherPro.BusinessLayer.AnalogCalculations;
using SwitcherPro.BusinessLayer.AnalogCalculations.GateVoltage;
using SwitcherPro.BusinessLayer.PartSpecification.CapacitorSpec;

namespace SwitcherPro.BusinessLayer.SwiftParts
{
    public class DesignTPS54260 : DesignTPS54160
    {
        /// <summary>
        /// Slot numbers 0 to 16 of the schematic elements; the integer value of each member is the
        /// Pos or Position that the overrides below receive and return.
        /// </summary>
        public enum ElementPositions
        {
            Controller,	//0
            CapInputBulk,
            CapInputHighFreq,
            ResUVLOTop,
            ResUVLOBottom,
            CapBoot,
            CapSlowStart,
            DiodeRectifier,//7
            Inductor,
            ResistorTiming,
            CapOutputBulk,
            CapCompC7,
            CapCompC6,
            ResCompR3,
            ResDividerOutputTop,
            ResDividerOutputBottom,
            ResistorPowerGood

        }; //17 elements

        /// <summary>
        /// Listed in the same order as ElementPositions, so the name at a given value is the
        /// default designator for that slot; for example, Inductor = 8 gives L1 and CapOutputBulk =
        /// 10 gives C9.
        /// </summary>
        public enum DefaultRefDes
        {
            U1,
            C1, C3, R2, R1, C5, C4,
            D1,
            L1, R3, C9, C7, C6, R4, R6, R7, R16
        };


        /// <summary>
        /// Runs after the DesignTPS54160 constructor and overwrites the fields it shares, so the
        /// values set here win for TPS54260 and for derived classes that do not set them again.
        /// </summary>
        public DesignTPS54260()
        {
            PartSpecificationCapacitorOutputBulk = new PartSpecificationOutputCapacitorCurrentModeSWIFT();
            GateVoltageBehaviorHighSide = new GateVoltageClamped(0, 6,
             -0.5, 1);//Clamping 6V
            GateVoltageBehaviorLowSide = new GateVoltageNotAvailable();

            SwitcherPro2008.DataSets.DesignDataSetTableAdapters.SchematicsTableAdapter SchmAdapter = new SwitcherPro2008.DataSets.DesignDataSetTableAdapters.SchematicsTableAdapter();
            int? temp = 0;
            // The schematic ID arrives through the ref argument, and a null result makes the cast
            // throw. The ID is assigned before LoadSchematicXamlFile is called.
            SchmAdapter.GetDataByBasePartReference("TPS54260", ref temp);
            _SchematicID = (int)temp;
            LoadSchematicXamlFile();

            _DesignSpecDefaults = new DesignInput(1, DesignPriorities.Efficiency, ElementTypes.CapCeramic, false, false, false, false, 0.004,
                false, 25, 300000, ControllerApplicationTypes.Simple, 3.5);
            DesignInputChannel tempChannel = new DesignInputChannel(3.3, 7, 28, 3,
                 0.1, 2.7, 0.756, 0.35, DesignSWIFT.TRANSIENT_SWIFT_CURRENT_STEP, DesignSWIFT.TRANSIENT_SWIFT_VOLTAGE_STEP, 10, 60, 0);
            // Only channel slot 0 is filled, and the Kfactor below is set on channel 0's
            // calculation alone.
            _DesignSpecDefaults.SetChannel(0, tempChannel);

            _NetListSupported = false;

            _KagrSpec = 0.031;
            Channels.getCalculation(0).Kfactor = 0.3;
        }



        #region roles and positions
        //identify element role by position
        public override int GetPartPositionByRole(int ChannelNum, ElementRoles Role)
        {
            // Maps a role to its slot with a plain switch. ChannelNum is not consulted, so every
            // channel gets the same layout. Roles with no slot in this layout return -1, a value
            // no ElementPositions member uses.
            int positionRetVal = -1;//for errors, make sure we don't collided with an existing role
            switch (Role)
            {
                case ElementRoles.Controller:
                    positionRetVal = (int)ElementPositions.Controller;
                    break;
                case ElementRoles.CapacitorInBulk:
                    positionRetVal = (int)ElementPositions.CapInputBulk;
                    break;
                case ElementRoles.CapacitorInHighFreq:
                    positionRetVal = (int)ElementPositions.CapInputHighFreq;
                    break;
                case ElementRoles.ResistorUVLOTopDivider:
                    positionRetVal = (int)ElementPositions.ResUVLOTop;
                    break;
                case ElementRoles.ResistorUVLOBotDivider:
                    positionRetVal = (int)ElementPositions.ResUVLOBottom;
                    break;
                case ElementRoles.CapacitorBoot:
                    positionRetVal = (int)ElementPositions.CapBoot;
                    break;
                case ElementRoles.CapacitorSlowStart:
                    positionRetVal = (int)ElementPositions.CapSlowStart;
                    break;
                case ElementRoles.DiodeRectifier:
                    positionRetVal = (int)ElementPositions.DiodeRectifier;
                    break;
                case ElementRoles.Inductor:
                    positionRetVal = (int)ElementPositions.Inductor;
                    break;
                case ElementRoles.ResistorTiming:
                    positionRetVal = (int)ElementPositions.ResistorTiming;
                    break;
                case ElementRoles.CapacitorOutBulk:
                    positionRetVal = (int)ElementPositions.CapOutputBulk;
                    break;
                case ElementRoles.CapacitorCompC7:
                    positionRetVal = (int)ElementPositions.CapCompC7;
                    break;
                case ElementRoles.CapacitorCompC6:
                    positionRetVal = (int)ElementPositions.CapCompC6;
                    break;
                case ElementRoles.ResistorCompR3:
                    positionRetVal = (int)ElementPositions.ResCompR3;
                    break;
                case ElementRoles.ResistorCompTopDivider:
                    positionRetVal = (int)ElementPositions.ResDividerOutputTop;
                    break;
                case ElementRoles.ResistorCompBotDivider:
                    positionRetVal = (int)ElementPositions.ResDividerOutputBottom;
                    break;
                case ElementRoles.ResistorPowerGood:
                   positionRetVal = (int)ElementPositions.ResistorPowerGood;
                    break;
                default:
                    positionRetVal = -1;
                    break;
            }

            return positionRetVal;
        }

        /// <summary>
        /// Inverse of GetPartPositionByRole for the 17 slots: Pos 8 gives Inductor, and feeding
        /// that role back gives 8.
        /// </summary>
        public override ElementRoles GetRoleByPartPosition(int Pos)
        {
            #region Line longer than 80 characters (StyleCop 108:BlockStart)
            // An int cast to the enum accepts any value, so an out-of-range Pos such as 17 or -1
            // passes this line, reaches the default branch and gives RoleNotDefined.
            SwitcherPro.BusinessLayer.SwiftParts.DesignTPS54260.ElementPositions desPartPos; try { desPartPos = (SwitcherPro.BusinessLayer.SwiftParts.DesignTPS54260.ElementPositions)Pos; } catch (Exception) { return ElementRoles.RoleNotDefined; }
            #endregion

            ElementRoles roleRetVal = ElementRoles.RoleNotDefined;

            switch(desPartPos)
            {
                case ElementPositions.Controller:
                    roleRetVal = ElementRoles.Controller;
                    break;
                case ElementPositions.CapInputBulk:
                    roleRetVal = ElementRoles.CapacitorInBulk;
                    break;
                case ElementPositions.CapInputHighFreq:
                    roleRetVal = ElementRoles.CapacitorInHighFreq;
                    break;
                case ElementPositions.ResUVLOTop:
                    roleRetVal = ElementRoles.ResistorUVLOTopDivider;
                    break;
                case ElementPositions.ResUVLOBottom:
                    roleRetVal = ElementRoles.ResistorUVLOBotDivider;
                    break;
                case ElementPositions.CapBoot:
                    roleRetVal = ElementRoles.CapacitorBoot;
                     break;
                case ElementPositions.CapSlowStart:
                    roleRetVal = ElementRoles.CapacitorSlowStart;
                    break;
                case ElementPositions.DiodeRectifier:
                    roleRetVal = ElementRoles.DiodeRectifier;

                     break;
                case ElementPositions.Inductor:
                    roleRetVal = ElementRoles.Inductor;
                    break;
                case ElementPositions.ResistorTiming:
                    roleRetVal = ElementRoles.ResistorTiming;
                    break;
                case ElementPositions.CapOutputBulk:
                    roleRetVal = ElementRoles.CapacitorOutBulk;
                    break;
                case ElementPositions.CapCompC7:
                    roleRetVal = ElementRoles.CapacitorCompC7;
                     break;
                case ElementPositions.CapCompC6:
                    roleRetVal = ElementRoles.CapacitorCompC6;
                    break;
                case ElementPositions.ResCompR3:
                    roleRetVal = ElementRoles.ResistorCompR3;
                    break;
                case ElementPositions.ResDividerOutputTop:
                    roleRetVal = ElementRoles.ResistorCompTopDivider;
                      break;
                case ElementPositions.ResDividerOutputBottom:
                    roleRetVal = ElementRoles.ResistorCompBotDivider;
                    break;
                case ElementPositions.ResistorPowerGood:
                    roleRetVal = ElementRoles.ResistorPowerGood;
                    break;
                default:
                    roleRetVal = ElementRoles.RoleNotDefined;
                    break;
            }
            return roleRetVal;
        }


        /// <summary>
        /// Only values that name a DefaultRefDes member are converted, using the member name:
        /// Position 0 gives U1, while 17 or -1 gives the literal NoRefDes.
        /// </summary>
        public override string GetDefaultRefDesByPosition(int Position)
        {

            if (Enum.IsDefined(typeof(DefaultRefDes), Position))
            {
                return ((DefaultRefDes)Position).ToString(System.Globalization.CultureInfo.InvariantCulture); //Convert Enum to string.
            }
            return "NoRefDes";

        }

        /// <summary>
        /// Returns the 17 ElementPositions members, ordered by value from Controller (0) to
        /// ResistorPowerGood (16).
        /// </summary>
        public override Array GetElementPositionsEnumerationArray()
        {
            return Enum.GetValues(typeof(ElementPositions));
        }
          /// <summary>
          /// Only the controller slot is read-only; every other value, including numbers outside 0
          /// to 16, yields false.
          /// </summary>
          public override bool GetSocketReadOnlyInfoByPosition(int Pos)
        {

            bool ReadOnly = false;
            DesignTPS54260.ElementPositions partPos = (DesignTPS54260.ElementPositions)Pos;


            switch (partPos)
            {
                case ElementPositions.Controller:
                    ReadOnly = true;
                    break;                
                default:
                    ReadOnly = false;
                    break;
            }
            return ReadOnly;
        }

        /// <summary>
        /// Groups slots by how their socket may be edited. As with GetRoleByPartPosition, the cast
        /// accepts any int, so an undefined Pos lands in the default branch and gets Normal rather
        /// than NotDefined.
        /// </summary>
        public override SocketTypes GetSocketTypeByPosition(int Pos)
        {
            #region Line longer than 80 characters (StyleCop 108:BlockStart)
            SwitcherPro.BusinessLayer.SwiftParts.DesignTPS54260.ElementPositions desPartPos; try { desPartPos = (SwitcherPro.BusinessLayer.SwiftParts.DesignTPS54260.ElementPositions)Pos; } catch (Exception) { return SocketTypes.NotDefined; }
            #endregion

            SocketTypes socketRetVal = SocketTypes.NotDefined;

            switch (desPartPos)
            {

                // Slots whose part can only be relabeled: the UVLO divider resistors, the boot and
                // slow-start capacitors, and the timing and power-good resistors.
                case ElementPositions.ResUVLOTop :
                case ElementPositions.ResUVLOBottom :
                case ElementPositions.CapBoot :
                case ElementPositions.CapSlowStart :
                case ElementPositions.ResistorTiming :
                case ElementPositions.ResistorPowerGood :
                    socketRetVal = SocketTypes.OnlyLabelCanBeChanged;
                    break;
                
                // Only the top output divider resistor gets its own socket type; the bottom one is
                // grouped with the compensation parts below.
                case ElementPositions.ResDividerOutputTop:
                    socketRetVal = SocketTypes.OuputVoltageDivider;
                    break;
                
                case ElementPositions.CapCompC7:
                case ElementPositions.CapCompC6:
                case ElementPositions.ResCompR3:
                case ElementPositions.ResDividerOutputBottom:
                    socketRetVal = SocketTypes.Compensation;
                    break;

                // The controller, input capacitors, rectifier diode, inductor and output bulk
                // capacitor end up here.
                default:
                    socketRetVal = SocketTypes.Normal;
                    break;
            }
            return socketRetVal;
        }
        #endregion //roles and positions

        #region MaximumTemppAllowable

        /// <summary>
        /// Read-only property from which inheriting class may supply value different from master NUM_MAX_ALLOWABLE_CONTROLLER_TEMP
        /// </summary>
        public override int MaxAllowableControllerTemperature
        {
            // Fixed at 150 for this part, replacing the value the base class would supply.
            get { return 150; }
        }
        #endregion MaximumTemppAllowable

    }
}
