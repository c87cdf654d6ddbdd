using System;

using SwitcherPro;
using SwitcherPro.BusinessLayer.Enumerations;
using SwitcherPro.BusinessLayer.Design;
using static SwitcherPro.BusinessLayer.Design.DesignEngine;
using SwitcherPro.BusinessLayer.GainPhaseCalculators;
using SwitcherPro2008.DataSets;

using System.Data;
using SwitcherPro.BusinessLayer.AnalogCalculations.GateVoltage;


namespace SwitcherPro.BusinessLayer.LoPwrDCParts
{
    /// <summary>
    /// Design derived from "DesignBoost" and made for the TPS55332 controller.
    /// </summary>
    public class DesignTPS55332 : DesignBoost
    {
        #region Constructor(s)

        /// <summary>Constructs an object and points to external source for operational data.</summary>
        public DesignTPS55332()
            :
            
            base()
        {
            this.GateVoltageBehaviorHighSide = new GateVoltageClamped(0, 6, 0, 1);
            this.GateVoltageBehaviorLowSide = new GateVoltageClamped(0, 6, 0, 1);


            //default schematic sourced from database...
            SwitcherPro2008.DataSets.DesignDataSetTableAdapters.SchematicsTableAdapter ta = new SwitcherPro2008.DataSets.DesignDataSetTableAdapters.SchematicsTableAdapter();
            int? temp = 0;

            // The query returns the schematic id through the ref argument, and .Value below needs
            // it to be non-null.
            ta.GetDataByBasePartReference("TPS55332", ref temp);
            _SchematicID = temp.Value;
            // Needs _SchematicID set first, since the schematic is loaded for that id.
            base.LoadSchematicXamlFile();
           
            _DesignSpecDefaults = new DesignInput(
                1,                                      //# of channels...
                SwitcherPro.BusinessLayer.Enumerations.DesignPriorities.Efficiency,
                SwitcherPro.BusinessLayer.Enumerations.ElementTypes.CapAluminum,
                false,      //LockInputVoltage
                false,
                true,
                true,
                0.60 / 75,
                true,       //UseStandardMagneticValues
                25,         //DegCAmbient
                500000,     //FrequencySwitching
                ControllerApplicationTypes.Simple,
                0           //inrushCurrent
                );


            DesignInputChannel input = new DesignInputChannel(
                26,             //V in max
                3.6,            //V in Min
                24,             //Vout
                .5,             //IOut in amps
                .001,           //Voltage Ripple Max
                5,              //Enable Voltage
                .48,            //Controller RDSON Max
                .3,             //Controller RDSON Min
                10,             //PCB trace resistance
                4,              //Efficiency
                10,             //Omega wire harness
                45,             //Degree C of hottest / expected solutions component
                1               //Over current
                );


            // Replaces channel 0 of the defaults with the values above. The default has one
            // channel.
            _DesignSpecDefaults.SetChannel(0, input);           
        }
       

        #endregion

        #region Designator Origin Specification and methods.

        /// <summary>
        /// Enumeration of the Potential Elements in this Controller's Architecture/Circuit Design 
        /// </summary>
        public enum ElementPositions
        {
            /// <summary>
            /// Values are positional indexes shared with DefaultRefDes, so the Nth entry here takes
            /// the Nth designator there (Controller is U1, CapDelay is C1, CapCompC6 is C3,
            /// ResCompR3 is R6, CapCompC7 is C8). Inserting or reordering a member shifts every
            /// label after it.
            /// </summary>
            Controller  = 0,
            CapDelay,
            CapInHighFreq, 
            Inductor, 
            DiodeRectifier,
            CapCompC6,
            CapOutHighFreq,
            ResRst,
            CapOutBulk,
            ResDividerOutputTop,
            ResDividerOutputBottom,
            ResTiming,
            ResSlew,
            CapSlowStart,
            ResCompR3,
            CapBoot,
            CapCompC7,
            ResRSTTopDivider,
            ResRSTBotDivider            
        }

        /// <summary>
        ///  Enumerations of the part designators for this circuit and this controller.
        /// </summary>
        public enum DefaultRefDes
        {
            /// <summary>
            /// Must stay parallel to ElementPositions by numeric value. Designators are looked up
            /// by position, so a label here names the board part, not the compensation role name
            /// (role C6 is C3, role R3 is R6).
            /// </summary>
            U1 = 0, C1, C2, L1, D1,
            C3, C4, R3, C5, R1,
            R2, R4, R5, C6, R6,
            C7, C8, R7, R8
        }


        #endregion

        #region Overrides to support Design Methods

        /// <summary>
        /// Translates system Role enumeration to system architectural element position.
        /// </summary>
        /// <param name="Role">An enumeration item of Role. only one element of each role.</param>
        /// <returns>The Element position in that Role</returns>
        public override int GetPartPositionByRole(int ChannelNum, ElementRoles Role)
        {

            int ElementPosition = -1;
            switch (Role)
            {
                case ElementRoles.Controller:
                    ElementPosition = (int)DesignTPS55332.ElementPositions.Controller;
                    break;
                case ElementRoles.CapacitorInHighFreq:
                    ElementPosition = (int)DesignTPS55332.ElementPositions.CapInHighFreq;
                    break;
                case ElementRoles.Inductor:
                    ElementPosition = (int)DesignTPS55332.ElementPositions.Inductor;
                    break;
                case ElementRoles.DiodeRectifier:
                    ElementPosition = (int)DesignTPS55332.ElementPositions.DiodeRectifier;
                    break;
                case ElementRoles.CapacitorCompC6:
                    ElementPosition = (int)DesignTPS55332.ElementPositions.CapCompC6;
                    break;
                case ElementRoles.CapacitorCompC7:
                    ElementPosition = (int)DesignTPS55332.ElementPositions.CapCompC7;
                    break;
                case ElementRoles.ResistorCompR3:
                    ElementPosition = (int)DesignTPS55332.ElementPositions.ResCompR3;
                    break;
                case ElementRoles.ResistorRst:
                    ElementPosition = (int)DesignTPS55332.ElementPositions.ResRst;
                    break;
                case ElementRoles.ResistorCompTopDivider:
                    ElementPosition = (int)DesignTPS55332.ElementPositions.ResDividerOutputTop;
                    break;
                case ElementRoles.ResistorCompBotDivider:
                    ElementPosition = (int)DesignTPS55332.ElementPositions.ResDividerOutputBottom;
                    break;
                case ElementRoles.CapacitorOutBulk:
                    ElementPosition = (int)DesignTPS55332.ElementPositions.CapOutBulk;
                    break;
                case ElementRoles.CapacitorOutHighFreq:
                    ElementPosition = (int)DesignTPS55332.ElementPositions.CapOutHighFreq;
                    break;
                case ElementRoles.ResistorTiming:
                    ElementPosition = (int)DesignTPS55332.ElementPositions.ResTiming;
                    break;
                case ElementRoles.ResistorSlew:
                    ElementPosition = (int)DesignTPS55332.ElementPositions.ResSlew;
                    break;
                case ElementRoles.CapacitorSlowStart:
                    ElementPosition = (int)DesignTPS55332.ElementPositions.CapSlowStart;
                    break;
                case ElementRoles.CapacitorBoot:
                    ElementPosition = (int)DesignTPS55332.ElementPositions.CapBoot;
                    break;
                case ElementRoles.CapacitorDelay:
                    ElementPosition = (int)DesignTPS55332.ElementPositions.CapDelay;
                    break;
                case ElementRoles.ResistorRSTTopDivider:
                    ElementPosition = (int)DesignTPS55332.ElementPositions.ResRSTTopDivider;
                    break;
                case ElementRoles.ResistorRSTBotDivider:
                    ElementPosition = (int)DesignTPS55332.ElementPositions.ResRSTBotDivider;
                    break;                    
                // Roles with no socket in this circuit, such as current sense, C8 and R5, return
                // -1.
                default:
                    ElementPosition = -1;
                    break;
            }
            return (ElementPosition);
        }

        /// <summary>
        /// Translates system architectural element position to system Role enumeration.
        /// </summary>
        /// <param name="Pos">An block element index number.</param>
        /// <returns>The Role of that block element</returns>
        public override ElementRoles GetRoleByPartPosition(int Pos)
        {   
            ElementPositions ElementPosition;
            // Casting an int to an enum does not check range. Out-of-range values reach the
            // default case and give RoleNotDefined rather than the catch.
            try { ElementPosition = (ElementPositions)Pos; }
            catch (Exception)
            {
                return ElementRoles.RoleNotDefined;
            }
            ElementRoles Role = ElementRoles.RoleNotDefined;            

            switch (ElementPosition)
            {
                case ElementPositions.Controller:
                    Role = ElementRoles.Controller;
                    break;
                case ElementPositions.CapInHighFreq:
                    Role = ElementRoles.CapacitorInHighFreq;
                    break;
                case ElementPositions.CapOutHighFreq:
                    Role = ElementRoles.CapacitorOutHighFreq;
                    break;
                case ElementPositions.Inductor:
                    Role = ElementRoles.Inductor;
                    break;
                case ElementPositions.DiodeRectifier:
                    Role = ElementRoles.DiodeRectifier;
                    break;
                case ElementPositions.CapCompC6:
                    Role = ElementRoles.CapacitorCompC6;
                    break;
                case ElementPositions.CapCompC7:
                    Role = ElementRoles.CapacitorCompC7;
                    break;
                case ElementPositions.ResCompR3:
                    Role = ElementRoles.ResistorCompR3;
                    break;
                case ElementPositions.CapBoot:
                    Role = ElementRoles.CapacitorBoot;
                    break;                
                case ElementPositions.ResDividerOutputTop:
                    Role = ElementRoles.ResistorCompTopDivider;
                    break;
                case ElementPositions.ResDividerOutputBottom:
                    Role = ElementRoles.ResistorCompBotDivider;
                    break;
                case ElementPositions.CapOutBulk:
                    Role = ElementRoles.CapacitorOutBulk;
                    break;
                case ElementPositions.CapDelay:
                    Role = ElementRoles.CapacitorDelay;
                    break;
                case ElementPositions.CapSlowStart:
                    Role = ElementRoles.CapacitorSlowStart;
                    break;
                case ElementPositions.ResRst:
                    Role = ElementRoles.ResistorRst;
                    break;
                case ElementPositions.ResSlew:
                    Role = ElementRoles.ResistorSlew;
                    break;
                case ElementPositions.ResTiming:
                    Role = ElementRoles.ResistorTiming;
                    break;
                case ElementPositions.ResRSTBotDivider:
                    Role = ElementRoles.ResistorRSTBotDivider;
                    break;
                case ElementPositions.ResRSTTopDivider:
                    Role = ElementRoles.ResistorRSTTopDivider;
                    break;
                default:
                    Role = ElementRoles.RoleNotDefined;
                    break;
            }          
            return (Role);            
        }

        /// <summary>
        /// Returns default reference designator for a part in this current Controller topology.
        /// </summary>
        /// <param name="Position">Number representing the part index.</param>
        /// <returns>string representing the Default Reference Designator</returns>
        public override string GetDefaultRefDesByPosition(int Position)        
        {
            // Positions outside the enum, including negatives, give "NoRefDes".
            if (System.Enum.IsDefined(typeof(DesignTPS55332.DefaultRefDes), Position))            
            {           
                return ((DesignTPS55332.DefaultRefDes)Position).ToString(System.Globalization.CultureInfo.InvariantCulture);                
            }
            else
            {
                return "NoRefDes";
            }                        
        }

        /// <summary>
        /// This method provides a way to enumerate fields of this type.
        /// </summary>
        /// <returns>The values of the enumeration ElementPositions.</returns>
        public override Array GetElementPositionsEnumerationArray()
        {
            return Enum.GetValues(typeof(DesignTPS55332.ElementPositions));
        }


        /// <summary>        
        /// Returns the read only status for the socket at this Position
        /// </summary>
        /// <param name="Pos">Number representing the part index.</param>
        /// <returns>True if this socket is read only for this design.</returns>
        public override bool GetSocketReadOnlyInfoByPosition(int Pos)
        {
            bool ReadOnly = false;

            // Any position other than the controller, including out-of-range ones, is editable.
            DesignTPS55332.ElementPositions _Pos = (DesignTPS55332.ElementPositions)Pos;
            switch (_Pos)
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
        /// Returns SocketType for this position denoted.
        /// </summary>
        /// <param name="Pos">Position to specify the socket type in.</param>
        /// <returns>Enumerated type of Socket Type for the Socket at this Position.</returns>
        public override SocketTypes GetSocketTypeByPosition(int Pos)
        {
            ElementPositions ElementPosition;
            try { ElementPosition = (ElementPositions)Pos; }
            catch (Exception)
            {
                return SocketTypes.NotDefined;
            }
            SocketTypes SockType = SocketTypes.NotDefined;

            switch (ElementPosition)
            {
                // Only the divider bottom is the output-divider socket. The divider top is grouped
                // with compensation because its value comes from the compensation calculation.
                case ElementPositions.ResDividerOutputBottom:
                    SockType = SocketTypes.OuputVoltageDivider;
                    break;
                case ElementPositions.CapCompC6:
                case ElementPositions.ResDividerOutputTop:
                case ElementPositions.ResCompR3:
                case ElementPositions.CapCompC7:
                    SockType = SocketTypes.Compensation;
                    break;

                // Fixed support parts chosen in Decouple keep their values, and only their labels
                // can be edited.
                case ElementPositions.CapDelay:
                case ElementPositions.ResRst:
                case ElementPositions.ResTiming:
                case ElementPositions.ResSlew:
                case ElementPositions.CapSlowStart:
                case ElementPositions.CapBoot:
                case ElementPositions.ResRSTTopDivider:
                case ElementPositions.ResRSTBotDivider:                
                    SockType = SocketTypes.OnlyLabelCanBeChanged;
                    break;
                default:
                    SockType = SocketTypes.Normal;
                    break;
            }
            return SockType;
        }

        #endregion

        #region Select Components: Overrides for specific part selection for this design

        /// <summary>
        /// Standard parts selection/decoupling.
        /// </summary>
        /// <param name="ChannelNum">A design may have more than one channel.</param>
        /// <returns>An indication of success along with a message (or failure indication with message)</returns>
        protected override OperationResult Decouple(int ChannelNum)
        {
            OperationResult OpRes = new OperationResult(true, "\nDecouple Routine Started.");
            OperationResult AdditionOpRes;

            //soft start
            double CTSS = 0.47 * Math.Pow(10, -6);
            ToleranceSpecifications Tol = ToleranceSpecifications.TenPercent;
            double MaxVoltage = 16;
            AdditionOpRes = SelectVirtualCapacitorForRole(ChannelNum, ElementRoles.CapacitorSlowStart, CTSS, MaxVoltage, Tol);
            if (!AdditionOpRes.Success) { return (OpRes = OpRes + AdditionOpRes); }
            OpRes.AddToUserMessage("Capacitor Soft start  Selected.");


            //Cap to delay start
            double CD = 2.2 * Math.Pow(10, -9);
            ToleranceSpecifications Tol2 = ToleranceSpecifications.TenPercent;
            double MaxVoltage2 = 50;
            AdditionOpRes = SelectVirtualCapacitorForRole(ChannelNum, ElementRoles.CapacitorDelay, CD, MaxVoltage2, Tol2);
            if (!AdditionOpRes.Success) { return (OpRes = OpRes + AdditionOpRes); }
            OpRes.AddToUserMessage("Delay Cap Selected.");


            //Cap to Boot.
            double CB = 0.1 * Math.Pow(10, -6);
            ToleranceSpecifications Tol3 = ToleranceSpecifications.TenPercent;
            double MaxVoltage3 = 50;
            AdditionOpRes = SelectVirtualCapacitorForRole(ChannelNum, ElementRoles.CapacitorBoot, CB, MaxVoltage3, Tol3);
            if (!AdditionOpRes.Success) { return (OpRes = OpRes + AdditionOpRes); }
            OpRes.AddToUserMessage("Boot Cap Selected.");


            //RST timing Resistor
            double RRst = 2000;
            ToleranceSpecifications Tol4 = ToleranceSpecifications.OnePercent;
            double Watts4 = Resistor.SixteenthWatt;
            AdditionOpRes = SelectVirtualResistorForRole(ChannelNum, ElementRoles.ResistorRst, RRst, Watts4, Tol4);
            if (!AdditionOpRes.Success) { return (OpRes = OpRes + AdditionOpRes); }
            OpRes.AddToUserMessage("RST Res Selected.");

           
            //Slew timing resistor
            double RSlew = 4990;
            ToleranceSpecifications Tol5 = ToleranceSpecifications.OnePercent;
            double Watts5 = Resistor.SixteenthWatt;
            AdditionOpRes = SelectVirtualResistorForRole(ChannelNum, ElementRoles.ResistorSlew, RSlew, Watts5, Tol5);
            if (!AdditionOpRes.Success) { return (OpRes = OpRes + AdditionOpRes); }
            OpRes.AddToUserMessage("Slew Res Selected.");


            //RST divider bottom
            double RDivBot = 10000;
            ToleranceSpecifications Tol6 = ToleranceSpecifications.OnePercent;
            double Watts6 = Resistor.SixteenthWatt;
            AdditionOpRes = SelectVirtualResistorForRole(ChannelNum, ElementRoles.ResistorRSTBotDivider, RDivBot, Watts6, Tol6);
            if (!AdditionOpRes.Success) { return (OpRes = OpRes + AdditionOpRes); }
            OpRes.AddToUserMessage("RST Bottom Divider Resistor Selected.");


            //RST Divider top
            double RDivtop = 10000 * ((_DesignSpecToUse.GetChannel(0).Vout / (0.8)) - 1);
            ToleranceSpecifications Tol7 = ToleranceSpecifications.OnePercent;
            double Watts7 = Resistor.SixteenthWatt;
            AdditionOpRes = SelectVirtualResistorForRole(ChannelNum, ElementRoles.ResistorRSTTopDivider, RDivtop, Watts7, Tol7);
            if (!AdditionOpRes.Success) { return (OpRes = OpRes + AdditionOpRes); }
            OpRes.AddToUserMessage("RST Top Divider Resistor Selected.");

            OpRes.AddToUserMessage("Standard Parts Selection Complete.");

            return OpRes;
        }

        /// <summary>
        /// A method intended to set design in terms of specific frequencies in the sub-system,
        /// this version based users' frequency values passed in through a FrequencyTable.
        /// Compensation components selection is called from this routine also.
        /// An override of the base method so that any controller can run its own version of
        /// this method.
        /// </summary>
        /// <param name="ChannelNum">Identifies a channel in the design to design.</param>
        /// <param name="FreqTable">A frequency table where row content is known about at design time.</param>
        /// <returns>Successful design Message or a DesignError message.</returns>
        public override OperationResult SetDesignCompensationComponentsFromFrequenciesTable(
            int ChannelNum, FrequencyTable FreqTable)
        {
            ///make available the types of frequencies in a row of the DataTable of the selector grid
            FrequencyTypes FreqType = FrequencyTypes.NotDefined;
            double FreqHertz = 0;

            //find max voltage for cap rating calcs...           
            double VoltageMax = CalculatePeakOutputVoltage(ChannelNum);
            // Capacitor voltage rating comes from the peak output voltage, since C6 and C7 share
            // the output node's voltage.
            double VoltageRatingR = Capacitor.FindReasonableVoltageRatingForVoltage(VoltageMax);


            //get the GainPhaseCalculator that matches the controller type and populate w/frequencies...        
            GainPhaseCalculator Gpc = RetrievePopulatedGainPhaseCalculator(this._Controller.ControllerType, ChannelNum);
            //extract frequency labels and frequency values from the DataTable
            for (int i = 0; i < FreqTable.Rows.Count; i++)
            {
                // Each row must carry an integer FrequencyType and a numeric Value in
                // invariant-culture text. A row that fails to parse throws rather than being
                // skipped. For a repeated type, the last row wins.
                FreqType = (FrequencyTypes)int.Parse(FreqTable.Rows[i]["FrequencyType"].ToString(),
                    System.Globalization.CultureInfo.InvariantCulture);
                FreqHertz = double.Parse(Convert.ToString(FreqTable.Rows[i]["Value"], System.Globalization.CultureInfo.InvariantCulture), System.Globalization.CultureInfo.InvariantCulture);
                // Rows of an unlisted type, other than NotDefined, fall through every branch and
                // change nothing.
                if (FreqType != FrequencyTypes.NotDefined)
                {                    
                    if (FreqType == FrequencyTypes.FirstPole)
                    {
                        Gpc.Fp1 = FreqHertz;
                    }
                    else if (FreqType == FrequencyTypes.FirstZero)
                    {
                        Gpc.Fz1 = FreqHertz;
                    }
                    else if (FreqType == FrequencyTypes.SecondPole)
                    {
                        Gpc.Fp2 = FreqHertz;
                    }
                    else if (FreqType == FrequencyTypes.SecondZero)
                    {
                        Gpc.Fz2 = FreqHertz;
                    }
                    else if (FreqType == FrequencyTypes.FreqIntCrossOver)
                    {
                        Gpc.Fint = FreqHertz;
                    }
                }
            }
            // Type 3 is chosen only when both the second pole and second zero are nonzero. Any
            // other combination, including just one of them set, runs the Type 2 path below.
            if ((Gpc.Fp2 != 0) && (Gpc.Fz2 != 0))
            {
                //Type 3 compensation design
                return  base.SetDesignCompensationComponentsFromFrequenciesTable(ChannelNum, FreqTable);
            }
            else
            {
                //Fz2 and Fp2 are zero means the design is a Type 2 design
                ///respond to the remaining frequencies given them by determine needed comp
                ///components and eventually filling in design sockets...

                ///calculate and load type2 (the only frequencies possible) compensation values...
                Gpc.CalcType2CompensationValuesForWhatIfCaseBasedOnFreq();

                //update design data about compensation components...R1 part of RDivider!
                Socket SockTarget = this.Channels.getSocket(ChannelNum, ElementRoles.ResistorCompTopDivider);
                SockTarget.Target.ValueMax = Gpc.R1;
                SockTarget.Target.WattageMax = Resistor.SixteenthWatt;

                SockTarget = this.Channels.getSocket(ChannelNum, ElementRoles.ResistorCompBotDivider);
                SockTarget.Target.ValueMax = Gpc.R2;
                // The computed R2 is written first and then replaced by the nearest standard value
                // not above it. R1 above is left unrounded.
                SockTarget.Target.ValueMax = DesignCalculations.FindStandardValueResistor(
                    SockTarget.Target.ValueMax, StandardValueOptions.FindSmallerOrEqual);
                SockTarget.Target.WattageMax = Resistor.SixteenthWatt;

                SockTarget = this.Channels.getSocket(ChannelNum, ElementRoles.ResistorCompR3);
                SockTarget.Target.ValueMax = Gpc.R3;
                // R3, C6 and C7 take the closest standard value here. The new-design path rounds
                // the same parts to the next smaller value instead.
                SockTarget.Target.ValueMax = DesignCalculations.FindStandardValueResistor(
                    SockTarget.Target.ValueMax, StandardValueOptions.FindClosest);
                SockTarget.Target.WattageMax = Resistor.SixteenthWatt;

                Socket Sock6 = this.Channels.getSocket(ChannelNum, ElementRoles.CapacitorCompC6);
                Sock6.Target.ValueMax = Gpc.C6;
                Sock6.Target.ValueMax = DesignCalculations.FindStandardValueCapacitor(Sock6.Target.ValueMax, 
                    StandardValueOptions.FindClosest);
                Sock6.Target.VoltageMax = VoltageMax;
                Sock6.Target.VoltageRatingTarget = VoltageRatingR;

                Socket Sock7 = this.Channels.getSocket(ChannelNum, ElementRoles.CapacitorCompC7);
                Sock7.Target.ValueMax = Gpc.C7;
                Sock7.Target.ValueMax = DesignCalculations.FindStandardValueCapacitor(Sock7.Target.ValueMax, 
                    StandardValueOptions.FindClosest);
                Sock7.Target.VoltageMax = VoltageMax;
                Sock7.Target.VoltageRatingTarget = VoltageRatingR;  
              


                ///select the compensation components...
                this.SelectCompensationComponents(this._DesignSpecToUse, ChannelNum, this._DesignCalcs);
                return (new OperationResult(true, "Frequency Values Loaded into design."));
            }

        }

        /// <summary>
        /// Calculates the compensation spec that is used in the design after
        /// focused calculations take up the task of adding more error factor 
        /// for this particular design.
        /// </summary>
        /// <param name="theInputsSpec">Calculations refer to the input spec.</param>
        /// <param name="ChannelNum">Identifies a channel in the design.</param>
        /// <param name="thePrefs">Design preferences.</param>
        /// <returns>An op res indicating success and a message.</returns>
        protected override OperationResult CalculateSpecForCompensationSelection(
            DesignInput theInputsSpec, int ChannelNum, DesignPreference thePrefs)
        {
            DesignInputChannel DIC = theInputsSpec.GetChannel(ChannelNum);
            OperationResult OpRes;
            bool TwoZerosNeeded = false;

            //find max voltage for cap rating calcs...           
            double VoltageMax = CalculatePeakOutputVoltage(ChannelNum);
            double VoltageRatingR = Capacitor.FindReasonableVoltageRatingForVoltage(VoltageMax);

            //gain phase calculator object to contain calcs for this part during this phase of design...
            GainPhaseCalculatorTPS55332 Gpc = (GainPhaseCalculatorTPS55332)
                RetrievePopulatedGainPhaseCalculator(this._Controller.ControllerType, ChannelNum);

            ///Stage 1: One Zero Compensation calculations
            ///Attempt to compensate with only Fz1, if this attempt fails to calc
            ///the problem backs up to 2 Zero compensation.            
            OpRes = Gpc.CalcType2CompensationValuesForNewDesign();
            if (!OpRes.Success)
            {
                OpRes = Gpc.CalcType3CompensationValuesForNewDesign();
                if (!OpRes.Success) { return OpRes; }
                TwoZerosNeeded = true;
            }
            else { TwoZerosNeeded = false; }
            
            //R3
            Socket Sock;
            // Rounded down, so the placed R3 never exceeds the calculated value.
            double Val = DesignCalculations.FindStandardValueResistor(Gpc.R3, StandardValueOptions.FindSmaller);
            Sock = this.Channels.getSocket(ChannelNum, ElementRoles.ResistorCompR3);
            Sock.Target.ValueMax = Val;
            Sock.Target.WattageMax = Resistor.SixteenthWatt;

            //Cap 6
            Socket Sock6 = this.Channels.getSocket(ChannelNum, ElementRoles.CapacitorCompC6);
            Sock6.Target.ValueMax = Gpc.C6;
            Sock6.Target.ValueMax = DesignCalculations.FindStandardValueCapacitor(Sock6.Target.ValueMax,
                StandardValueOptions.FindSmaller);
            Sock6.Target.VoltageMax = VoltageMax;
            Sock6.Target.VoltageRatingTarget = VoltageRatingR;

            //Cap 7
            Socket Sock7 = this.Channels.getSocket(ChannelNum, ElementRoles.CapacitorCompC7);
            Sock7.Target.ValueMax = Gpc.C7;
            Sock7.Target.ValueMax = DesignCalculations.FindStandardValueCapacitor(Sock7.Target.ValueMax,
                StandardValueOptions.FindSmaller);
            Sock7.Target.VoltageMax = VoltageMax;
            Sock7.Target.VoltageRatingTarget = VoltageRatingR;
            

            ///Stage 2: Twozero compensation components

            if (TwoZerosNeeded == true)
            {
                ///2nd cap 8
                Val = DesignCalculations.FindStandardValueCapacitor(Gpc.C8, StandardValueOptions.FindClosest);
                // Sock6 is reused here for the C8 socket, so the C6 target must be fully set
                // before this point.
                Sock6 = this.Channels.getSocket(ChannelNum, ElementRoles.CapacitorCompC8);
                Sock6.Target.ValueMax = Val;
                Sock6.Target.VoltageMax = VoltageMax;
                Sock6.Target.VoltageRatingTarget = VoltageRatingR;

                //R5
                Val = DesignCalculations.FindStandardValueResistor(Gpc.R5, StandardValueOptions.FindSmaller);
                Sock = this.Channels.getSocket(ChannelNum, ElementRoles.ResistorCompR5);
                Sock.Target.ValueMax = Val;
                Sock.Target.WattageMax = Resistor.SixteenthWatt;
            }

            return new OperationResult(true, "\nCompensation Calculation Complete.");
        }

        /// <summary>
        /// Gives an idea of what crossover to target in a design.
        /// </summary>
        /// <param name="SwitchingFreq">Value of the switching frequency in Hz.</param>
        /// <returns>The target crossover frequency.</returns>
        protected override double CalculateFrequencyCrossOverTarget(double SwitchingFreq)
        {
            // Fixed 50 kHz, whatever the switching frequency passed in.
            return 50000; //generally a constant
        }

        /// <summary>
        /// A helper method specialized so the useful values can be
        /// extracted from this design's calculations and handed off for
        /// later use with the current model.
        /// </summary>
        /// <param name="ContType">The controller type.</param>
        /// <param name="ChannelNum">Identifies a channel in the design.</param>
        /// <returns>The populated gain phase calculator.</returns>
        protected override GainPhaseCalculator RetrievePopulatedGainPhaseCalculator
            (ControllerTypes ContType, int ChannelNum)
        {
            // The cast requires the base to return a TPS55332 calculator for this controller type.
            // Any other type throws InvalidCastException.
            GainPhaseCalculatorTPS55332 Gpc = (GainPhaseCalculatorTPS55332)
                base.RetrievePopulatedGainPhaseCalculator(ContType, ChannelNum);

            //sense resistors...            
            if (this.Channels.getSocketComponent(ChannelNum, ElementRoles.ResistorCurrentSense) == null)
            {
                Gpc._ResSense = 0.055;
            }
            else
            {
                //populate the ResistorSense from the design then...
                Gpc._ResSense = ((Resistor)this.Channels.getSocketComponent(ChannelNum, ElementRoles.ResistorCurrentSense)).Value;
            }
           
            Gpc._DutyCycle =  this.Channels.getCalculation(ChannelNum).DutyCycleMax;
            // Uses ripple from the inductor's VinMin calculation, together with the maximum duty
            // cycle. Both must already be computed for this channel before this call.
            Gpc._inductorPeakToPeakCurrent = Channels.getSocket(ChannelNum, ElementRoles.Inductor).ActualCalulatedWithVinMin.PeakToPeakCurrent;
            // The offset comes from VinMin and IoutMax, the worst case for a boost input current.
            Gpc._inductorCurrentOffset = AnalogCalculations.GenericRMSCurrentHelper.RMSCurrentHelper.IoffsetBoost(this._DesignSpecToUse.GetChannel(ChannelNum).VinMin,
                                                                  this._DesignSpecToUse.GetChannel(ChannelNum).IoutMax,
                                                                  Gpc._DutyCycle,
                                                                  Gpc._inductorPeakToPeakCurrent);
            
            return Gpc;
        }


        private double _CalculateCurrentSenseResistorValue()
        {
            // Same 0.055 ohm as the placeholder used when no sense resistor is placed.
            double R = 0.055;
            return DesignCalculations.FindStandardValueResistor(R, StandardValueOptions.FindClosest);

        }

        /// <summary>
        /// Selects the timing resistor for this design
        /// </summary>
        /// <param name="ChannelNum">Designer handles multiple channels, this addresses the channel to select for.</param>
        /// <returns>An op res indicating success and a message.</returns>
        protected override OperationResult CalculateResistorSpecForTimingResistor(int ChannelNum)
        {
            Socket Sock = Channels.getSocket(ChannelNum, ElementRoles.ResistorTiming);
            Sock.Target.IsNeeded = true;
            double Val;            
            // The fit expects kHz, so Hz is divided by 1000 here and the kilohm result is
            // multiplied by 1000 below. Fs must be nonzero, or b/Fs and the log are not finite.
            double Fs = _DesignSpecToUse.FrequencySwitching / 1000;
            double a = 12.89127312458586;
            double b = -33.96417185095788;
            double c = -1.198032201950927;
            // Curve fit giving the timing resistance in kilohms from the switching frequency in
            // kHz: exp(a + b/Fs + c*ln Fs). For the default 500000 Hz, Fs is 500: 12.891 - 0.068 -
            // 7.445 = 5.378, and exp of that is about 216.6, so about 216.6 kohm before rounding.
            double FSet = Math.Exp(a + b / Fs + c * Math.Log(Fs));
            FSet = FSet * 1000;
            Val = DesignCalculations.FindStandardValueResistor(FSet, StandardValueOptions.FindClosest);
            Sock.Target.ValueMax = Val;
            Sock.Target.WattageMax = Resistor.SixteenthWatt;
            return new OperationResult(true, "Timing Resistor is selected.");
        }


        /// <summary>
        /// This method may be called by a client UI element to load the contents of a table in said UI
        /// element that lists frequencies used for selection of design components like compensation.
        /// </summary>
        /// <param name="FreqTable">The frequency table to load with frequencies in it.</param>
        /// <returns>An op res indicating success and a message.</returns>
        public override OperationResult RetrieveDesignCompensationFrequenciesTable(int ChannelNum, ref FrequencyTable FreqTable)
        {
            // The caller's table is emptied first, so any edited rows are discarded.
            FreqTable.Rows.Clear();           
            
            
            //add new row...                 
            DataRow R;
            DesignInput LocalSpec = _DesignSpecToUse;
            DesignInputChannel DIC = LocalSpec.GetChannel(0);

            //gain phase calculator object will contain calcs for this part during this phase of design...
            GainPhaseCalculator Gpc = RetrievePopulatedGainPhaseCalculator(_Controller.ControllerType, ChannelNum);
            // Each value already placed in a socket overrides the calculator's value, so the table
            // reflects the chosen parts. Empty sockets keep the calculated value.
            if (this.Channels.getSocketComponent(ChannelNum, ElementRoles.ResistorCompTopDivider) != null)
            {  Gpc.R1 = ((Resistor)this.Channels.getSocketComponent(ChannelNum, ElementRoles.ResistorCompTopDivider)).Value; }
            if (this.Channels.getSocketComponent(ChannelNum, ElementRoles.ResistorCompBotDivider) != null)
            {  Gpc.R2 = ((Resistor)this.Channels.getSocketComponent(ChannelNum, ElementRoles.ResistorCompBotDivider)).Value; }
            if (this.Channels.getSocketComponent(ChannelNum, ElementRoles.ResistorCompR3) != null)
            {  Gpc.R3 = ((Resistor)this.Channels.getSocketComponent(ChannelNum, ElementRoles.ResistorCompR3)).Value; }
            if (this.Channels.getSocketComponent(ChannelNum, ElementRoles.ResistorCompR5) != null)
            {  Gpc.R5 = ((Resistor)this.Channels.getSocketComponent(ChannelNum, ElementRoles.ResistorCompR5)).Value; }
            if (this.Channels.getSocketComponent(ChannelNum, ElementRoles.CapacitorCompC6) != null)
            { Gpc.C6 = ((Capacitor)this.Channels.getSocketComponent(ChannelNum, ElementRoles.CapacitorCompC6)).Value; }
            if (this.Channels.getSocketComponent(ChannelNum, ElementRoles.CapacitorCompC7) != null)
            {  Gpc.C7 = ((Capacitor)this.Channels.getSocketComponent(ChannelNum, ElementRoles.CapacitorCompC7)).Value; }
            if (this.Channels.getSocketComponent(ChannelNum, ElementRoles.CapacitorCompC8) != null)
            {  Gpc.C8 = ((Capacitor)this.Channels.getSocketComponent(ChannelNum, ElementRoles.CapacitorCompC8)).Value; }

            ///depending on different components may be availible, the engine should provide the frequencies based
            ///on that assumption and also in terms of tolerances.
            Gpc.CalcPolesNZeroesType2BasedOnComponents();



            ///describe these values into the table getting ready to pass it back to the UI
            ///which is assumed to be a client of this message for this frequency type.
            /////Controller determined frequencies...            
            R = FreqTable.NewRow(); R["FrequencyType"] = (int)FrequencyTypes.FreqIntCrossOver; 
            R["Name"] = "Int Pole Crossover"; R["Value"] = Math.Round(Gpc.Fint); R["Units"] = "Hz"; FreqTable.Rows.Add(R);
            R = FreqTable.NewRow(); R["FrequencyType"] = (int)FrequencyTypes.FirstZero;
            R["Name"] = "First Zero"; R["Value"] = Math.Round(Gpc.Fz1); R["Units"] = "Hz"; FreqTable.Rows.Add(R);
            // Second zero and second pole rows are added only when nonzero, which is the same test
            // that selects Type 3 when the table is read back.
            if (Gpc.Fz2 != 0)
            {
                R = FreqTable.NewRow(); R["FrequencyType"] = (int)FrequencyTypes.SecondZero;
                R["Name"] = "Second Zero"; R["Value"] = Math.Round(Gpc.Fz2); R["Units"] = "Hz"; FreqTable.Rows.Add(R);
            }
            R = FreqTable.NewRow(); R["FrequencyType"] = (int)FrequencyTypes.FirstPole;
            R["Name"] = "First Pole"; R["Value"] = Math.Round(Gpc.Fp1); R["Units"] = "Hz"; FreqTable.Rows.Add(R);
            if (Gpc.Fp2 != 0)
            {
                R = FreqTable.NewRow(); R["FrequencyType"] = (int)FrequencyTypes.SecondPole;
                R["Name"] = "Second Pole"; R["Value"] = Math.Round(Gpc.Fp2); R["Units"] = "Hz"; FreqTable.Rows.Add(R);
            }


            ///Enforce Read only at the column level over rows on the param side
            FreqTable.Columns["FrequencyType"].ReadOnly = true;
            FreqTable.Columns["Name"].ReadOnly = true;
            FreqTable.Columns["Units"].ReadOnly = true;
            return (new OperationResult(true, "Compensation Frequencies Loaded."));
        }
        #endregion
    }
}
