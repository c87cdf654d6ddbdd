/*
 * Configures and sizes a buck design whose power stage, snubber and several support parts appear
 * twice, each second copy in its own socket. It sets default inputs, maps element roles to socket
 * positions 0 to 49 and back, computes targets for the timing, current-limit, snubber and inductor
 * parts, and places fixed-value support parts. The members override DesignBuck hooks. They read
 * _DesignSpecToUse and the selected components, and write socket targets in Channels, almost
 * always on channel 0. Second sockets are filled by cloning the first ones in SetExtraComponents,
 * so that step needs the primary parts already chosen. CalculateStress then reports on those
 * clones.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections;
using System.Globalization;
using static System.Math;
using System.Windows.Controls;
using SwitcherPro.BusinessLayer.Design;
using SwitcherPro.BusinessLayer.Enumerations;
using SwitcherPro.BusinessLayer.Mathematics;
using SwitcherPro.BusinessLayer.AnalogCalculations.GateVoltage;
using SwitcherPro.BusinessLayer.PartSpecification.CapacitorSpec;
using SwitcherPro2008.DataSets.Core;

namespace SwitcherPro.BusinessLayer.TPS40KParts
{
    /// <summary>
    /// ElementPositions and DefaultRefDes use the same numbers, 0 to 49, so a socket's position
    /// number also selects its default reference designator.
    /// </summary>
    public class DesignTPS40140MultiPhase : DesignBuck
    {
        /// <summary>
        /// The order of the steps matters. The schematic ID must be set before the schematic XAML
        /// is loaded. SetDefaultInputs creates the _DesignSpecDefaults object that SetChannel then
        /// fills with the default channel 0.
        /// </summary>
        public DesignTPS40140MultiPhase()
        {
            //Initialize gate voltage calculation object
            GateVoltageBehaviorHighSide = new GateVoltageTPS40140();
            // The high side and the low side each get their own instance of the same gate-voltage
            // calculator type.
            GateVoltageBehaviorLowSide = new GateVoltageTPS40140();

            //Initialize the output bulk capacitor spec
            PartSpecificationCapacitorOutputBulk = new PartSpecificationOutputCapacitorCurrentModeSWIFT();

            //Get the schematic ID for this design and set it to member variable
            SwitcherPro2008.DataSets.DesignDataSetTableAdapters.SchematicsTableAdapter da = new SwitcherPro2008.DataSets.DesignDataSetTableAdapters.SchematicsTableAdapter();
            // This starts at 0 and is overwritten through the ref parameter by the schematic
            // lookup below.
            int? SchematicId = 0;
            // The adapter looks the schematic up by a fixed base part reference string.
            da.GetDataByBasePartReference("TPS40140MultiPhase", ref SchematicId);
            // Nullable.Value throws InvalidOperationException if the lookup leaves the ID null, so
            // construction stops there instead of going on without a schematic.
            _SchematicID = SchematicId.Value;

            //load the schematic XAML file from the database.
            //Note this method should be called only after the member variable _SchematicID has been set.
            LoadSchematicXamlFile();

            //Set Defaults for our new Design.
            SetDefaultInputs();

            //now call a method to initialize a default input channel.
            DesignInputChannel IC = SetDesignInputForChannel();

            // Index 0 is the only channel, because the defaults declare one channel. Most
            // calculations below read channel 0 directly.
            _DesignSpecDefaults.SetChannel(0, IC);

            _KagrSpec = 0.1;

            //Use a more lenient spec for gate charge to allow them to find FETs
            _GateChargeLowerFETSpec = 50 * Pow(10, -9);
            // 50 * 10^-9 is 50 nC for each FET. Pow works in double, so no integer truncation
            // occurs.
            _GateChargeUpperFETSpec = 50 * Pow(10, -9);
        }

        #region Setup Design defaults

        /// <summary>
        /// These thirteen numbers are positional, and their meaning comes from the order of the
        /// DesignInputChannel constructor parameters. Inserting or removing one value shifts every
        /// value after it.
        /// </summary>
        private DesignInputChannel SetDesignInputForChannel()
        {
            return new DesignInputChannel(
                1.8,
                10,
                12,
                20,
                0.001,
                10,
                0.01,
                0.03,
                10,
                4,
                10,
                60,
                0);
        }

        /// <summary>
        /// The 300000 switching frequency is in hertz. CalculateResistorSpecForTimingResistor
        /// divides the frequency by 1000 to get the kHz figure its formula expects.
        /// </summary>
        private void SetDefaultInputs()
        {
            _DesignSpecDefaults = new DesignInput(
                1,                                      //Number of Channels
                DesignPriorities.Efficiency,            //Priority to use
                ElementTypes.CapCeramic,                //Output capacitor technology
                false,              //DeviceTypesOnly
                true,                                   //HeatSinkAllowed
                true,                                   //Must pass Transient Response
                false,                                  // Consider tantalum capacitors as ceramic
                0.008,                                  //RipplePercent
                false,
                25,                 //Ambient Temperature
                300000,                //Switching Frequency
                ControllerApplicationTypes.Simple,
                2,                                      //Voltage Margin
                2);                                    //Frequency Jump
        }
        #endregion

        #region implementation of abstract methods from DesignPOL

        /// <summary>
        /// Maps each role this design uses to its ElementPositions number, for example Inductor2 to
        /// 15. ChannelNum is not read, so every channel gets the same positions. Any role not
        /// listed returns -1, which callers such as CalculateStress treat as meaning the socket is
        /// absent.
        /// </summary>
        public override int GetPartPositionByRole(int ChannelNum, ElementRoles Role)
        {
            // -1 marks an unmapped role. The default branch sets the same value.
            int retValue = -1;
            ElementRoles TmpRole = Role;

            switch (TmpRole)
            {
                case ElementRoles.Controller:
                    retValue = (int)ElementPositions.Controller;
                    break;
                case ElementRoles.ResistorCompR3:
                    retValue = (int)ElementPositions.ResistorCompR3;
                    break;
                case ElementRoles.ResistorCompTopDivider:
                    retValue = (int)ElementPositions.ResistorCompTopDivider;
                    break;
                case ElementRoles.ResistorCompR5:
                    retValue = (int)ElementPositions.ResistorCompR5;
                    break;
                case ElementRoles.ResistorCurrentLimit:
                    retValue = (int)ElementPositions.ResistorCurrentLimit;
                    break;
                case ElementRoles.ResistorCurrentLimitBot2:
                    retValue = (int)ElementPositions.ResistorCurrentLimitBot2;
                    break;
                case ElementRoles.ResistorPhaseSelect:
                    retValue = (int)ElementPositions.ResistorPhaseSelect;
                    break;
                case ElementRoles.ResistorCompBotDivider:
                    retValue = (int)ElementPositions.ResistorCompBotDivider;
                    break;
                case ElementRoles.ResistorDIFFO:
                    retValue = (int)ElementPositions.ResistorDIFFO;
                    break;
                case ElementRoles.ResistorTiming:
                    retValue = (int)ElementPositions.ResistorTiming;
                    break;
                case ElementRoles.ResistorPowerGood:
                    // The qualified enum name refers to the same nested ElementPositions as the
                    // unqualified cases.
                    retValue = (int)DesignTPS40140MultiPhase.ElementPositions.ResistorPowerGood;
                    break;
                case ElementRoles.ResistorUVLOBotDivider:
                    retValue = (int)ElementPositions.ResistorUVLOBotDivider;
                    break;
                case ElementRoles.ResistorUVLOTopDivider:
                    retValue = (int)ElementPositions.ResistorUVLOTopDivider;
                    break;
                case ElementRoles.ResistorPowerGood2:
                    retValue = (int)ElementPositions.ResistorPowerGood2;
                    break;
                case ElementRoles.Inductor:
                    retValue = (int)ElementPositions.Inductor;
                    break;
                case ElementRoles.Inductor2:
                    retValue = (int)ElementPositions.Inductor2;
                    break;
                case ElementRoles.MosFETHighSide:
                    retValue = (int)ElementPositions.MosFETHighSide;
                    break;
                case ElementRoles.MosFETLowSide:
                    retValue = (int)ElementPositions.MosFETLowSide;
                    break;
                case ElementRoles.MosfetLowSide2:
                    retValue = (int)ElementPositions.MosfetLowSide2;
                    break;
                case ElementRoles.MosfetHighSide2:
                    retValue = (int)ElementPositions.MosfetHighSide2;
                    break;
                case ElementRoles.CapacitorCompC6:
                    retValue = (int)ElementPositions.CapacitorCompC6;
                    break;
                case ElementRoles.CapacitorCompC7:
                    retValue = (int)ElementPositions.CapacitorCompC7;
                    break;
                case ElementRoles.CapacitorCompC8:
                    retValue = (int)DesignTPS40140MultiPhase.ElementPositions.CapacitorCompC8;
                    break;
                case ElementRoles.CapacitorByPass:
                    retValue = (int)ElementPositions.CapacitorByPass;
                    break;
                case ElementRoles.CapacitorCurrentSense2:
                    retValue = (int)ElementPositions.CapacitorCurrentSense2;
                    break;
                case ElementRoles.CapacitorVdd:
                    retValue = (int)ElementPositions.CapacitorVdd;
                    break;
                case ElementRoles.CapacitorSlowStart:
                    retValue = (int)ElementPositions.CapacitorSlowStart;
                    break;
                case ElementRoles.CapacitorCurrentSense:
                    retValue = (int)ElementPositions.CapacitorCurrentSense;
                    break;
                case ElementRoles.CapacitorVShare:
                    retValue = (int)ElementPositions.CapacitorVShare;
                    break;
                case ElementRoles.CapacitorOutBulk:
                    retValue = (int)ElementPositions.CapacitorOutBulk;
                    break;
                case ElementRoles.CapacitorOutHighFreq:
                    retValue = (int)ElementPositions.CapacitorOutHighFreq;
                    break;
                case ElementRoles.ResistorSnubber:
                    retValue = (int)ElementPositions.ResistorSnubber;
                    break;
                case ElementRoles.ResistorSnubber2:
                    retValue = (int)ElementPositions.ResistorSnubber2;
                    break;
                case ElementRoles.CapacitorSnubber:
                    retValue = (int)ElementPositions.CapacitorSnubber;
                    break;
                case ElementRoles.CapacitorSnubber2:
                    retValue = (int)ElementPositions.CapacitorSnubber2;
                    break;
                case ElementRoles.CapacitorInHighFreq:
                    retValue = (int)ElementPositions.CapacitorInHighFreq;
                    break;
                case ElementRoles.CapacitorInHighFreq2:
                    retValue = (int)ElementPositions.CapacitorInHighFreq2;
                    break;
                case ElementRoles.ResistorOutputSenseBottom:
                    retValue = (int)ElementPositions.ResistorOutputSenseBottom;
                    break;
                case ElementRoles.ResistorOutputSenseTop:
                    retValue = (int)ElementPositions.ResistorOutputSenseTop;
                    break;
                case ElementRoles.ResistorBoot:
                    retValue = (int)ElementPositions.ResistorBoot;
                    break;
                case ElementRoles.ResistorBoot2:
                    retValue = (int)ElementPositions.ResistorBoot2;
                    break;
                case ElementRoles.CapacitorOptional1:
                    retValue = (int)ElementPositions.CapacitorOptional1;
                    break;
                case ElementRoles.CapacitorOptional2:
                    retValue = (int)ElementPositions.CapacitorOptional2;
                    break;
                case ElementRoles.CapacitorOptional3:
                    retValue = (int)ElementPositions.CapacitorOptional3;
                    break;
                case ElementRoles.CapacitorOptional4:
                    retValue = (int)ElementPositions.CapacitorOptional4;
                    break;
                case ElementRoles.CapacitorOptional5:
                    retValue = (int)ElementPositions.CapacitorOptional5;
                    break;
                case ElementRoles.ResistorByPass:
                    retValue = (int)ElementPositions.ResistorByPass;
                    break;
                case ElementRoles.ResistorCurrentSense:
                    retValue = (int)ElementPositions.ResistorCurrentSense;
                    break;
                case ElementRoles.DiodeExtra1:
                    retValue = (int)ElementPositions.DiodeExtra1;
                    break;
                case ElementRoles.DiodeExtra2:
                    retValue = (int)ElementPositions.DiodeExtra2;
                    break;
                // This covers roles that have no socket here, RoleNotDefined included.
                default:
                    retValue = -1;
                    break;
            }

            return retValue;
        }

        /// <summary>
        /// This is the inverse of GetPartPositionByRole for positions 0 to 49. Casting an int to an
        /// enum keeps any number, so a position outside that range passes the cast and reaches the
        /// default branch, which yields RoleNotDefined.
        /// </summary>
        public override ElementRoles GetRoleByPartPosition(int Pos)
        {
            ElementPositions e; //Used only to cast args passed as Integer        
   
         
            ElementRoles retValue = ElementRoles.RoleNotDefined;

            try
            {
                e = (ElementPositions)Pos;           
               
            }
            catch (Exception)
            {
                return ElementRoles.RoleNotDefined;      
                
            }
			
            retValue = ElementRoles.RoleNotDefined;
            // For example, Pos 36 gives CapacitorInHighFreq2 and Pos 49 gives
            // ResistorCurrentSense.
            ElementPositions TmpRole = (ElementPositions)Pos;
            switch (TmpRole)
            {
                case ElementPositions.Controller:
                    retValue = ElementRoles.Controller;
                    break;
                case ElementPositions.ResistorCompR3:
                    retValue = ElementRoles.ResistorCompR3;
                    break;
                case ElementPositions.ResistorCompTopDivider:
                    retValue = ElementRoles.ResistorCompTopDivider;
                    break;
                case ElementPositions.ResistorCompR5:
                    retValue = ElementRoles.ResistorCompR5;
                    break;
                case ElementPositions.ResistorCurrentLimit:
                    retValue = ElementRoles.ResistorCurrentLimit;
                    break;
                case ElementPositions.ResistorCurrentLimitBot2:
                    retValue = ElementRoles.ResistorCurrentLimitBot2;
                    break;
                case ElementPositions.ResistorPhaseSelect:
                    retValue = ElementRoles.ResistorPhaseSelect;
                    break;
                case ElementPositions.ResistorCompBotDivider:
                    retValue = ElementRoles.ResistorCompBotDivider;
                    break;
                case ElementPositions.ResistorDIFFO:
                    retValue = ElementRoles.ResistorDIFFO;
                    break;
                case ElementPositions.ResistorTiming:
                    retValue = ElementRoles.ResistorTiming;
                    break;
                case ElementPositions.ResistorPowerGood:
                    retValue = ElementRoles.ResistorPowerGood;
                    break;
                case ElementPositions.ResistorUVLOBotDivider:
                    retValue = ElementRoles.ResistorUVLOBotDivider;
                    break;
                case ElementPositions.ResistorUVLOTopDivider:
                    retValue = ElementRoles.ResistorUVLOTopDivider;
                    break;
                case ElementPositions.ResistorPowerGood2:
                    retValue = ElementRoles.ResistorPowerGood2;
                    break;
                case ElementPositions.Inductor:
                    retValue = ElementRoles.Inductor;
                    break;
                case ElementPositions.Inductor2:
                    retValue = ElementRoles.Inductor2;
                    break;

                case ElementPositions.MosFETHighSide:
                    retValue = ElementRoles.MosFETHighSide;
                    break;
                case ElementPositions.MosFETLowSide:
                    retValue = ElementRoles.MosFETLowSide;
                    break;
                case ElementPositions.MosfetLowSide2:
                    retValue = ElementRoles.MosfetLowSide2;
                    break;
                case ElementPositions.MosfetHighSide2:
                    retValue = ElementRoles.MosfetHighSide2;
                    break;
                case ElementPositions.CapacitorCompC6:
                    retValue = ElementRoles.CapacitorCompC6;
                    break;
                case ElementPositions.CapacitorCompC7:
                    retValue = ElementRoles.CapacitorCompC7;
                    break;
                case ElementPositions.CapacitorCompC8:
                    retValue = ElementRoles.CapacitorCompC8;
                    break;
                case ElementPositions.CapacitorByPass:
                    retValue = ElementRoles.CapacitorByPass;
                    break;
                case ElementPositions.CapacitorCurrentSense2:
                    retValue = ElementRoles.CapacitorCurrentSense2;
                    break;
                case ElementPositions.CapacitorVdd:
                    retValue = ElementRoles.CapacitorVdd;
                    break;
                case ElementPositions.CapacitorSlowStart:
                    retValue = ElementRoles.CapacitorSlowStart;
                    break;
                case ElementPositions.CapacitorCurrentSense:
                    retValue = ElementRoles.CapacitorCurrentSense;
                    break;
                case ElementPositions.CapacitorVShare:
                    retValue = ElementRoles.CapacitorVShare;
                    break;
                case ElementPositions.CapacitorOutBulk:
                    retValue = ElementRoles.CapacitorOutBulk;
                    break;
                case ElementPositions.CapacitorOutHighFreq:
                    retValue = ElementRoles.CapacitorOutHighFreq;
                    break;
                case ElementPositions.ResistorSnubber:
                    retValue = ElementRoles.ResistorSnubber;
                    break;
                case ElementPositions.ResistorSnubber2:
                    retValue = ElementRoles.ResistorSnubber2;
                    break;
                case ElementPositions.CapacitorSnubber:
                    retValue = ElementRoles.CapacitorSnubber;
                    break;
                case ElementPositions.CapacitorSnubber2:
                    retValue = ElementRoles.CapacitorSnubber2;
                    break;
                case ElementPositions.CapacitorInHighFreq:
                    retValue = ElementRoles.CapacitorInHighFreq;
                    break;
                case ElementPositions.CapacitorInHighFreq2:
                    retValue = ElementRoles.CapacitorInHighFreq2;
                    break;
                case ElementPositions.ResistorOutputSenseBottom:
                    retValue = ElementRoles.ResistorOutputSenseBottom;
                    break;
                case ElementPositions.ResistorOutputSenseTop:
                    retValue = ElementRoles.ResistorOutputSenseTop;
                    break;
                case ElementPositions.ResistorCurrentSense:
                    retValue = ElementRoles.ResistorCurrentSense;
                    break;
                case ElementPositions.ResistorBoot:
                    retValue = ElementRoles.ResistorBoot;
                    break;
                case ElementPositions.ResistorBoot2:
                    retValue = ElementRoles.ResistorBoot2;
                    break;
                case ElementPositions.CapacitorOptional1:
                    retValue = ElementRoles.CapacitorOptional1;
                    break;
                case ElementPositions.CapacitorOptional2:
                    retValue = ElementRoles.CapacitorOptional2;
                    break;
                case ElementPositions.CapacitorOptional3:
                    retValue = ElementRoles.CapacitorOptional3;
                    break;
                case ElementPositions.CapacitorOptional4:
                    retValue = ElementRoles.CapacitorOptional4;
                    break;
                case ElementPositions.CapacitorOptional5:
                    retValue = ElementRoles.CapacitorOptional5;
                    break;
                case ElementPositions.ResistorByPass:
                    retValue = ElementRoles.ResistorByPass;
                    break;
                case ElementPositions.DiodeExtra1:
                    retValue = ElementRoles.DiodeExtra1;
                    break;
                case ElementPositions.DiodeExtra2:
                    retValue = ElementRoles.DiodeExtra2;
                    break;

                // Any number outside 0 to 49 ends here.
                default:
                    retValue = ElementRoles.RoleNotDefined;
                    break;
            }

            return retValue;
        }
		
        /// <summary>
        /// Because DefaultRefDes shares its numbers with ElementPositions, a position converts
        /// directly to its designator name. Position 15 (Inductor2) gives "L2" and position 49
        /// (ResistorCurrentSense) gives "Rsns". Enum.IsDefined checks the boxed int against the
        /// defined values, so -1 or 50 returns "NoRefDes".
        /// </summary>
        public override string GetDefaultRefDesByPosition(int Position)
        {
            // Make sure the Position passed is a valid enumerated value for DefaultRefDes
            // If valid then return a string representation, else return "NoRefDes"
                if (Enum.IsDefined(typeof(DefaultRefDes), Position))
                {
                    // ToString on a defined enum value returns its member name, and that name is
                    // the designator text.
                    return ((DesignTPS40140MultiPhase.DefaultRefDes)Position).ToString(); //Returns enums as a string            
                  
                }
                else
                {
                    return "NoRefDes";
                }        
        }

        /// <summary>
        /// Enum.GetValues returns all 50 positions sorted by numeric value, 0 through 49.
        /// </summary>
        public override Array GetElementPositionsEnumerationArray()
        {
            return Enum.GetValues(typeof(ElementPositions));
        }

        public override bool GetSocketReadOnlyInfoByPosition(int Pos)
        {
            // Only position 0 returns true. Any other number returns false, including numbers
            // outside the enumeration.
            bool bValue = false; // note: if the socket in question is not in the following list then this method 
            // returns false - which means that the socket is all ok to use for the relevant topology -

            ElementPositions ep = (ElementPositions)Pos;
            if (ep == ElementPositions.Controller)
            {
                bValue = true; // Controller always not available				
            }
            else
            {
                // all the other sockets are generally available 
                bValue = false;
            }

            return bValue;
        }

        /// <summary>
        /// Names the second socket that can take a clone of a primary part. Only the high-side FET,
        /// the low-side FET, the high-frequency input capacitor and the inductor have one here. Any
        /// other position returns null rather than an empty list, so callers must check for null.
        /// SetExtraComponents copies more pairs than this method lists.
        /// </summary>
        public override IList<int> GetAvailableCloneSocketsByPosition(int position)
        {
            IList<int> AvailableCloneSocketPositions = new List<int>();
            switch (position)
            {
                case (int)ElementPositions.MosFETHighSide:
                    AvailableCloneSocketPositions.Add((int)ElementPositions.MosfetHighSide2);
                   break;
                case (int)ElementPositions.MosFETLowSide:
                    AvailableCloneSocketPositions.Add((int)ElementPositions.MosfetLowSide2);
                    break;
                case (int)ElementPositions.CapacitorInHighFreq:
                    AvailableCloneSocketPositions.Add((int)ElementPositions.CapacitorInHighFreq2);
                    break;
                case (int)ElementPositions.Inductor:
                    AvailableCloneSocketPositions.Add((int)ElementPositions.Inductor2);
                    break;
                default:
                    // Null, not an empty list, signals that the position has no clone target.
                    AvailableCloneSocketPositions = null;
                    break;

            }

            return AvailableCloneSocketPositions;


          }

        #endregion
		
		/// <summary>
		/// Sorts sockets into editing classes. The six compensation parts are Compensation. The
		/// snubber resistor, the snubber capacitor and the bottom divider each get their own type.
		/// Every other listed position is label-only. Controller, Inductor, both primary FETs, both
		/// output capacitors, the input high-frequency capacitor and ResistorCurrentSense fall to
		/// Normal. Any number outside 0 to 49 also falls to Normal, because the cast keeps it.
		/// </summary>
		public override SocketTypes GetSocketTypeByPosition(int Pos)
        {
            ElementPositions ep; //Used only to cast args passed as Integer        
   
           
            SocketTypes retVal = SocketTypes.NotDefined;
            
            try
            {
                ep = (ElementPositions)Pos;
                        
            }
            catch (Exception)
            {
                return SocketTypes.NotDefined;
                
            }
            
            retVal = SocketTypes.NotDefined;
                    
            // The switch uses the cast value, so the try block above never changes which branch
            // runs.
            switch (ep)
            {                
                  case (ElementPositions.ResistorCurrentLimit):
                  case (ElementPositions.ResistorCurrentLimitBot2):
                  case (ElementPositions.ResistorPhaseSelect):
                  case (ElementPositions.ResistorDIFFO):
                  case (ElementPositions.ResistorTiming):
                  case (ElementPositions.ResistorPowerGood):
                  case (ElementPositions.ResistorUVLOBotDivider):
                  case (ElementPositions.ResistorUVLOTopDivider):
                  case (ElementPositions.ResistorPowerGood2):
                  case (ElementPositions.Inductor2):
                  case (ElementPositions.MosfetLowSide2):
                  case (ElementPositions.MosfetHighSide2):
                  case (ElementPositions.CapacitorByPass):
                  case (ElementPositions.CapacitorCurrentSense2):
                  case (ElementPositions.CapacitorVdd):
                  case (ElementPositions.CapacitorSlowStart):
                  case (ElementPositions.CapacitorCurrentSense):
                  case (ElementPositions.CapacitorVShare):
                  case (ElementPositions.ResistorSnubber2):
                  case (ElementPositions.CapacitorSnubber2):
                  case (ElementPositions.CapacitorInHighFreq2):
                  case (ElementPositions.ResistorOutputSenseTop):
                  case (ElementPositions.ResistorOutputSenseBottom):
                  case (ElementPositions.ResistorBoot):
                  case (ElementPositions.ResistorBoot2):
                  case (ElementPositions.CapacitorOptional1):
                  case (ElementPositions.CapacitorOptional2):
                  case (ElementPositions.CapacitorOptional3):
                  case (ElementPositions.CapacitorOptional4):
                  case (ElementPositions.CapacitorOptional5):
                  case (ElementPositions.ResistorByPass):
                  case (ElementPositions.DiodeExtra1):
                  case (ElementPositions.DiodeExtra2):
                    // Each position in this group gets its part in one of three ways: fixed values
                    // in Decouple, a clone in SetExtraComponents, or the timing and current-limit
                    // formulas.
                    retVal = SocketTypes.OnlyLabelCanBeChanged;
                    break;

                  case (ElementPositions.ResistorCompR3):
                  case (ElementPositions.ResistorCompTopDivider):
                  case (ElementPositions.ResistorCompR5):
                  case (ElementPositions.CapacitorCompC6):
                  case (ElementPositions.CapacitorCompC7):
                  case (ElementPositions.CapacitorCompC8):
                    // These six positions carry the compensation network.
                    retVal = SocketTypes.Compensation;      
                    break;
                
                  case (ElementPositions.ResistorSnubber):
                    retVal = SocketTypes.SnubberResistor;
                    break;

                  case (ElementPositions.CapacitorSnubber):
                    retVal = SocketTypes.SnubberCapacitor;
                    break;

                  case (ElementPositions.ResistorCompBotDivider):
                    // Only the bottom divider resistor gets the divider type. The top divider is
                    // classed as Compensation above.
                    retVal = SocketTypes.OuputVoltageDivider;
                    break;

                  default:
                    // Out-of-range numbers also land here, not on NotDefined.
                    retVal = SocketTypes.Normal;
                    break; 
            }
             return retVal;
        }
        #region implementation of methods to support Design Spec Calculation Process
        /// <summary>
        /// Sizes the timing resistor from the switching frequency in kHz as 1.33 * (39200 *
        /// f^-1.041 - 7), then snaps it to the closest standard value. At the default 300 kHz:
        /// 300^-1.041 ≈ 0.00264, 39200 * 0.00264 ≈ 103.5, minus 7 gives 96.5, times 1.33 ≈ 128.3 kΩ
        /// before snapping. Channel 0 is always read, whatever ChannelNum is.
        /// </summary>
        protected override OperationResult CalculateResistorSpecForTimingResistor(int ChannelNum)
        {
            Socket RTSocket;
            // Channel 0's timing socket is used even when another ChannelNum is passed.
            RTSocket = Channels.getSocket(0, ElementRoles.ResistorTiming);
            RTSocket.Target.IsNeeded = true;
            // The timing resistor's wattage target is a sixteenth watt.
            RTSocket.Target.WattageMax = Resistor.SixteenthWatt;
            // Dividing by 1000 turns the hertz setting into kHz for the fit, and the leading 1000
            // scales the kΩ result into ohms. At 300 kHz this stores about 128,300 Ω before
            // snapping.
            RTSocket.Target.ValueMax = 1000.0 * 1.33 * (39200 * Pow(_DesignSpecToUse.FrequencySwitching / 1000, -1.041) - 7);
            // FindClosest may snap up or down, so the stored value can sit a little either side of
            // the formula result.
            RTSocket.Target.ValueMax = DesignCalculations.FindStandardValueResistor(RTSocket.Target.ValueMax, StandardValueOptions.FindClosest);

            return new OperationResult(true, "Timing Resistor is selected.");

        }
        /// <summary>
        /// Sizes two current-limit resistors from the selected inductor's DCR and inductance,
        /// channel 0's VinMax and Vout, and the switching frequency, so the inductor must already
        /// be chosen. Each target is capped at 1 MΩ, snapped to the closest standard value and
        /// written to a channel 0 socket with a sixteenth-watt rating.
        /// </summary>
        protected override OperationResult CalculateResistorSpecForCurrentLimitResistor(int ChannelNum)
        {
            double InductorDCR;
            double InductorValue;
            double Vin;
            double Vout;

            double NumberOfStepsInLoad;
            double T1;
            double T2;
            double CTemp;
            double RTemp;
            double BW = 30;  //ms


            double SwitchPeriod = 1.8;

            //Figure out the current limit threshold and store into the Socket for the Current Limit resistors
            InductorDCR = ((Inductor)Channels.getSocketComponent(ChannelNum, ElementRoles.Inductor)).DCR;
            // The inductor is read from ChannelNum, while Vin, Vout and both resistor sockets come
            // from channel 0. The two sources refer to the same channel only when ChannelNum is 0.
            InductorValue = ((Inductor)Channels.getSocketComponent(ChannelNum, ElementRoles.Inductor)).Value;

            Vin = _DesignSpecToUse.GetChannel(0).VinMax;
            Vout = _DesignSpecToUse.GetChannel(0).Vout;

            NumberOfStepsInLoad = 8; //number of transient steps
            T1 = 13; //us cycle off time
            T2 = 0.5;
            // NumberOfStepsInLoad is a double, so 1/(2*8) gives 0.0625, not integer 0. Example
            // with VinMax 12 V, Vout 1.8 V, L 1 µH, DCR 2 mΩ and 300 kHz: the ripple term is
            // (10.2/2e-6)*(1.8/3.6e6) = 2.55. Adding BW gives 32.55, and multiplying by DCR*T1 =
            // 0.026 gives 0.846. The first term is (0.0625+0.15)*0.5 = 0.106, so CTemp is about
            // 0.953.
            CTemp = (1 / (2 * NumberOfStepsInLoad) + SwitchPeriod / Vin) * T2 + InductorDCR * T1 * (((Vin - Vout) / (2 * InductorValue)) * (Vout / (Vin * _DesignSpecToUse.FrequencySwitching)) + BW);
            // With VinMax 12 V this is (1 - 0.5/12) * 0.00002, about 1.917e-5. A VinMax of exactly
            // 0.5 makes it 0.
            RTemp = (1 - T2 / Vin) * 0.00002;

            //Select the R for Current Limit Set from Vcesns threshold calculations
            Socket SocketR14 = Channels.getSocket(0, ElementRoles.ResistorCurrentLimitBot2);
            SocketR14.Target.IsNeeded = true;
            // Both current-limit sockets are marked needed with the same sixteenth-watt trial
            // rating.
            SocketR14.Target.WattageMax = Resistor.SixteenthWatt; // setting _test_ wattage for trying to select a component, would then be refined if there is one

            //calculate the targeted value
            double TargetR14 = CTemp / RTemp;

            // In the example, 0.953 / 1.917e-5 is about 49.7 kΩ, under the ceiling, so it goes on
            // to snapping unchanged. A VinMax of 0.5 makes RTemp 0 and the quotient infinite, and
            // this cap turns that into 1 MΩ.
            if (TargetR14 > 1000000)
            {
                TargetR14 = 1000000;
            }

            TargetR14 = DesignCalculations.FindStandardValueResistor(TargetR14, StandardValueOptions.FindClosest);
            // The snapped value is stored as ValueMax, the target used when a part is selected for
            // this socket.
            SocketR14.Target.ValueMax = TargetR14;

            //select R for R15
            Socket SocketR15 = Channels.getSocket(0, ElementRoles.ResistorCurrentLimit);
            SocketR15.Target.IsNeeded = true;
            SocketR15.Target.WattageMax = Resistor.SixteenthWatt; // setting _test_ wattage for trying to select a component, would then be refined if there is one

            // This expression is not a ratio like TargetR14. Only the DCR term is divided by T2
            // and multiplied by Vin/0.00002, and the (0.0625 + 1.8/Vin)*0.5 term is added
            // unscaled. With the same example, 0.026*(32.55/0.5) = 1.693, times 12/2e-5 = 600,000,
            // gives about 1.016e6, plus 0.106.
            double TargetR15 = (1 / (2 * NumberOfStepsInLoad) + SwitchPeriod / Vin) * T2 + InductorDCR * T1 * ((((Vin - Vout) / (2 * InductorValue)) * (Vout / (Vin * _DesignSpecToUse.FrequencySwitching)) + BW) / T2) * (Vin / 0.00002);

            // In that example the result is over 1,000,000, so it is clamped to 1 MΩ before
            // snapping.
            if (TargetR15 > 1000000)
            {
                TargetR15 = 1000000;
            }

            TargetR15 = DesignCalculations.FindStandardValueResistor(TargetR15, StandardValueOptions.FindClosest);
            SocketR15.Target.ValueMax = TargetR15;

            // success
            return new OperationResult(true, "Current Limit Resistor Spec Calculated.");

        }

        /// <summary>
        /// Runs the base selection first and discards its result. It then selects a part for the
        /// ResistorCurrentLimitBot2 target set above, and callers see only that second result.
        /// </summary>
        protected override OperationResult SelectResistorForCurrentLimitResistor(int ChannelNum)
        {
            base.SelectResistorForCurrentLimitResistor(ChannelNum);
            return SelectResistorGenericForRole(ChannelNum, ElementRoles.ResistorCurrentLimitBot2);
        }

        /// <summary>
        /// Places fixed-value virtual parts for the support roles. Each call passes a value, then a
        /// rating, then a tolerance. The rating slot holds 16 or 6.3 for capacitors and 0.065 or
        /// Resistor.SixteenthWatt for resistors. The overall result is created as successful, and
        /// each helper's user message is appended to it in call order. Several parts placed here
        /// are later cloned into their second sockets by SetExtraComponents.
        /// </summary>
        protected override OperationResult Decouple(int ChannelNum)
        {
            OperationResult retValue = new OperationResult(true, "\nDecouple Routine Started.");
            OperationResult TempResult;
            //values as per design spreadsheet Version Number - 6.01, Date - 08/03/2010.

            TempResult = SelectVirtualCapacitorForRole(ChannelNum, ElementRoles.CapacitorVShare, 1 * Pow(10, -6), 16, ToleranceSpecifications.TenPercent);
            retValue.AddToUserMessage(TempResult.UserMessage);

            // 10 kΩ at one percent. SetExtraComponents later clones this part into
            // ResistorPowerGood2.
            TempResult = SelectVirtualResistorForRole(ChannelNum, ElementRoles.ResistorPowerGood, 10 * Pow(10, 3), 0.065, ToleranceSpecifications.OnePercent);
            retValue.AddToUserMessage(TempResult.UserMessage);

            // The UVLO bottom and top resistors both get 10 kΩ, so the divider they form splits in
            // half.
            TempResult = SelectVirtualResistorForRole(ChannelNum, ElementRoles.ResistorUVLOBotDivider, 10 * Pow(10, 3), 0.065, ToleranceSpecifications.OnePercent);
            retValue.AddToUserMessage(TempResult.UserMessage);

            TempResult = SelectVirtualResistorForRole(ChannelNum, ElementRoles.ResistorUVLOTopDivider, 10 * Pow(10, 3), 0.065, ToleranceSpecifications.OnePercent);
            retValue.AddToUserMessage(TempResult.UserMessage);

            TempResult = SelectVirtualCapacitorForRole(ChannelNum, ElementRoles.CapacitorByPass, 1 * Pow(10, -6), 16, ToleranceSpecifications.TenPercent);
            retValue.AddToUserMessage(TempResult.UserMessage);

            // 0.1 µF. This part is later cloned into CapacitorCurrentSense2.
            TempResult = SelectVirtualCapacitorForRole(ChannelNum, ElementRoles.CapacitorCurrentSense, 0.1 * Pow(10, -6), 16, ToleranceSpecifications.TenPercent);
            retValue.AddToUserMessage(TempResult.UserMessage);

            // 39.2 * 10^3 is 39.2 kΩ at one percent.
            TempResult = SelectVirtualResistorForRole(ChannelNum, ElementRoles.ResistorPhaseSelect,
                    39.2 * Pow(10, 3), 0.065, ToleranceSpecifications.OnePercent);
            retValue.AddToUserMessage(TempResult.UserMessage);

            TempResult = SelectVirtualCapacitorForRole(ChannelNum, ElementRoles.CapacitorVdd, 1 * Pow(10, -6), 16, ToleranceSpecifications.TenPercent);
            retValue.AddToUserMessage(TempResult.UserMessage);

            // 20 Ω at ten percent tolerance with the sixteenth-watt constant, unlike the one
            // percent resistors around it.
            TempResult = SelectVirtualResistorForRole(ChannelNum, ElementRoles.ResistorDIFFO, 20, Resistor.SixteenthWatt, ToleranceSpecifications.TenPercent);
            retValue.AddToUserMessage(TempResult.UserMessage);

            // 22 * 10^-9 is 22 nF. It is the only capacitor here with one percent tolerance.
            TempResult = SelectVirtualCapacitorForRole(ChannelNum, ElementRoles.CapacitorSlowStart, 22 * Pow(10, -9), 16, ToleranceSpecifications.OnePercent);
            retValue.AddToUserMessage(TempResult.UserMessage);

            // The value comes from UpdateElement, which reads channel 0's inductor, so an inductor
            // must already be placed. SetExtraComponents copies this part into the bottom
            // output-sense socket, so both sockets end up with the same value.
            TempResult = SelectVirtualResistorForRole(ChannelNum, ElementRoles.ResistorOutputSenseTop, UpdateElement(), 0.065, ToleranceSpecifications.OnePercent);
            retValue.AddToUserMessage(TempResult.UserMessage);

            // Both boot resistors get 10 Ω at one percent.
            TempResult = SelectVirtualResistorForRole(ChannelNum, ElementRoles.ResistorBoot2, 10, 0.065, ToleranceSpecifications.OnePercent);
            retValue.AddToUserMessage(TempResult.UserMessage);

            TempResult = SelectVirtualResistorForRole(ChannelNum, ElementRoles.ResistorBoot, 10, 0.065, ToleranceSpecifications.OnePercent);
            retValue.AddToUserMessage(TempResult.UserMessage);

            // 4.7 Ω at one percent.
            TempResult = SelectVirtualResistorForRole(ChannelNum, ElementRoles.ResistorByPass, 4.7, 0.065, ToleranceSpecifications.OnePercent);
            retValue.AddToUserMessage(TempResult.UserMessage);

            TempResult = SelectVirtualCapacitorForRole(ChannelNum, ElementRoles.CapacitorOptional2, 0.1 * Pow(10, -6), 16, ToleranceSpecifications.TenPercent);
            retValue.AddToUserMessage(TempResult.UserMessage);

            TempResult = SelectVirtualCapacitorForRole(ChannelNum, ElementRoles.CapacitorOptional1, 0.1 * Pow(10, -6), 16, ToleranceSpecifications.TenPercent);
            retValue.AddToUserMessage(TempResult.UserMessage);

            TempResult = SelectVirtualCapacitorForRole(ChannelNum, ElementRoles.CapacitorOptional3, 0.1 * Pow(10, -6), 16, ToleranceSpecifications.TenPercent);
            retValue.AddToUserMessage(TempResult.UserMessage);

            TempResult = SelectVirtualCapacitorForRole(ChannelNum, ElementRoles.CapacitorOptional5, 0.1 * Pow(10, -6), 16, ToleranceSpecifications.TenPercent);
            retValue.AddToUserMessage(TempResult.UserMessage);

            // CapacitorOptional4 is the one optional capacitor that differs: 4.7 µF with 6.3 in
            // the rating slot. The other four optional capacitors are 0.1 µF with 16.
            TempResult = SelectVirtualCapacitorForRole(ChannelNum, ElementRoles.CapacitorOptional4, 4.7 * Pow(10, -6), 6.3, ToleranceSpecifications.TenPercent);
            retValue.AddToUserMessage(TempResult.UserMessage);

            // This part is chosen by a fixed part number, and its result is not added to the
            // messages. SetExtraComponents copies it into DiodeExtra2.
            SelectDiodeByPartNumber(ChannelNum, "BAT54HT1", ElementRoles.DiodeExtra1);

            retValue.AddToUserMessage("Decouple Successful.");

            // The result reports success even if a helper's own result did not, because only the
            // messages are gathered.
            return retValue;
        }

        /// <summary>
        /// Pins the snubber capacitor at exactly 1 nF, with a voltage target of Vout plus half the
        /// output ripple. It also asks for a 1 Ω, 0.125 W snubber resistor. Both sockets are taken
        /// from channel 0 and are skipped when null. The voltage figure uses ChannelNum's values.
        /// </summary>
        protected override OperationResult CalculateSpecForSnubberRCCircuit(int ChannelNum, bool Enable)
        {
            double Vin;
            double Vout;
            Vout = _DesignSpecToUse.GetChannel(ChannelNum).Vout;
            Vin = _DesignSpecToUse.GetChannel(ChannelNum).VinMax;
            // For example, a Vout of 1.8 with a VoRipple of 0.03 gives 1.815.
            double VOVSht = Vout + _DesignSpecToUse.GetChannel(ChannelNum).VoRipple / 2;

            // Calculate C69 target values//
            ElementRoles Role1 = ElementRoles.CapacitorSnubber;
            Socket C69Socket = Channels.getSocket(0, Role1);

            if (C69Socket != null)
            {
                C69Socket.Target.IsNeeded = true;
                C69Socket.Target.ValueMax = 1E-9;
                // Setting ValueMin equal to ValueMax leaves a single acceptable value, 1 nF.
                C69Socket.Target.ValueMin = C69Socket.Target.ValueMax;
                C69Socket.Target.VoltageMax = VOVSht;
            }


            // Calculate R40 target values//
            Role1 = ElementRoles.ResistorSnubber;
            // The same local is reused to hold the resistor socket.
            C69Socket = Channels.getSocket(0, Role1);

            if (C69Socket != null)
            {
                C69Socket.Target.IsNeeded = true;
                C69Socket.Target.ValueMax = 1;
                // 0.125 W is an eighth of a watt, twice the sixteenth-watt rating used for the
                // other calculated resistors.
                C69Socket.Target.WattageMax = 0.125;
            }

            return new OperationResult(true, "Snubber Resistor & Capacitor are calculated.");

        }
        #endregion

        /// <summary>
        /// Copies each first socket into its paired second socket, so this must run after the
        /// primary parts are chosen. A copy is made only when the primary holds a component;
        /// otherwise the second socket is left as it was. Each primary socket is used without a
        /// null check, so every pair must exist in channel 0. The clone is placed at the second
        /// socket's own position with that position's designator; the inductor copy, for example,
        /// lands at position 15 as "L2".
        /// </summary>
        protected override OperationResult SetExtraComponents()
        {
            //Bug fix - when the controller chat selects the inductor, only the one is a Multiphase design is selected
            //Hence buildBOM was also not picking up the other one.  
            //Solution: Make the two identical.
            Socket InductanceSocket = Channels.getSocket(0, ElementRoles.Inductor);
            if (InductanceSocket.Component != null)
            {
                int pos = Channels.getSocket(0, ElementRoles.Inductor2).Position;
                // GetDefaultRefDesByPosition turns the second socket's number into its label, so
                // the clone does not carry the primary's designator.
                Channels.setSocket(0, ElementRoles.Inductor2, (Socket)InductanceSocket.Clone(pos, this.GetDefaultRefDesByPosition(pos)));
            }

            Socket CapacitanceInHighFreqSocket = Channels.getSocket(0, ElementRoles.CapacitorInHighFreq);
            if (CapacitanceInHighFreqSocket.Component != null)
            {
                int pos = Channels.getSocket(0, ElementRoles.CapacitorInHighFreq2).Position;
                Channels.setSocket(0, ElementRoles.CapacitorInHighFreq2, (Socket)CapacitanceInHighFreqSocket.Clone(pos, this.GetDefaultRefDesByPosition(pos)));
            }

            Socket MosFETLowSideSelected = Channels.getSocket(0, ElementRoles.MosFETLowSide);
            if (MosFETLowSideSelected.Component != null)
            {
                int pos = Channels.getSocket(0, ElementRoles.MosfetLowSide2).Position;
                Channels.setSocket(0, ElementRoles.MosfetLowSide2, (Socket)MosFETLowSideSelected.Clone(pos, this.GetDefaultRefDesByPosition(pos)));
            }
 
            Socket MosFETHighSideSelected = Channels.getSocket(0, ElementRoles.MosFETHighSide);
            if (MosFETHighSideSelected.Component != null)
            {
                int pos = Channels.getSocket(0, ElementRoles.MosfetHighSide2).Position;
                Channels.setSocket(0, ElementRoles.MosfetHighSide2, (Socket)MosFETHighSideSelected.Clone(pos, this.GetDefaultRefDesByPosition(pos)));
            }

            Socket SnubberCapacitor = Channels.getSocket(0, ElementRoles.CapacitorSnubber);
            if (SnubberCapacitor.Component != null)
            {
                int pos = Channels.getSocket(0, ElementRoles.CapacitorSnubber2).Position;
                Channels.setSocket(0, ElementRoles.CapacitorSnubber2, (Socket)SnubberCapacitor.Clone(pos, this.GetDefaultRefDesByPosition(pos)));
            }

            Socket SnubberResistor = Channels.getSocket(0, ElementRoles.ResistorSnubber);
            if (SnubberResistor.Component != null)
            {
                int pos = Channels.getSocket(0, ElementRoles.ResistorSnubber2).Position;
                Channels.setSocket(0, ElementRoles.ResistorSnubber2, (Socket)SnubberResistor.Clone(pos, this.GetDefaultRefDesByPosition(pos)));
            }

            //copy x socket to 2x socket
            Socket CapacitorCurrentSenseResistor = Channels.getSocket(0, ElementRoles.CapacitorCurrentSense);
            if (CapacitorCurrentSenseResistor.Component != null)
            {
                int pos = Channels.getSocket(0, ElementRoles.CapacitorCurrentSense2).Position;
                Channels.setSocket(0, ElementRoles.CapacitorCurrentSense2, (Socket)CapacitorCurrentSenseResistor.Clone(pos, this.GetDefaultRefDesByPosition(pos)));
            }

            //copy x socket to 2x socket
            Socket ResistorPowerGood = Channels.getSocket(0, ElementRoles.ResistorPowerGood);
            if (ResistorPowerGood.Component != null)
            {
                int pos = Channels.getSocket(0, ElementRoles.ResistorPowerGood2).Position;
                Channels.setSocket(0, ElementRoles.ResistorPowerGood2, (Socket)ResistorPowerGood.Clone(pos, this.GetDefaultRefDesByPosition(pos)));
            }

            //copy x socket to 2x socket
            Socket ResistorOutputSenseTop = Channels.getSocket(0, ElementRoles.ResistorOutputSenseTop);
            if (ResistorOutputSenseTop.Component != null)
            {
                int pos = Channels.getSocket(0, ElementRoles.ResistorOutputSenseBottom).Position;
                // Here the top output-sense resistor is copied into the bottom output-sense
                // socket, not into a second top socket.
                Channels.setSocket(0, ElementRoles.ResistorOutputSenseBottom, (Socket)ResistorOutputSenseTop.Clone(pos, this.GetDefaultRefDesByPosition(pos)));
            }

            //copy x socket to 2x socket
            Socket DiodeExtra1 = Channels.getSocket(0, ElementRoles.DiodeExtra1);
            if (DiodeExtra1.Component != null)
            {
                int pos = Channels.getSocket(0, ElementRoles.DiodeExtra2).Position;
                // This copies the diode chosen by part number in Decouple.
                Channels.setSocket(0, ElementRoles.DiodeExtra2, (Socket)DiodeExtra1.Clone(pos, this.GetDefaultRefDesByPosition(pos)));
            }

            return new OperationResult(true, "Extra components set successfully");
        }

        /// <summary>
        /// Lets the base build the stress table, then appends rows for the second inductor, second
        /// high-side FET, second low-side FET and second high-frequency input capacitor. Rows
        /// report the worse of the VinMin and VinMax results, divide current and loss by the part
        /// Quantity for per-device figures, and join current and voltage warnings with
        /// "&lt;br/&gt;". All these roles are mapped in GetPartPositionByRole, so the -1 checks
        /// pass for this class.
        /// </summary>
        protected override OperationResult CalculateStress(ControllerTypes ContType, out System.Data.DataTable StressInfo)
        {
            // The base fills StressInfo with the primary parts' rows, and the rows below are
            // appended to it.
            base.CalculateStress(ContType, out StressInfo);
            System.Data.DataRow dr;
            Socket tmpSocket;
            Inductor tmpInductor;
            double RMSCurrent;
            string TmpMessage;

            if (GetPartPositionByRole(0, ElementRoles.Inductor2) != -1)
            {
                tmpSocket = Channels.getSocket(0, ElementRoles.Inductor2);
                tmpInductor = (Inductor)tmpSocket.Component;
                // The worse of the two input-voltage cases is reported.
                RMSCurrent = DesignCalculations.GetLarger(tmpSocket.ActualCalulatedWithVinMax.RMSCurrent, tmpSocket.ActualCalulatedWithVinMin.RMSCurrent);

                dr = StressInfo.NewRow();
                dr["Device"] = tmpInductor.RefDes + " (Output Inductor)";
                dr["Rated Voltage"] = "-"; // Not relevant to an Inductor
                dr["Calculated Voltage"] = "-";
                // Numbers are turned to text with the invariant culture before formatting, so the
                // decimal separator does not depend on the user's locale.
                dr["Rated Current (RMS)"] = Formatter.ConvertToUserFriendlyValue(tmpInductor.RMSCurrentRating.ToString(CultureInfo.InvariantCulture), ElectricalUnitTypes.Amps);
                dr["Calculated Current (RMS)"] = Formatter.ConvertToUserFriendlyValue(RMSCurrent.ToString(CultureInfo.InvariantCulture), ElectricalUnitTypes.Amps);
                TmpMessage = tmpInductor.RefDes + " calculated current (RMS) is greater than rated current (RMS) for the device.";
                if (IsCurrentStressed(RMSCurrent, tmpInductor.RMSCurrentRating, TmpMessage))
                {
                    dr["Error Message"] = TmpMessage;
                }
                else
                {
                    dr["Error Message"] = "";
                }

                // Inductor loss is I² times DCR on the worse RMS current. For example, 10 A
                // through 2 mΩ gives 0.2 W.
                dr["Power"] = Formatter.ConvertToUserFriendlyValue((Math.Pow(RMSCurrent, 2) * tmpInductor.DCR).ToString(CultureInfo.InvariantCulture), ElectricalUnitTypes.Watts);
                dr["Calculated Max Temp"] = "-";

                StressInfo.Rows.Add(dr);
            }


            Socket socketMosFETHighSide;
            MosFET mosFETHighSide;
            double tmpCurrent;
            double tmpLoss;
            double tmpTemp;
            string NewMessage;
            if (GetPartPositionByRole(0, ElementRoles.MosfetHighSide2) != -1)
            {
                socketMosFETHighSide = Channels.getSocket(0, ElementRoles.MosfetHighSide2);
                mosFETHighSide = (MosFET)socketMosFETHighSide.Component;
                tmpCurrent = DesignCalculations.GetLarger(socketMosFETHighSide.ActualCalulatedWithVinMin.RMSCurrent, socketMosFETHighSide.ActualCalulatedWithVinMax.RMSCurrent);
                tmpLoss = DesignCalculations.GetLarger(socketMosFETHighSide.ActualCalulatedWithVinMin.Loss, socketMosFETHighSide.ActualCalulatedWithVinMax.Loss);
                tmpTemp = DesignCalculations.GetLarger(socketMosFETHighSide.ActualCalulatedWithVinMin.JunctionTemperature, socketMosFETHighSide.ActualCalulatedWithVinMax.JunctionTemperature);

                dr = StressInfo.NewRow();
                dr["Device"] = mosFETHighSide.RefDes + " (Power Switch)";
                dr["Rated Voltage"] = Formatter.ConvertToUserFriendlyValue(mosFETHighSide.BreakdownVoltage.ToString(CultureInfo.InvariantCulture), ElectricalUnitTypes.Volts);
                dr["Calculated Voltage"] = Formatter.ConvertToUserFriendlyValue(socketMosFETHighSide.Target.VoltageMax.ToString(CultureInfo.InvariantCulture), ElectricalUnitTypes.Volts);
                dr["Rated Current (RMS)"] = Formatter.ConvertToUserFriendlyValue(mosFETHighSide.CurrentForward.ToString(CultureInfo.InvariantCulture), ElectricalUnitTypes.Amps);
                // Per-device current is reported. For example, a 12 A worst case shared by two
                // parallel FETs is shown and checked as 6 A against CurrentForward.
                dr["Calculated Current (RMS)"] = Formatter.ConvertToUserFriendlyValue((tmpCurrent / mosFETHighSide.Quantity).ToString(CultureInfo.InvariantCulture), ElectricalUnitTypes.Amps);
                NewMessage = mosFETHighSide.RefDes + " calculated current (RMS) is greater than rated current (RMS) for the device.";
                if (IsCurrentStressed(tmpCurrent / mosFETHighSide.Quantity, mosFETHighSide.CurrentForward, NewMessage))
                {
                    dr["Error Message"] = NewMessage;
                }
                else
                {
                    dr["Error Message"] = "";
                }
                NewMessage = mosFETHighSide.RefDes + " calculated voltage is greater than rated voltage for the device.";
                // The voltage check compares the socket's target maximum voltage, not a computed
                // actual value, with the FET's breakdown voltage.
                if (IsVoltageStressed(socketMosFETHighSide.Target.VoltageMax, mosFETHighSide.BreakdownVoltage, NewMessage))
                {
                    // An empty message means there was no current warning, so the voltage warning
                    // is either set on its own or appended after "<br/>".
                    if (dr["Error Message"].ToString() == "")
                    {
                        dr["Error Message"] = NewMessage;
                    }
                    else
                    {
                        dr["Error Message"] = dr["Error Message"].ToString() + "<br/>" + NewMessage;
                    }
                }

                // Loss is also divided per device, while the junction temperature is shown as
                // computed.
                dr["Power"] = Formatter.ConvertToUserFriendlyValue((tmpLoss / mosFETHighSide.Quantity).ToString(CultureInfo.InvariantCulture), ElectricalUnitTypes.Watts);
                dr["Calculated Max Temp"] = Formatter.ConvertToUserFriendlyValue(tmpTemp.ToString(CultureInfo.InvariantCulture), ElectricalUnitTypes.DegreesC);

                StressInfo.Rows.Add(dr);
            }



            Socket socketMosFETLowSide;
            MosFET mosFETLowSide;
            // No low-side row is added when the controller reports an internal low-side FET.
            if (!_Controller.MosFETInternalLowSide && GetPartPositionByRole(0, ElementRoles.MosfetLowSide2) != -1)
            {
                socketMosFETLowSide = Channels.getSocket(0, ElementRoles.MosfetLowSide2);
                mosFETLowSide = (MosFET)socketMosFETLowSide.Component;
                tmpCurrent = DesignCalculations.GetLarger(socketMosFETLowSide.ActualCalulatedWithVinMin.RMSCurrent, socketMosFETLowSide.ActualCalulatedWithVinMax.RMSCurrent);
                tmpLoss = DesignCalculations.GetLarger(socketMosFETLowSide.ActualCalulatedWithVinMax.Loss, socketMosFETLowSide.ActualCalulatedWithVinMin.Loss);
                tmpTemp = DesignCalculations.GetLarger(socketMosFETLowSide.ActualCalulatedWithVinMax.JunctionTemperature, socketMosFETLowSide.ActualCalulatedWithVinMin.JunctionTemperature);

                dr = StressInfo.NewRow();
                dr["Device"] = mosFETLowSide.RefDes + " (Sync. Rectifier)";
                dr["Rated Voltage"] = Formatter.ConvertToUserFriendlyValue(mosFETLowSide.BreakdownVoltage.ToString(CultureInfo.InvariantCulture), ElectricalUnitTypes.Volts);
                dr["Calculated Voltage"] = Formatter.ConvertToUserFriendlyValue(socketMosFETLowSide.Target.VoltageMax.ToString(CultureInfo.InvariantCulture), ElectricalUnitTypes.Volts);
                dr["Rated Current (RMS)"] = Formatter.ConvertToUserFriendlyValue(mosFETLowSide.CurrentForward.ToString(CultureInfo.InvariantCulture), ElectricalUnitTypes.Amps);
                dr["Calculated Current (RMS)"] = Formatter.ConvertToUserFriendlyValue((tmpCurrent / mosFETLowSide.Quantity).ToString(CultureInfo.InvariantCulture), ElectricalUnitTypes.Amps);
                NewMessage = mosFETLowSide.RefDes + " calculated current (RMS) is greater than rated current (RMS) for the device.";
                if (IsCurrentStressed(tmpCurrent / mosFETLowSide.Quantity, mosFETLowSide.CurrentForward, NewMessage))
                {
                    dr["Error Message"] = NewMessage;
                }
                else
                {
                    dr["Error Message"] = "";
                }
                NewMessage = mosFETLowSide.RefDes + " calculated voltage is greater than rated voltage for the device.";
                if (IsVoltageStressed(socketMosFETLowSide.Target.VoltageMax, mosFETLowSide.BreakdownVoltage, NewMessage))
                {
                    if (dr["Error Message"].ToString() == "")
                    {
                        dr["Error Message"] = NewMessage;
                    }
                    else
                    {
                        dr["Error Message"] = dr["Error Message"].ToString() + "<br/>" + NewMessage;
                    }
                }
                dr["Power"] = Formatter.ConvertToUserFriendlyValue((tmpLoss / mosFETLowSide.Quantity).ToString(CultureInfo.InvariantCulture), ElectricalUnitTypes.Watts);
                dr["Calculated Max Temp"] = Formatter.ConvertToUserFriendlyValue(tmpTemp.ToString(CultureInfo.InvariantCulture), ElectricalUnitTypes.DegreesC);

                StressInfo.Rows.Add(dr);
            }


            Socket socketCapacitorInHighFreq2 = Channels.getSocket(0, ElementRoles.CapacitorInHighFreq2);
            Capacitor capacitorInHighFreq2;
            double RMSCurrentInputCap;
            // Unlike the rows above, this checks the socket for null and the component with
            // isEmpty, so the row is added only when a capacitor is placed. The Component
            // reference itself is expected to be non-null.
            if ((socketCapacitorInHighFreq2 != null) && !socketCapacitorInHighFreq2.Component.isEmpty())
            {
                capacitorInHighFreq2 = (Capacitor)socketCapacitorInHighFreq2.Component;
                // Uses the socket's WorstCaseRMS figure instead of comparing the VinMin and VinMax
                // results.
                RMSCurrentInputCap = socketCapacitorInHighFreq2.WorstCaseRMS.RMSCurrent;

                dr = StressInfo.NewRow();
                dr["Device"] = capacitorInHighFreq2.RefDes + " (High Freq. Input Cap)";
                dr["Rated Voltage"] = Formatter.ConvertToUserFriendlyValue(capacitorInHighFreq2.VoltageRating.ToString(CultureInfo.InvariantCulture), ElectricalUnitTypes.Volts);
                dr["Calculated Voltage"] = Formatter.ConvertToUserFriendlyValue(socketCapacitorInHighFreq2.Target.VoltageMax.ToString(CultureInfo.InvariantCulture), ElectricalUnitTypes.Volts);
                dr["Rated Current (RMS)"] = Formatter.ConvertToUserFriendlyValue(capacitorInHighFreq2.ACCurrentRating.ToString(CultureInfo.InvariantCulture), ElectricalUnitTypes.Amps);
                dr["Calculated Current (RMS)"] = Formatter.ConvertToUserFriendlyValue((RMSCurrentInputCap / capacitorInHighFreq2.Quantity).ToString(CultureInfo.InvariantCulture), ElectricalUnitTypes.Amps);
                NewMessage = capacitorInHighFreq2.RefDes + " calculated current (RMS) is greater than rated current (RMS) for the device.";
                if (IsCurrentStressed(RMSCurrentInputCap / capacitorInHighFreq2.Quantity, capacitorInHighFreq2.ACCurrentRating, NewMessage))
                {
                    dr["Error Message"] = NewMessage;
                }
                else
                {
                    dr["Error Message"] = "";
                }
                NewMessage = capacitorInHighFreq2.RefDes + " calculated voltage is greater than rated voltage for the device.";
                if (IsVoltageStressed(socketCapacitorInHighFreq2.Target.VoltageMax, capacitorInHighFreq2.VoltageRating, NewMessage))
                {
                    if (dr["Error Message"].ToString() == "")
                    {
                        dr["Error Message"] = NewMessage;
                    }
                    else
                    {
                        dr["Error Message"] = dr["Error Message"].ToString() + "<br/>" + NewMessage;
                    }
                }
                // Power uses the total RMS current with ESR divided by quantity. For example, 3 A,
                // 10 mΩ and two capacitors give 9 × 0.005 = 0.045 W.
                dr["Power"] = Formatter.ConvertToUserFriendlyValue((Math.Pow(RMSCurrentInputCap, 2) * (capacitorInHighFreq2.MaxESR / capacitorInHighFreq2.Quantity)).ToString(CultureInfo.InvariantCulture), ElectricalUnitTypes.Watts);
                dr["Calculated Max Temp"] = "-";

                StressInfo.Rows.Add(dr);
            }

            // Always returns success once the rows are added. Stress problems are reported only in
            // the Error Message column.
            return new OperationResult(true, "successfully added extra components to stress grid.");
        }
        

        #region Private

        /// <summary>
        /// Supplies Decouple's value for the top output-sense resistor: the inductance divided by
        /// DCR times 1e-7. For example, 0.47 µH with 1 mΩ gives 0.47e-6/1e-10 = 4700 Ω. It always
        /// reads channel 0's inductor, and a zero DCR gives an infinite double rather than an
        /// exception.
        /// </summary>
        private double UpdateElement()
        {
             Inductor l1 = (Inductor)Channels.getSocketComponent(0, ElementRoles.Inductor);
             return (l1.Value / (l1.DCR * 1e-7));
        }

        /// <summary>
        /// Makes a virtual current-sense resistor whose value equals the selected inductor's DCR,
        /// then sets its Quantity to 0. The two schematic overrides below remove this resistor's
        /// name/value label and handle on channel 0. The selection result is returned unchanged.
        /// </summary>
        protected override OperationResult SelectResistorCurrentSense(int ChannelNum)
        {
            Inductor l1 = (Inductor)Channels.getSocketComponent(ChannelNum, ElementRoles.Inductor);
            OperationResult retVal = SelectVirtualResistorForRole(ChannelNum, ElementRoles.ResistorCurrentSense, l1.DCR, 0.065, ToleranceSpecifications.OnePercent);
            // Quantity is forced to 0 after selection, so the helper's own quantity setting does
            // not remain.
            Channels.getSocketComponent(ChannelNum, ElementRoles.ResistorCurrentSense).Quantity = 0;
            return retVal; //just returning this affords a little bit of extra bullet-proofing
        }
        /// <summary>
        /// Only the current-sense resistor's label is removed, and only on channel 0.
        /// </summary>
        protected override void SchematicAddRemoveSpecialPicturesAndNameValueLabels()
        {
            SchematicNameValueLabelRemove(0, ElementRoles.ResistorCurrentSense);
        }
        protected override void SchematicAddRemoveSpecialHandles()
        {
            SchematicHandleRemoveBasedOnElementRole(0, ElementRoles.ResistorCurrentSense);
        }

        /// <summary>
        /// Aims for ripple of 30% of the given output current: L = Vout(VinMax − Vout)/(VinMax · f
        /// · 0.3 · Iout), with f taken from _DesignCalcs.FrequencySwitchingNom. For example, 1.8 V
        /// out, 12 V max in, 300 kHz and 20 A give a ripple of 6 A and L = 18.36/21,600,000, about
        /// 0.85 µH. The result is clamped to the controller's inductance range before a standard
        /// value is chosen.
        /// </summary>
        protected override double CalculateInductorTargetValue(int ChannelNum, double IoutToUse)
        {
            double retValue;
           
            DesignInput DI = _DesignSpecToUse;
            DesignInputChannel channel = DI.GetChannel(ChannelNum);

                    // Scales the current to 30% to get the ripple current, so 20 A becomes 6 A.
                    IoutToUse = IoutToUse * 30 / 100;
                    // An IoutToUse of 0 divides by zero and gives infinity, which the
                    // InductanceMax clamp below then reduces to the maximum.
                    retValue = channel.Vout * (channel.VinMax - channel.Vout) / (channel.VinMax * _DesignCalcs.FrequencySwitchingNom * IoutToUse);           

            // The minimum is applied before the maximum, so if InductanceMin were above
            // InductanceMax, the maximum would win.
            if(_Controller.InductanceMin > retValue) retValue = _Controller.InductanceMin;
            if (_Controller.InductanceMax < retValue) retValue = _Controller.InductanceMax;

            // FindSmallerOrEqual is applied after clamping, so the standard value is sought at or
            // below the clamped target.
            retValue = DesignCalculations.FindStandardValueInductor(retValue, StandardValueOptions.FindSmallerOrEqual);

            return retValue;
        }
		#endregion

        #region Enumerations

        /// <summary>
        /// Designator names indexed by the same numbers as ElementPositions.
        /// GetDefaultRefDesByPosition turns a position into one of these names, so renumbering
        /// either enumeration changes which label a socket gets.
        /// </summary>
        public enum DefaultRefDes : int
        {
            U1 = 0,
            R2 = 1,
            R8 = 2,
            R5 = 3,
            R14 = 4,
            R15 = 5,
            R13 = 6,
            R7 = 7,
            R9 = 8,
            R17 = 9,
            R6 = 10,
            R24 = 11,
            R21 = 12,
            R19 = 13,
            L1 = 14,
            L2 = 15,
            Q1 = 16,
            Q2 = 17,
            Q4 = 18,
            Q6 = 19,
            C6 = 20,
            C5 = 21,
            C9 = 22,
            C18 = 23,
            C23 = 24,
            C24 = 25,
            C4 = 26,
            C8 = 27,
            C17 = 28,
            C12 = 29,
            C16 = 30,
            R3 = 31,
            R20 = 32,
            C7 = 33,
            C22 = 34,
            C1 = 35,
            C25 = 36,
            R1 = 37,
            R23 = 38,
            R12 = 39,
            R18 = 40,
            C11 = 41,
            C10 = 42,
            C19 = 43,
            C21 = 44,
            C20 = 45,
            R16 = 46,
            D1 = 47,
            D2 = 48,
            /// <summary>
            /// Number 49 pairs with ResistorCurrentSense, the socket whose label and handle are
            /// removed from the schematic.
            /// </summary>
            Rsns = 49,
        }

        /// <summary>
        /// Socket numbers shared with DefaultRefDes. GetPartPositionByRole, GetRoleByPartPosition
        /// and GetSocketTypeByPosition all switch over these members, so a new position needs a
        /// case in each, plus a designator at the same number.
        /// </summary>
        public enum ElementPositions : int
        {
            Controller = 0,
            ResistorCompR3 = 1,
            ResistorCompTopDivider = 2,
            ResistorCompR5 = 3,
            ResistorCurrentLimit = 4,
            ResistorCurrentLimitBot2 = 5,
            ResistorPhaseSelect = 6,
            ResistorCompBotDivider = 7,
            ResistorDIFFO = 8,
            ResistorTiming = 9,
            ResistorPowerGood = 10,
            ResistorUVLOBotDivider = 11,
            ResistorUVLOTopDivider = 12,
            ResistorPowerGood2 = 13,
            Inductor = 14,
            Inductor2 = 15,
            MosFETHighSide = 16,
            MosFETLowSide = 17,
            MosfetLowSide2 = 18,
            MosfetHighSide2 = 19,
            CapacitorCompC6 = 20,
            CapacitorCompC7 = 21,
            CapacitorCompC8 = 22,
            CapacitorByPass = 23,
            CapacitorCurrentSense2 = 24,
            CapacitorVdd = 25,
            CapacitorSlowStart = 26,
            CapacitorCurrentSense = 27,
            CapacitorVShare = 28,
            CapacitorOutBulk = 29,
            CapacitorOutHighFreq = 30,
            ResistorSnubber = 31,
            ResistorSnubber2 = 32,
            CapacitorSnubber = 33,
            CapacitorSnubber2 = 34,
            CapacitorInHighFreq = 35,
            CapacitorInHighFreq2 = 36,
            ResistorOutputSenseTop = 37,
            ResistorOutputSenseBottom = 38,
            ResistorBoot = 39,
            ResistorBoot2 = 40,
            CapacitorOptional1 = 41,
            CapacitorOptional2 = 42,
            CapacitorOptional3 = 43,
            CapacitorOptional4 = 44,
            CapacitorOptional5 = 45,
            ResistorByPass = 46,
            DiodeExtra1 = 47,
            DiodeExtra2 = 48,
            /// <summary>
            /// This is the highest position. GetDefaultRefDesByPosition returns "NoRefDes" for 50
            /// and above.
            /// </summary>
            ResistorCurrentSense = 49,
        }

        #endregion

    }
}
