/*
 * Sets up a buck design for one fixed controller whose inductor is internal, so much of the
 * generic buck flow is replaced by fixed parts and lookup tables keyed on Vout, the user's VinMin
 * or soft-start time. The constructor sets the gate-voltage behaviours and the output bulk
 * capacitor spec, loads the schematic, then builds single-channel defaults. Schematic elements are
 * addressed by integer position: ElementPositions fixes that order, and the role,
 * reference-designator and socket lookups all translate through it, so the enums and lookups must
 * stay in step. Selection and calculation overrides write targets or chosen parts into the channel
 * sockets.
 */
using System;

using SwitcherPro.BusinessLayer.AnalogCalculations.GateVoltage;
using SwitcherPro.BusinessLayer.CustomMessages;
using SwitcherPro.BusinessLayer.Design;
using SwitcherPro.BusinessLayer.Enumerations;
using SwitcherPro.BusinessLayer.PartSpecification.CapacitorSpec;

namespace SwitcherPro.BusinessLayer.LoPwrDCParts
{
    public class DesignTPS84620 : DesignBuck
    {
        #region constants

        /// <summary>
        /// Index of each element in the channel's part list. The declaration order is the position,
        /// starting at 0 for the controller, so inserting or reordering members shifts every
        /// position that the lookup methods below return or accept.
        /// </summary>
        private enum ElementPositions
        {
            Controller = 0,
            CapacitorInHighFreq,
            CapacitorInBulk,
            CapacitorOutHighFreq,
            CapacitorOutBulk,
            ResistorTiming,
            ResistorCompTopDivider,
            CapacitorSlowStart,
            ResistorUVLOTopDivider,
            ResistorUVLOBotDivider,
        };

        /// <summary>
        /// Default reference designators, each pinned to the integer value of its ElementPositions
        /// member, so casting a position to this enum yields the label name; for example position 5
        /// (ResistorTiming) gives R1.
        /// </summary>
        private enum DefaultRefDes
        {
            U1 = (int)ElementPositions.Controller,
            C1 = (int)ElementPositions.CapacitorInHighFreq,
            C2 = (int)ElementPositions.CapacitorInBulk,
            C9 = (int)ElementPositions.CapacitorOutHighFreq,
            C10 = (int)ElementPositions.CapacitorOutBulk,
            R1 = (int)ElementPositions.ResistorTiming,
            R2 = (int)ElementPositions.ResistorCompTopDivider,
            C8 = (int)ElementPositions.CapacitorSlowStart,
            R12 = (int)ElementPositions.ResistorUVLOTopDivider,
            R14 = (int)ElementPositions.ResistorUVLOBotDivider,
        };



    #endregion

    #region constructor

        /// <summary>
        /// Order matters: the gate behaviours and the output bulk capacitor spec are set first,
        /// then the schematic is loaded, then the defaults are built. The output bulk capacitor is
        /// specified by a fixed part number with a quantity of one rather than by calculated
        /// values.
        /// </summary>
        public DesignTPS84620()
            :base() 
        {
            this.GateVoltageBehaviorHighSide = new GateVoltageEqualToVin();
            this.GateVoltageBehaviorLowSide = new GateVoltageEqualToVin();
            this.PartSpecificationCapacitorOutputBulk = new PartSpecificationOutputCapacitorByPartNumber();
            ((PartSpecificationOutputCapacitorByPartNumber)this.PartSpecificationCapacitorOutputBulk).PartToChoose = "6TPE330MFL";
            ((PartSpecificationOutputCapacitorByPartNumber)this.PartSpecificationCapacitorOutputBulk).Quantity = 1;
            this.CustomMessagesBehavior = new CustomMessagesMeasuredData("TPS84620EVM-692", true);
            
            LoadSchematicFromDb();
            _DesignSpecDefaults = new DesignInput(1, DesignPriorities.Efficiency, ElementTypes.CapCeramic,
                                                    false, true, true, true, 2.8 / 1000.0, true, 25, 480000, ControllerApplicationTypes.Simple, 0.0);

            DesignInputChannel dic = new DesignInputChannel(3.35, 4.5, 14.5, 6.0, 0.1, 4.0, 67.0 / 1000.0, 0.19, 10, 4, 10, 60, 0.0);

            // Only channel 0 receives defaults; the override below that takes no channel number
            // also works on channel 0.
            _DesignSpecDefaults.SetChannel(0, dic);
        
        }

        #endregion

        #region SchematicLoad

        /// <summary>
        /// Choose the schematic to load for this controller, sets _SchematicID
        /// </summary>
        protected void LoadSchematicFromDb()
        {
            SwitcherPro2008.DataSets.DesignDataSetTableAdapters.SchematicsTableAdapter schematicsTableAdapter = new SwitcherPro2008.DataSets.DesignDataSetTableAdapters.SchematicsTableAdapter();
            int? SchematicFkversion = 0;
            // The adapter call writes the schematic key into the by-ref nullable, and its Value
            // becomes _SchematicID, which LoadSchematicXamlFile then uses, so these steps must
            // stay in this order; reading Value throws InvalidOperationException if the nullable
            // is left empty.
            schematicsTableAdapter.GetDataByBasePartReference("TPS84620", ref SchematicFkversion);
            _SchematicID = SchematicFkversion.Value;

            LoadSchematicXamlFile();
        }

        /// <summary>
        /// This function gives the position of the schematic element in the channels ArrayList, based on the role passed in
        /// Needed for controlling UI labels
        /// </summary>
        /// <param name="ChannelNum"></param>
        /// <param name="Role"></param>
        /// <returns></returns>
        public override int GetPartPositionByRole(int ChannelNum, ElementRoles Role)
        {
            // ChannelNum is not read, so every channel shares one position table. Roles with no
            // ElementPositions member, such as the Inductor role used by SelectInductor, fall to
            // the default and return -1.
            int TargetElementPosition = -1;
            switch (Role)
            {
            case ElementRoles.Controller:
                TargetElementPosition = (int)ElementPositions.Controller;
                break;
            case ElementRoles.CapacitorInHighFreq:
                TargetElementPosition = (int)ElementPositions.CapacitorInHighFreq;
                break;
            case ElementRoles.CapacitorInBulk:
                TargetElementPosition = (int)ElementPositions.CapacitorInBulk;
                break;
            case ElementRoles.CapacitorOutHighFreq:
                TargetElementPosition = (int)ElementPositions.CapacitorOutHighFreq;
                break;
            case ElementRoles.CapacitorOutBulk:
                TargetElementPosition = (int)ElementPositions.CapacitorOutBulk;
                break;
            case ElementRoles.ResistorTiming:
                TargetElementPosition = (int)ElementPositions.ResistorTiming;
                break;
            case ElementRoles.ResistorCompTopDivider:
                TargetElementPosition = (int)ElementPositions.ResistorCompTopDivider;
                break;

            case ElementRoles.CapacitorSlowStart:
                TargetElementPosition = (int)ElementPositions.CapacitorSlowStart;
                break;
            case ElementRoles.ResistorUVLOTopDivider:
                TargetElementPosition = (int)ElementPositions.ResistorUVLOTopDivider;
                break;
            case ElementRoles.ResistorUVLOBotDivider:
                TargetElementPosition = (int)ElementPositions.ResistorUVLOBotDivider;
                break;
            default:
                TargetElementPosition = -1;
                break;
            }
            return TargetElementPosition;
            
        }

        /// <summary>
        /// /// This function gives the element Role in the schematic, based on the position passed in
        /// Used for setting UI labels
        /// </summary>
        /// <param name="Pos"></param>
        /// <returns></returns>
        public override ElementRoles GetRoleByPartPosition(int Pos)
        {
            ElementRoles TargetRole = ElementRoles.RoleNotDefined;

            // Negative positions return RoleNotDefined early; positions past the last member still
            // cast to the enum without error and reach the default case.
            if (Pos < 0)
            {
                return TargetRole;
            }

            ElementPositions epos = (ElementPositions)Pos;

            switch (epos)
	        {
                case ElementPositions.Controller:
                    TargetRole = ElementRoles.Controller;
                    break;
	            case ElementPositions.CapacitorInBulk:
                    TargetRole = ElementRoles.CapacitorInBulk;
                    break;
	            case ElementPositions.CapacitorInHighFreq:
                    TargetRole = ElementRoles.CapacitorInHighFreq;
                    break;
	            case ElementPositions.CapacitorOutHighFreq:
                    TargetRole = ElementRoles.CapacitorOutHighFreq;
                    break;
	            case ElementPositions.CapacitorOutBulk:
                    TargetRole = ElementRoles.CapacitorOutBulk;
                    break;
                case ElementPositions.ResistorTiming:
                    TargetRole = ElementRoles.ResistorTiming;
                    break;
                case ElementPositions.ResistorCompTopDivider:
                    TargetRole = ElementRoles.ResistorCompTopDivider;
                    break;

                case ElementPositions.CapacitorSlowStart:
                    TargetRole = ElementRoles.CapacitorSlowStart;
                    break;
                case ElementPositions.ResistorUVLOTopDivider:
                    TargetRole = ElementRoles.ResistorUVLOTopDivider;
                    break;
                case ElementPositions.ResistorUVLOBotDivider:
                    TargetRole = ElementRoles.ResistorUVLOBotDivider;
                    break;
      


                default:
                    TargetRole = ElementRoles.RoleNotDefined;
                    break;
	        }
            return TargetRole;
        }




        /// <summary>
        /// Translates the position int to a RefDes only for the labels that won't have a corresponding element choice
        /// </summary>
        /// <param name="Position"></param>
        /// <returns></returns>
        public override string GetDefaultRefDesByPosition(int Position)
        {
            // Enum.IsDefined checks the boxed int against the DefaultRefDes values, so any
            // position from 0 to 9 returns its designator name (7 gives C8) and anything else
            // returns NoRefDes.
            if (Enum.IsDefined(typeof(DefaultRefDes), Position) == true)
            {
                return ((DefaultRefDes)Position).ToString(System.Globalization.CultureInfo.InvariantCulture);
            }
            else
            {
                return "NoRefDes";
            }
        }


        /// <summary>
        /// Returns the type of each element for socket 
        /// </summary>
        /// <param name="Position">Integer form of EnumElementPositions</param>
        /// <returns></returns>
        public override SocketTypes GetSocketTypeByPosition(int Position)
        {
            SocketTypes st = SocketTypes.NotDefined;
            if (Position < 0)
            {
                return st;
            }

            ElementPositions PositionOffset = (ElementPositions)Position;
      
            
            // The timing, compensation, slow-start and two UVLO positions allow only the label to
            // change; the controller, the four capacitor positions and any non-negative position
            // outside the enum get Normal.
            switch (PositionOffset)
            {
                
                case ElementPositions.ResistorTiming:
                case ElementPositions.ResistorCompTopDivider:
                case ElementPositions.CapacitorSlowStart:
                case ElementPositions.ResistorUVLOTopDivider:
                case ElementPositions.ResistorUVLOBotDivider:
                    st = SocketTypes.OnlyLabelCanBeChanged;
                    break;
                default:
                    st = SocketTypes.Normal;
                    break;
            }

            return st;
        }

        /// <summary>
        /// Returns whether a particular element should not be editable via an UDE
        /// </summary>
        /// <param name="Pos"></param>
        /// <returns></returns>
        public override bool GetSocketReadOnlyInfoByPosition(int Pos)
        {
            bool OnlyRefDesCanBeChanged = false;

            // There is no negative check here: any int casts to the enum, and only the controller
            // position reports true.
            ElementPositions PositionOffset = (ElementPositions)Pos;
            switch (PositionOffset)
            {
                case ElementPositions.Controller:
                    OnlyRefDesCanBeChanged = true;
                    break;
 
                default:
                    OnlyRefDesCanBeChanged = false;
                    break;

            }


            return OnlyRefDesCanBeChanged;
        }




        public override Array GetElementPositionsEnumerationArray()
        {
            // Enum.GetValues returns the ten ElementPositions members in value order, which
            // callers can iterate as the full position list.
            return Enum.GetValues(typeof(ElementPositions));

        }

        #endregion

        #region MakeDesignSelections
        /// <summary> 
        /// Select Ceramic Capacitor for output
        /// </summary>
        /// <returns>result of the capacitor selection</returns>
        protected override OperationResult SelectCapacitorOutputHighFreq(DesignInput theInputSpec, int ChannelNum, DesignCalculations CalculationsForSelection)
        {
            // The quantity of the fixed output ceramic part comes from a Vout band table read from
            // _DesignSpecToUse, not theInputSpec; two bands also depend on switching frequency.
            // For Vout 1.6 at 480000 Hz the 1.5 to 1.8 band gives 2, while Vout 1.9 at 480000 Hz
            // gives 1 because that is below 580000. Vout under 1.2 matches no band and keeps the
            // initial 1.
            int Quantity = 1;
            double Vout = _DesignSpecToUse.GetChannel(ChannelNum).Vout;
            if (Vout >= 5.0)
            {
                Quantity = 1;
            }
            else if (Vout >= 3.3 && Vout < 5.0)
            {
                Quantity = 2;
            }
            else if (Vout >= 2.5 && Vout < 3.3)
            {
                Quantity = 4;
            }
            else if (Vout >= 1.8 && Vout < 2.5)
            {
                if (_DesignSpecToUse.FrequencySwitching >= 580000)
                {
                    Quantity = 4;
                }
                else
		        {
			        Quantity = 1;  
		        }
            }
            else if (Vout >= 1.5 && Vout < 1.8)
 	        {
                if (_DesignSpecToUse.FrequencySwitching <= 480000)
		        {
			        Quantity = 2;  
		        }
                else
		        {
			        Quantity = 1;  
		        }
 	        }
            else if (Vout >= 1.2 && Vout < 1.5) 
 	        {
			        Quantity = 1;  
 	        }

            return SetCapacitorSocket("GRM32ER60J476M", ChannelNum, ElementRoles.CapacitorOutHighFreq, Quantity);
        }


        /// <summary> 
        /// Select Ceramic Capacitor for input
        /// </summary>
        /// <returns>result of the capacitor selection</returns>
        protected override OperationResult SelectCapacitorInputHighFreq(DesignInput theInputSpec, int ChannelNum, DesignCalculations CalculationsForSelection)
        {
            // The input ceramic capacitor is a fixed part with a fixed count of two, whatever the
            // design inputs are.
            int QTY = 2;
            return SetCapacitorSocket("GRM32ER61E226K", ChannelNum, ElementRoles.CapacitorInHighFreq, QTY);
        }


        /// <summary> 
        /// Select electrolytic capacitor for input 
        /// </summary>
        /// <returns>result of the capacitor selection</returns> 
        protected override OperationResult SelectCapacitorInputBulk(DesignInput theInputSpec, DesignCalculations CalculationsForSelection)
        {
            // This override receives no channel number, so the fixed input electrolytic is placed
            // on channel 0.
            int QTY = 1;
            return SetCapacitorSocket("16TQC68M", 0, ElementRoles.CapacitorInBulk, QTY);
        }



        #endregion

        #region MakeCalculations

        /// <summary>
        /// Selects the RSet resistor from the output voltage
        /// </summary>
        protected override OperationResult Decouple(int ChannelNum)
        {
            // The ResistorCompTopDivider socket is sized from Vout. The table points (5.0, 267),
            // (3.3, 453), (2.5, 665), (1.8, 1130), (1.5, 1620) and (1.2, 2870) are used as they
            // stand at exactly those voltages, GetLinearInterpolation is called between
            // neighbouring points, and values at or beyond either end take 267 or 2870.
            OperationResult or = new OperationResult(true, "\nDecouple Routine Started.");

            Socket s = Channels.getSocket(ChannelNum, ElementRoles.ResistorCompTopDivider);
            s.Target.WattageMax = Resistor.SixteenthWatt;
            double rBiasVal = 330000.0;
            double vOut = _DesignSpecToUse.GetChannel(ChannelNum).Vout;
            // The branches cover every non-NaN Vout. The equality branches apply only when Vout
            // lands exactly on a table voltage; for example 2.5 gives 665 without interpolation.
            if (vOut >= 5.0)
            {
                rBiasVal = 267.0;
            }
            else if (vOut > 3.3 && vOut < 5.0)
            {
                rBiasVal = DesignCalculations.GetLinearInterpolation(5.0, 267.0, 3.3, 453.0, vOut);
            }
            else if (vOut == 3.3 )
            {
                rBiasVal = 453.0;
            }
            else if (vOut > 2.5 && vOut < 3.3)
            {
                rBiasVal = DesignCalculations.GetLinearInterpolation(3.3, 453.0, 2.5, 665.0, vOut);
            }
            else if (vOut == 2.5)
            {
                rBiasVal = 665.0;
            }
            else if (vOut > 1.8 && vOut < 2.5)
            {
                rBiasVal = DesignCalculations.GetLinearInterpolation(2.5, 665.0, 1.8, 1130.0, vOut);
            }
            else if (vOut == 1.8)
            {
                rBiasVal = 1130.0;
            }
            else if (vOut > 1.5 && vOut < 1.8)
            {
                rBiasVal = DesignCalculations.GetLinearInterpolation(1.8, 1130.0, 1.5, 1620.0, vOut);
            }
            else if (vOut == 1.5)
            {
                rBiasVal = 1620.0;
            }
            else if (vOut > 1.2 && vOut < 1.5)
            {
                rBiasVal = DesignCalculations.GetLinearInterpolation(1.5, 1620.0, 1.2, 2870.0, vOut);
            }
            else if (vOut <= 1.2)
            {
                rBiasVal = 2870.0;
            }

            // The target is the closest standard resistor value to the table result, and
            // SelectVirtualResistorForRole then picks a 1% sixteenth-watt part at that value.
            s.Target.ValueMax = DesignCalculations.FindStandardValueResistor(rBiasVal, StandardValueOptions.FindClosest);
                
            //find actual
            or = SelectVirtualResistorForRole(ChannelNum, ElementRoles.ResistorCompTopDivider, s.Target.ValueMax , Resistor.SixteenthWatt, ToleranceSpecifications.OnePercent);
            or.AddToUserMessage("RSet resistor selected");

            return new OperationResult(true, "");
        }

        protected override OperationResult CalculateResistorSpecForTimingResistor(int ChannelNum)
        {
            // RT is sized from Vout in the same way: 165000 at 5.0 V or above, interpolated to
            // 332000 at 3.3 V and to 1000000 at 2.5 V. Below 2.5 V the socket gets an open
            // resistor instead, and the vOut >= 2.5 guard below skips the standard-value
            // selection.
            OperationResult or = new OperationResult(true, "\nCalculateResistorSpecForTimingResistor Routine Started.");
            Socket s = Channels.getSocket(ChannelNum, ElementRoles.ResistorTiming);

            s.Target.WattageMax = Resistor.SixteenthWatt;
            // IsNeeded is set before the table, so it stays true even when the open-resistor
            // branch is taken below 2.5 V.
            s.Target.IsNeeded = true;

            double rTval = 100000.0;
            double vOut = _DesignSpecToUse.GetChannel(ChannelNum).Vout;
            if (vOut >= 5.0)
            {
                rTval = 165000.0;
            }
            else if (vOut > 3.3 && vOut < 5.0)
            {
                rTval = DesignCalculations.GetLinearInterpolation(5, 165000.0, 3.3, 332000.0, vOut);
            }
            else if (vOut == 3.3)
            {
                rTval = 332000.0;
            }
            else if (vOut > 2.5 && vOut < 3.3)
            {
                rTval = DesignCalculations.GetLinearInterpolation(3.3, 332000.0, 2.5, 1000000.0, vOut);
            }
            else if (vOut == 2.5)
            {
                rTval = 1000000.0;
            }
            else if (vOut < 2.5)
            {
                this.SelectOpenResitorForRole(ChannelNum, ElementRoles.ResistorTiming);
            }


            if (vOut >= 2.5)
            {
                s.Target.ValueMax = DesignCalculations.FindStandardValueResistor(rTval, StandardValueOptions.FindClosest);
                
                //find actual
                or = SelectVirtualResistorForRole(ChannelNum, ElementRoles.ResistorTiming, s.Target.ValueMax, Resistor.SixteenthWatt, ToleranceSpecifications.OnePercent);
            }
            or.AddToUserMessage("RT resistor selected");

            return new OperationResult(true, "");
        }

        #endregion
    
        #region Calculations & Design Requirements

               /// <summary>
        /// used for device design, need to signal the GUi that it is not availalbe
        /// </summary>
        /// <returns></returns>
        public override bool SkipLoopCalculations()
        {
            // Loop calculations are always skipped for this device, while DisplayLoopMeasuredData
            // returning true tells the GUI to show measured loop data.
            return true;
        }

        /// <summary>
        /// used for device design, the GUI looks at this when processing output
        /// </summary>
        /// <returns></returns>
        public override bool DisplayLoopMeasuredData()
        {
            return true;
        }

        
        /// <summary>
        /// used for device simulation, signals GUI wether to print efficiency calculations
        /// </summary>
        /// <returns></returns>
        public override bool IsEfficiencyCalculated()
        {
            // Efficiency is not calculated for this device, so the GUI is told not to print it.
            return false;
        }

        protected override OperationResult CalculateInductorSpecsForInductorSelection(DesignInput theInputSpec, int ChannelNumber, DesignPreference thePrefs)
        {
            // No inductor spec is calculated because HasInternalInductor is true; SelectInductor
            // supplies the part directly.
            return new OperationResult(true, "This device has Internal inductor.");
        }
        protected override OperationResult SelectInductor(DesignInput theInputSpec, int ChannelNum, DesignCalculations CalculationsForSelection)
        {
            // A fixed Inductor with constant DCR, inductance and current ratings is put in the
            // channel's Inductor socket, so later calculations see these values instead of a
            // selected part.
            Inductor ind = new Inductor();
            ind.DCR = .013;
            ind.Value = 1.125e-6;
            ind.RMSCurrentRating = 12.0;
            ind.SatCurrentRating = 12.0;
            Channels.setSocketComponent(ChannelNum, ElementRoles.Inductor, ind);

            return new OperationResult(true, "Fixed internal inductor for this device.");
        }

        /// <summary>
        /// This determines whether inductor internal is true.
        /// </summary>
        protected override bool HasInternalInductor
        {
            get { return true; }
        }

        protected override OperationResult CalculateSpecForCompensationSelection(DesignInput theInputsSpec, int ChannelNum, DesignPreference thePrefs)
        {
            // No compensation divider is sized; the call only reports success.
            return new OperationResult(true, "No divider.");
        }

        protected override OperationResult CalculateSpecForUVLOComponentSelection(int ChannelNum)
        {
            OperationResult or = new OperationResult(true, "\nCalculateSpecForUVLOComponentSelection routine started.");

            double rTop = 0.0; 
            double rBot = 0.0;
            // VinMin comes from the user input spec, not from _DesignSpecToUse; it is nullable,
            // and .Value throws InvalidOperationException if the user left it empty.
            double userValue = _DesignSpecUserInput.GetChannel(ChannelNum).VinMin.Value;
            // The top value is always 68.1 and the bottom comes from half-volt VinMin bands, with
            // a higher VinMin giving a smaller bottom value. For example VinMin 7.2 falls in the
            // 7.0 to 7.5 band and gives 14.0, so after the scaling below the targets are 68100 and
            // 14000.
            if (userValue >= 10.0)
            {
                rTop = 68.1; rBot = 9.31;
            }
            else if (userValue >= 9.5 && userValue < 10.0)
            {
                rTop = 68.1; rBot = 9.76;
	        }
            else if (userValue >= 9.0 && userValue < 9.5)
            {
                rTop = 68.1; rBot = 10.5;
	        }
            else if (userValue >= 8.5 && userValue < 9.0)
            {
                rTop = 68.1; rBot = 11.3;
	        }
            else if (userValue >= 8.0 && userValue < 8.5)
            {
                rTop = 68.1; rBot = 12.1;
	        }
            else if (userValue >= 7.5 && userValue < 8.0)
            {
                rTop = 68.1; rBot = 13.0;
	        }
            else if (userValue >= 7.0 && userValue < 7.5)
            {
                rTop = 68.1; rBot = 14.0;
	        }
            else if (userValue >= 6.5 && userValue < 7.0 )
            {
                rTop = 68.1; rBot = 15.4;
	        }
            else if (userValue >= 6.0 && userValue < 6.5 )
            {
                rTop = 68.1; rBot = 16.9;
	        }
            else if (userValue >= 5.5 && userValue < 6.0 )
            {
                rTop = 68.1; rBot = 18.7;
	        }
            else if (userValue < 5.5)
            {
                rTop = 68.1; rBot = 21.5;
	        }

            // Each line multiplies in place and assigns the same product back, so the net effect
            // is a single scaling by 1000.
            rTop = rTop *= 1000;
            rBot = rBot *= 1000;


            // Only the targets are set: the closest standard value and a sixteenth-watt rating for
            // each UVLO divider resistor.
            Channels.getSocket(ChannelNum, ElementRoles.ResistorUVLOTopDivider).Target.ValueMax = DesignCalculations.FindStandardValueResistor(rTop, StandardValueOptions.FindClosest);
            Channels.getSocket(ChannelNum, ElementRoles.ResistorUVLOTopDivider).Target.WattageMax = Resistor.SixteenthWatt;

            Channels.getSocket(ChannelNum, ElementRoles.ResistorUVLOBotDivider).Target.ValueMax = DesignCalculations.FindStandardValueResistor(rBot, StandardValueOptions.FindClosest);
            Channels.getSocket(ChannelNum, ElementRoles.ResistorUVLOBotDivider).Target.WattageMax = Resistor.SixteenthWatt;

 
            or.AddToUserMessage("UVLO component values calculated.");


            return new OperationResult(true, "UVLO component values calculated.");
        }

        protected override OperationResult CalculateSpecForSlowStartComponentSelection(int ChannelNum)
        {
            
            // The soft-start time is scaled by 1000 before banding. The defaults' value is the
            // fallback, a positive user value takes priority, and otherwise a positive value in
            // _DesignSpecToUse is used. For example 0.005 scales to 5.0, lands in the 4.6 to 6.4
            // band and gives 0.010e-6 before rounding to the closest standard capacitor.
            double tssVal = _DesignSpecDefaults.SoftStartTime * Math.Pow(10.0, 3.0);
            if (_DesignSpecUserInput.SoftStartTime != null && _DesignSpecUserInput.SoftStartTime > 0.0)
            {
                tssVal = ((double)_DesignSpecUserInput.SoftStartTime * Math.Pow(10.0, 3.0));
            }
            else if (_DesignSpecToUse.SoftStartTime > 0)
            {
                tssVal = _DesignSpecToUse.SoftStartTime * Math.Pow(10.0, 3.0);
            }

            double cssVal = 0.0;

            // The bands run from high to low and every non-NaN scaled time matches one; times
            // under 1.9 get the smallest value, 0.0001e-6.
            if (tssVal >= 9.8)
            {
                cssVal = 0.025e-6;
            }
            else if (tssVal >= 8.8 && tssVal < 9.8)
            {
                cssVal = 0.022e-6;
	        }
            else if (tssVal >= 6.4 && tssVal < 8.8)
            {
                cssVal = 0.015e-6;
	        }
            else if (tssVal >= 4.6 && tssVal < 6.4)
            {
                cssVal = 0.010e-6;
	        }
            else if (tssVal >= 2.8 && tssVal < 4.6)
            {
                cssVal = 0.0047e-6;
	        }
            else if (tssVal >= 1.9 && tssVal < 2.8)
            {
                cssVal = 0.0022e-6;
	        }
            else if (tssVal < 1.9)
            {
                cssVal = 0.0001e-6;
	        }

            Socket s = Channels.getSocket(ChannelNum, ElementRoles.CapacitorSlowStart);
            // Only the capacitor's target value is set here; no wattage is set and no part is
            // chosen for the slow-start socket.
            s.Target.ValueMax = DesignCalculations.FindStandardValueCapacitor(cssVal, StandardValueOptions.FindClosest);

            return new OperationResult(true, "Slow Start Component values Calculated.");
        }
        #endregion
    }
}
