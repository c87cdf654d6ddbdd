/*
 * Sets up a single-channel controller design. The constructor gets the schematic record, fixes
 * gate-voltage behaviour, and stores default design inputs and gate charges. The overrides then
 * size the timing, UVLO, current-limit, slow-start and snubber parts from the active spec, and
 * Decouple picks fixed-value support parts, a boost diode and empty placeholders. Role, position
 * and reference-designator lookups rest on the two local enums, whose numbers line up one to one.
 * Whether Decouple places a real or an empty slow-start resistor later decides if the schematic
 * keeps that resistor's picture, label and handle.
 */
namespace SwitcherPro.BusinessLayer.TPS40KParts
{
    using System;
    using SwitcherPro.BusinessLayer;
    using SwitcherPro.BusinessLayer.Design;
    using SwitcherPro2008.DataSets;
    using SwitcherPro.BusinessLayer.Enumerations;
    using SwitcherPro.BusinessLayer.AnalogCalculations;
#region DesignTPS40077 Class
    
    /// <summary>
    /// Specialises DesignTPS40K for one controller part; most sizing reads channel 0 of
    /// _DesignSpecToUse even where a ChannelNum is passed in.
    /// </summary>
    public class DesignTPS40077 : DesignTPS40K
    {
        /// <summary>
        /// Fills only the defaults and the schematic link; user input is folded in later through
        /// DesignInputAdjustments, and sizing runs against _DesignSpecToUse.
        /// </summary>
        public DesignTPS40077()
        {
            // High side and low side get identical clamped gate-voltage behaviour objects built
            // from the same four arguments, so a change to one is not mirrored in the other
            // automatically.
            this.GateVoltageBehaviorHighSide
                = new AnalogCalculations.GateVoltage.GateVoltageClamped(0.0, 9.5, -0.5, 1.0);

            this.GateVoltageBehaviorLowSide
                = new AnalogCalculations.GateVoltage.GateVoltageClamped(0.0, 9.5, -0.5, 1.0);

            //get the schematics record and related info (all in dataTable)
            SwitcherPro2008.DataSets.DesignDataSetTableAdapters.SchematicsTableAdapter
                mySchematicsTableAdapter = new
                SwitcherPro2008.DataSets.DesignDataSetTableAdapters.SchematicsTableAdapter();

            // Starts at 0 and is filled by the table adapter through the ref argument.
            int? reference = 0;

            // The lookup key is the fixed base part reference string, so every instance of this
            // class binds to the same schematic record.
            mySchematicsTableAdapter.GetDataByBasePartReference("TPS40077", ref reference);

            // Reading Value on a nullable int throws InvalidOperationException if the adapter
            // leaves reference null.
            this._SchematicID = reference.Value;

            // Called only after _SchematicID has been assigned just above.
            this.LoadSchematicXamlFile();

		        //design specification default values
            this._DesignSpecDefaults = new DesignInput(
            1, // number of channels
            DesignPriorities.Efficiency,              //low cost, performance, efficiency

            ElementTypes.CapCeramic,                   //design specific on capacitor type
            false, //design specific on diode selection ability
            true, //if it allows for user input, currently not used
            false,                //allow for core loss calculation
            false, //allow for charge and discharge time calculation LQ/R method for snubber 
            0.004,                      //TAU coefficient LQ/R method for snubber 
            false, //multichanel ripple steering
            25, //maximum ambient temperature
            300000, // switching frequency default
            ControllerApplicationTypes.Simple,      //application type for compensation design Simple, Optimum
            0 //SoftStartTime 0 = use controller value
            );

            //design specification default value
				    //Set Channel by Channel Default Values
				    DesignInputChannel sdc = new DesignInputChannel(
                    1.8, //Vout
                    8, //Vin min
                    16, //Vin max
                    10, //Iout max
                    0.1, //Output Ripple percentage


                    20,//Iout current limit
                    0.036,          //power mosfet fet rds on resistance
                    0.32,           //power mosfet diode voltage in forward
                    10,           //Max Duty Cycle Target for the design
                    4,              //power mosfet gate threshold voltage
                    10,            //power mosfet gate voltage at which resistance is specified by manufacturer
                    50,//power mosfet gate total charge
                    0   //Input Power is needed to calculate how much of the Input Power Others Loss I have
                    );

            // Only slot 0 is filled, which matches the single channel declared in the DesignInput
            // above.
            this._DesignSpecDefaults.SetChannel(0, sdc); //this function will clone sdc into array

            // Both FET gate-charge specs are 30 nC, written as 30 × 10^-9 coulombs.
            this._GateChargeLowerFETSpec =
                30 * Math.Pow(10, -9);

            this._GateChargeUpperFETSpec =
                30 * Math.Pow(10, -9);
        }

        /// <summary>
        /// Returns channel 0's VinMin scaled by 0.8, not a value built from the two arguments; with
        /// the default VinMin of 8 V this gives 6.4.
        /// </summary>
        protected override double CalculateGainOfPWM(double VinMax, double VinMin)
        {
            //the gain in TPS4001 is 1/1.35 = 0.74
            //in TPS40077 tehy no loner spec the gain, plot shows the gain 0.8
            //has between min and max 10% variation.
								 return this._DesignSpecToUse.GetChannel(0).VinMin*0.8; //V/V see schematics explanation
        }

        /// <summary>
        /// Lets the base class apply the user's input first, then derives the current limit from
        /// the user's output current.
        /// </summary>
        protected override void DesignInputAdjustments(int ChannelNum, DesignInputNullable UsersInputSpec)
        {
            base.DesignInputAdjustments(ChannelNum, UsersInputSpec);

            // The new limit goes into _DesignSpecDefaults, not the user spec, and always into
            // channel 0; for IoutMax 10 A it becomes 12 A. When IoutMax is null the default limit
            // of 20 stays.
            if (UsersInputSpec.GetChannel(0).IoutMax != null)
                this._DesignSpecDefaults.GetChannel(0).IoutCurrentLimit = ((double)(UsersInputSpec.GetChannel(0).IoutMax) * 1.2);

        }
        /// <summary>
        /// Sizes the timing resistor from FrequencySwitching. At the default 300000 Hz: 300000 ×
        /// 17.82e-9 = 0.005346, its reciprocal is about 187.06, minus 23 gives 164.06, and times
        /// 1000 gives about 164060. That figure is then snapped to the closest standard resistor
        /// value.
        /// </summary>
        protected override OperationResult CalculateResistorSpecForTimingResistor(int ChannelNum)
        {
            Socket socket = this.Channels.getSocket(ChannelNum, ElementRoles.ResistorTiming);

            // Marks the timing socket as required before its target values are written.
            socket.Target.IsNeeded = true;
            //this calculation uses kohms
            double x =
                ((1 / (this._DesignSpecToUse.FrequencySwitching * (17.82) * Math.Pow(10, -9)) - 23) * 1000);

            //find the standard value

            socket.Target.ValueMax = DesignCalculations.FindStandardValueResistor(x, StandardValueOptions.FindClosest);

            // A sixteenth-watt rating is set with no power calculation behind it.
            socket.Target.WattageMax = Resistor.SixteenthWatt;

            // Always reports success; the standard-value lookup result is stored without a check.
            return new OperationResult(true, "Timing Resistor is selected.");
        }
        /// <summary>
        /// Derives the UVLO top divider from the already chosen timing resistor. If that resistor
        /// is not yet placed, the socket is left untouched, but the method still returns success.
        /// </summary>
        protected override OperationResult CalculateSpecForUVLOComponentSelection(int ChannelNum)
		    {
            Socket socket =
                this.Channels.getSocket(ChannelNum, ElementRoles.ResistorUVLOTopDivider);

            //get R1 the timing resistor
            Resistor resistorTiming =
                (Resistor)this.Channels.getSocketComponent(ChannelNum, ElementRoles.ResistorTiming);

            //recall this class might now have the final values, but we can check to see if we need to get a value
            if (resistorTiming != null)
            {
                //required


                socket.Target.IsNeeded = true;

				   //this part shouldn't use input Vin use simulate one STARTUP
                double VinTarget =
						      this._DesignSpecToUse.GetChannel(0).VinMin * 0.8;

                //recall returned value will be in Ohms, by convention I will use Kohms in all the calculations, because most of the
                //resistor values (UVLO) are in those units. Let's make sure we convert this value to kohms

                double RtKohm = resistorTiming.Value / 1000;

                //use the formula that models
                double resVal =
                    0.131 * RtKohm * VinTarget - 0.00161 * VinTarget * VinTarget + 1.886 * VinTarget - 1.363 - 0.002 * RtKohm - 0.0000487 * RtKohm * RtKohm;

                // Worked case: VinTarget = 8 × 0.8 = 6.4 and RtKohm = 164 give 137.50 − 0.066 +
                // 12.07 − 1.363 − 0.328 − 1.310 ≈ 146.50, which is then rounded to the closest
                // standard value.
                socket.Target.ValueMax = DesignCalculations.FindStandardValueResistor(resVal, StandardValueOptions.FindClosest);

                // Fixed 0.1 W rating, not derived from the divider current.
                socket.Target.WattageMax = (0.1);//use previous implementation

               
            }
            return new OperationResult(true, "R kff is selected.");
        }
        /// <summary>
        /// Places a fixed 2.2 nF snubber capacitor and switches the snubber resistor off. The
        /// voltage is taken from ChannelNum's spec, but both sockets are fetched from channel 0.
        /// </summary>
        protected override OperationResult CalculateSpecForSnubberRCCircuit(int ChannelNum, bool Enable)
		    {

			      //peak voltage at switch mode is around Vout+Vripple/2
			      double SnubberOnVolt = this._DesignSpecToUse.GetChannel(ChannelNum).Vout + this._DesignSpecToUse.GetChannel(ChannelNum).VoRipple / 2;

            // ERole is reused for the resistor socket further down.
            ElementRoles ERole = ElementRoles.CapacitorSnubber;

            // getSocket may return null here, and a missing socket is simply skipped for both
            // parts.
            Socket mySocket = this.Channels.getSocket(0, ERole);
            if (mySocket != null)
            {
                mySocket.Target.IsNeeded = true;

                // With ValueMin set equal to ValueMax just below, the target is pinned to exactly
                // 2.2 nF rather than a range.
                mySocket.Target.ValueMax = Math.Pow(10, -9) * 2.2;
                mySocket.Target.ValueMin = mySocket.Target.ValueMax;

                // The capacitor's voltage target is Vout plus half the output ripple from the
                // channel spec.
                mySocket.Target.VoltageMax =SnubberOnVolt;
            }

            ERole = ElementRoles.ResistorSnubber;
            mySocket = this.Channels.getSocket(0, ERole);
            if (mySocket != null)
            {
                // Only the capacitor is used; the resistor socket stays in the design but is
                // flagged as not needed.
                mySocket.Target.IsNeeded = false;
            }

            return new OperationResult(true, "Snubber Resistor & Capacitor are calculated.");
        }


        /// <summary>
        /// Selects the fixed support parts in a set order: bypass, Vdd, current-limit cap, boost
        /// cap, empty extra output bulk, boot cap, switch-node resistor, slow-start resistor,
        /// power-good resistor, then the boost diode. Each failing step appends its result and
        /// returns at once, so the parts after it keep whatever they held before.
        /// </summary>
        protected override OperationResult Decouple(int ChannelNum)
        {
            OperationResult opResult;

            // Collects the messages from each step; the += merges on failure carry the failing
            // result back to the caller.
            OperationResult result = new OperationResult(true, "\nDecouple Routine Started.");

           
				    // The bypass capacitor is 100 nF, 1 %, with a 5 V minimum operating voltage.
				    double capCapacitance = Math.Pow(10, -7);
						ToleranceSpecifications tolSpec = ToleranceSpecifications.OnePercent;
				    double minimumOperatingVoltage = 5;// Bypass pin range 4V - 6.2V datasheet p.3

            opResult = this.SelectVirtualCapacitorForRole(ChannelNum, ElementRoles.CapacitorByPass, capCapacitance, minimumOperatingVoltage, tolSpec);
            
            if (!opResult.Success)
            {
               result += opResult;
               return result;
            }
           
				    // The Vdd capacitor is 100 nF, but at the looser 10 % tolerance.
				    capCapacitance = Math.Pow(10, -7);
            tolSpec = ToleranceSpecifications.TenPercent;
            minimumOperatingVoltage = 25; // datasheet 15V absolute max, asuming VDD to 10V

            opResult = this.SelectVirtualCapacitorForRole(ChannelNum, ElementRoles.CapacitorVdd, capCapacitance, minimumOperatingVoltage, tolSpec);

            if (!opResult.Success)
            {
                result += opResult;
                return result;
            }

            // Stays 0 when no current-limit resistor is placed yet. The divisor below then becomes
            // zero, and the double division yields positive infinity for a positive Vout, with no
            // exception.
            double currentLimitFETrDsResistance = 0;

            Resistor currentLimitResistor =
                (Resistor)
                    this.Channels.getSocketComponent(ChannelNum, ElementRoles.ResistorCurrentLimit);

            if (currentLimitResistor != null)
            {
                currentLimitFETrDsResistance = currentLimitResistor.Value;
            }            
						// Example: Vout 1.8, VinMin 8, a 10000 Ω current-limit resistor and 300000
						// Hz give 0.36 / (8 × 10000 × 300000) = 1.5e-11, i.e. 15 pF, used as the
						// capacitance.
						double FETrDsmax = this._DesignSpecToUse.GetChannel(0).Vout * 0.2 / (this._DesignSpecToUse.GetChannel(0).VinMin * currentLimitFETrDsResistance * this._DesignSpecToUse.FrequencySwitching);

               capCapacitance = FETrDsmax;   //The capacitor is used to omit the noise caused by CSLh transient current, datasheet p28
               tolSpec = ToleranceSpecifications.OnePercent;
               minimumOperatingVoltage =  40; //datasheet p3, Current Sense pin range -0.2~2.5V

            opResult = this.SelectVirtualCapacitorForRole(ChannelNum, ElementRoles.CapacitorCurrentLimit, capCapacitance, minimumOperatingVoltage, tolSpec);

            if (!opResult.Success)
            {
                result += opResult;
                return result;
            }

            // The boost capacitor is 100 nF, 1 %.
            capCapacitance = Math.Pow(10, -7);
            tolSpec = ToleranceSpecifications.OnePercent;
            // The rating tracks input voltage: the default VinMax of 16 V gives 25 V.
            minimumOperatingVoltage = (this._DesignSpecToUse.GetChannel(0).VinMax + 9); // CHold15V

            opResult = this.SelectVirtualCapacitorForRole(ChannelNum, ElementRoles.CapacitorBoost, capCapacitance, minimumOperatingVoltage, tolSpec);

            if (!opResult.Success)
            {
                result += opResult;
                return result;
            }

            // The extra output bulk position is always filled with the library's empty capacitor,
            // so that position never gets a real part from this routine.
            Capacitor emptyCapacitor = new Capacitor();
            
            emptyCapacitor.PopulateFromElementID(EmptyElementGUIDs.EmptyCapacitor);

            // Quantity is set explicitly to 1 before the placeholder is stored.
            emptyCapacitor.Quantity = 1;

            UpdateElementByRole(ChannelNum, ElementRoles.CapacitorOutBulkExtra, emptyCapacitor);

            result.AddToUserMessage("Empty OutputBulkExtra Capacitor is Selected.");
            
            // The boot capacitor is 1 µF, with the same VinMax + 9 rating as the boost capacitor.
            capCapacitance = Math.Pow(10, -6);
            tolSpec = ToleranceSpecifications.OnePercent;
            minimumOperatingVoltage = (this._DesignSpecToUse.GetChannel(0).VinMax + 9); //datasheet p.1 Absolute maximum Vmax 15v

            opResult = this.SelectVirtualCapacitorForRole(ChannelNum, ElementRoles.CapacitorBoot, capCapacitance, minimumOperatingVoltage, tolSpec);

            if (!opResult.Success)
            {
                result += opResult;
                return result;
            }

            // The switch-node resistor is requested at 0 Ω with no wattage floor.
            double resistorValue = 0;
           
            tolSpec = ToleranceSpecifications.OnePercent;
            double minimumWattageLimit = 0;

            opResult = this.SelectVirtualResistorForRole(ChannelNum, ElementRoles.ResistorSwitchNode, resistorValue, minimumWattageLimit, tolSpec);

            if (!opResult.Success)
            {
                result += opResult;
                return result;
            }
            
				// A 330 kΩ slow-start resistor is placed only when 0.8 × VinMin is below 6, i.e.
				// VinMin under 7.5 V; otherwise an empty resistor fills the role. With the default
				// VinMin of 8, 6.4 is not below 6, so the empty one is used. The schematic
				// overrides below key on this choice.
				if (this._DesignSpecToUse.GetChannel(0).VinMin * 0.8 < 6)
            {
						   resistorValue = 330000; // limit the resister avoid false trigger
						   tolSpec = ToleranceSpecifications.OnePercent;
						   minimumWattageLimit = 0;

				    opResult = this.SelectVirtualResistorForRole(ChannelNum, ElementRoles.ResistorSlowStart, resistorValue, minimumWattageLimit, tolSpec);
				    if (!opResult.Success)
				    {
					   result += opResult;
					   return result;
				    }
			    }
			    else
			    {
				    // The empty part is stored directly through UpdateElementByRole, not through
				    // SelectVirtualResistorForRole, so no tolerance or wattage applies.
				    Resistor emptyResistor = new Resistor();

				    emptyResistor.PopulateFromElementID(EmptyElementGUIDs.EmptyResistor);

				    UpdateElementByRole(ChannelNum, ElementRoles.ResistorSlowStart, emptyResistor);

			    }

            // Added on both branches, including when an empty resistor was placed.
            result.AddToUserMessage("Slow Start Res Selected.");

            // The power-good pull-up is 10 kΩ, 1 %.
            resistorValue = 10000; //Ri=10K, see datasheet p32.
            tolSpec = ToleranceSpecifications.OnePercent;
            minimumWattageLimit = 0;

            opResult = this.SelectVirtualResistorForRole(ChannelNum, ElementRoles.ResistorPowerGood, resistorValue, minimumWattageLimit, tolSpec);

            if (!opResult.Success)
            {
                result += opResult;
                return result;
            }


            //boost diode
            SwitcherPro2008.DataSets.DiodeDataSetTableAdapters.DiodeViewTableAdapter DiodeLibTableAdapter =
            new SwitcherPro2008.DataSets.DiodeDataSetTableAdapters.DiodeViewTableAdapter();

            SwitcherPro.BusinessLayer.Design.Diode myDiode = new SwitcherPro.BusinessLayer.Design.Diode();

            SwitcherPro2008.DataSets.DiodeDataSet.DiodeViewDataTable myDiodelibraryDataTable =
                new SwitcherPro2008.DataSets.DiodeDataSet.DiodeViewDataTable();


            // The boost diode is looked up in the diode library by a fixed part number.
            myDiodelibraryDataTable = DiodeLibTableAdapter.GetDataByPartNumber("BAT54"); //datasheet p.28, 

            // When no row matches, the message is added to result, but a new failure result is
            // returned, so the messages gathered so far do not reach the caller.
            if (myDiodelibraryDataTable.Rows.Count < 1)
            {
                result.AddToUserMessage("\nBoost Diode not found in the datbase.");

                return new OperationResult(false, "\nBoost Diode not found in the datbase.");
            }

            bool result2;

            // Only the first matching row is used when several share the part number.
            result2 = myDiode.PopulateFromElementID(myDiodelibraryDataTable[0].GUID);

            if (result2)
            {
                UpdateElementByRole(ChannelNum, ElementRoles.DiodeBoost, myDiode);

                result.AddToUserMessage("\nBoost Diode Selection Complete.");
            }
            else
            {
                // Unlike the lookup miss above, this failure is merged into result, so earlier
                // messages are kept.
                result += new OperationResult(false, "\nBoost Diode Selection Failed, couldn't populate the Boost Diode from the database.");
                return result;
            }
            result.AddToUserMessage("Standard Parts Selection Complete.");
            return result;
        }
        /// <summary>
        /// Maps an element role to its schematic position number from ElementPositions. Roles not
        /// listed, such as RoleNotDefined, return -1, which callers must treat as "no such position
        /// on this schematic".
        /// </summary>
        public override int GetPartPositionByRole(int ChannelNum, ElementRoles Role)
        {
            int Pos = -1;
            switch (Role)
            {
                case ElementRoles.Controller: //controller
                    Pos = (int)ElementPositions.Controller;
                    break;
                case ElementRoles.CapacitorInBulk:
                    Pos = (int)ElementPositions.CapInputBulk;
                    break;
                case ElementRoles.ResistorUVLOTopDivider:
                    Pos = (int)ElementPositions.ResUVLOTopDivider;
                    break;
                case ElementRoles.ResistorTiming:
                    Pos = (int)ElementPositions.ResTiming;
                    break;
                case ElementRoles.CapacitorByPass:
                    Pos = (int)ElementPositions.CapByPass;
                    break;
                case ElementRoles.CapacitorBoost:
                    Pos = (int)ElementPositions.CapBoost;
                    break;
                case ElementRoles.CapacitorBoot:
                    Pos = (int)ElementPositions.CapBoot;
                    break;
                case ElementRoles.CapacitorOutBulkExtra:
                    Pos = (int)ElementPositions.CapOutputBulkExtra;
                    break;
                case ElementRoles.CapacitorInHighFreq:
                    Pos = (int)ElementPositions.CapInputHighFreq;
                    break;
                case ElementRoles.ResistorSlowStart:
                    Pos = (int)ElementPositions.ResSlowStart;
                    break;
                case ElementRoles.CapacitorCompC6:
                    Pos = (int)ElementPositions.CapCompC6;
                    break;
                case ElementRoles.CapacitorCompC7:
                    Pos = (int)ElementPositions.CapCompC7;
                    break;
                case ElementRoles.CapacitorCompC8:
                    Pos = (int)ElementPositions.CapCompC8;
                    break;
                case ElementRoles.CapacitorSlowStart:
                    Pos = (int)ElementPositions.CapSlowStart;
                    break;
                case ElementRoles.CapacitorVdd:
                    Pos = (int)ElementPositions.CapVdd;
                    break;
                case ElementRoles.CapacitorSnubber:
                    Pos = (int)ElementPositions.CapSnubber;
                    break;
                case ElementRoles.CapacitorOutHighFreq:
                    Pos = (int)ElementPositions.CapOutputHighFreq;
                    break;
                case ElementRoles.CapacitorOutBulk:
                    Pos = (int)ElementPositions.CapOutputBulk;
                    break;
                case ElementRoles.Inductor:
                    Pos = (int)ElementPositions.Inductor;
                    break;
                case ElementRoles.ResistorCurrentLimit:
                    Pos = (int)ElementPositions.ResCurrentLimit;
                    break;
                case ElementRoles.ResistorCompR3:
                    Pos = (int)ElementPositions.ResCompR3;
                    break;
                case ElementRoles.ResistorCompR5:
                    Pos = (int)ElementPositions.ResCompR5;
                    break;
                case ElementRoles.ResistorCompTopDivider:
                    Pos = (int)ElementPositions.ResDividerOutputTop;
                    break;
                case ElementRoles.ResistorCompBotDivider:
                    Pos = (int)ElementPositions.ResDividerOutputBottom;
                    break;

                case ElementRoles.ResistorSwitchNode:
                    Pos = (int)ElementPositions.ResSwitchNode;
                    break;
                case ElementRoles.ResistorPowerGood:
                    Pos = (int)ElementPositions.ResPowerGood;
                    break;
                case ElementRoles.DiodeBoost:
                    Pos = (int)ElementPositions.DioBoost;
                    break;
                case ElementRoles.ResistorSnubber:
                    Pos = (int)ElementPositions.ResSnubber;
                    break;
                case ElementRoles.CapacitorCurrentLimit:
                    Pos = (int)ElementPositions.CapCurrentLimit;
                    break;
                case ElementRoles.MosFETHighSide:
                    Pos = (int)ElementPositions.MosFetTop;
                    break;
                case ElementRoles.MosFETLowSide:
                    Pos = (int)ElementPositions.MosFetBottom;
                    break;
                // Pos is already -1; the default only makes the not-found case explicit.
                default:
                    Pos = -1; //Element not found
                    break;
            }

            return Pos;
        }

        /// <summary>
        /// Inverse of GetPartPositionByRole for the 31 defined positions. Any int outside 0–30
        /// reaches the default branch and yields RoleNotDefined.
        /// </summary>
        public override ElementRoles GetRoleByPartPosition(int Pos)
        {
            ElementPositions X;
            try
            {
                X = (ElementPositions)Pos;
            }
            catch (Exception)
            {
                return ElementRoles.RoleNotDefined;
            }
            ElementRoles Role = ElementRoles.RoleNotDefined;

            // Every ElementPositions member has a case here, so only undefined numbers fall
            // through.
            switch (X)
            {

                case ElementPositions.ResTiming:
                    Role = ElementRoles.ResistorTiming;
                    break;
                case ElementPositions.CapByPass:
                    Role = ElementRoles.CapacitorByPass;
                    break;
                case ElementPositions.CapBoost:
                    Role = ElementRoles.CapacitorBoost;
                    break;
                case ElementPositions.ResSwitchNode:
                    Role = ElementRoles.ResistorSwitchNode;
                    break;
                case ElementPositions.ResSlowStart:
                    Role = ElementRoles.ResistorSlowStart;
                    break;
                case ElementPositions.CapCurrentLimit:
                    Role = ElementRoles.CapacitorCurrentLimit;
                    break;
                case ElementPositions.ResUVLOTopDivider:
                    Role = ElementRoles.ResistorUVLOTopDivider;
                    break;
                case ElementPositions.CapBoot:
                    Role = ElementRoles.CapacitorBoot;
                    break;
                case ElementPositions.CapInputBulk:
                    Role = ElementRoles.CapacitorInBulk;
                    break;
                case ElementPositions.CapInputHighFreq:
                    Role = ElementRoles.CapacitorInHighFreq;
                    break;
                case ElementPositions.CapOutputBulk:
                    Role = ElementRoles.CapacitorOutBulk;
                    break;
                case ElementPositions.CapOutputBulkExtra:
                    Role = ElementRoles.CapacitorOutBulkExtra;
                    break;
                case ElementPositions.CapOutputHighFreq:
                    Role = ElementRoles.CapacitorOutHighFreq;
                    break;
                case ElementPositions.Controller:
                    Role = ElementRoles.Controller;
                    break;
                
                case ElementPositions.CapSnubber: /////modified: swtiching nodes tube
                    Role = ElementRoles.CapacitorSnubber;
                    break;
                case ElementPositions.CapVdd:
                    Role = ElementRoles.CapacitorVdd;
                    break;
                case ElementPositions.CapSlowStart:
                    Role = ElementRoles.CapacitorSlowStart;
                    break;
                case ElementPositions.CapCompC6:
                    Role = ElementRoles.CapacitorCompC6;
                    break;
                case ElementPositions.CapCompC7:
                    Role = ElementRoles.CapacitorCompC7;
                    break;
                case ElementPositions.CapCompC8:
                    Role = ElementRoles.CapacitorCompC8;
                    break;
                case ElementPositions.Inductor:
                    Role = ElementRoles.Inductor;
                    break;
                case ElementPositions.ResCurrentLimit:
                    Role = ElementRoles.ResistorCurrentLimit;
                    break;
                case ElementPositions.ResSnubber: ////modified snubber here
                    Role = ElementRoles.ResistorSnubber;
                    break;
                case ElementPositions.ResDividerOutputBottom:
                    Role = ElementRoles.ResistorCompBotDivider;
                    break;
                case ElementPositions.ResDividerOutputTop:
                    Role = ElementRoles.ResistorCompTopDivider;
                    break;
                case ElementPositions.ResCompR3:
                    Role = ElementRoles.ResistorCompR3;
                    break;
                case ElementPositions.ResCompR5:
                    Role = ElementRoles.ResistorCompR5;
                    break;
                case ElementPositions.DioBoost:
                    Role = ElementRoles.DiodeBoost;
                    break;
                case ElementPositions.ResPowerGood:
                    Role = ElementRoles.ResistorPowerGood;
                    break;
                case ElementPositions.MosFetTop:
                    Role = ElementRoles.MosFETHighSide;
                    break;
                case ElementPositions.MosFetBottom:
                    Role = ElementRoles.MosFETLowSide;
                    break;
                default:
                    Role = ElementRoles.RoleNotDefined; //Element not found
                    break;
            }
            return Role;
        }
        /// <summary>
        /// This is the default RefDes per schematics
        /// </summary>
        /// <param name="Position"></param>
        /// <returns></returns>
        public override string GetDefaultRefDesByPosition(int Position)
        {
            // Enum.IsDefined rejects numbers outside DefaultRefDes, so out-of-range positions get
            // the fixed "NoRefDes" text instead of a bare number.
            if (Enum.IsDefined(typeof(DefaultRefDes), Position) ) 
            {
                DefaultRefDes X;
                X = (DefaultRefDes)Position;

                // The enum member name is the label itself: position 0 gives "U1" and ResTiming
                // (3) gives "R4", because both enums share the same numbers.
                return X.ToString();
            }
            return "NoRefDes";
        }
        /// <summary>
        /// This to compile the list of Parts
        /// </summary>
        /// <returns></returns>
        public override Array GetElementPositionsEnumerationArray()
        {
            // Enum.GetValues returns all 31 ElementPositions values sorted by their numbers, 0
            // through 30.
            return Enum.GetValues(typeof(ElementPositions));
        } 

        /// <summary>
        /// what gets locked by default by position
        /// </summary>
        /// <param name="Pos"></param>
        /// <returns></returns>
        public override Boolean GetSocketReadOnlyInfoByPosition(int Pos)
        {
            // Only the controller and the timing resistor sockets are locked; all other positions,
            // including undefined numbers, return false.
            bool toReadonly = false;

            //what sockets need to be readonly
            ElementPositions X = (ElementPositions)Pos;

            switch (X)
            {
                case ElementPositions.Controller:
                case ElementPositions.ResTiming:
                    toReadonly = true;
                    break;
                default:
                    toReadonly = false;
                    break;
            }
            return toReadonly;
        }

        /// <summary>
        /// Groups each position into a socket type that governs how it can be edited. A cast of an
        /// int to an enum does not range-check, so unknown numbers reach the default branch and are
        /// treated as Normal.
        /// </summary>
        public override SocketTypes GetSocketTypeByPosition(int Pos)
        {
            SocketTypes T;

            ElementPositions X;
            try
            {
                X = (ElementPositions)Pos;
            }
            catch (Exception)
            {
                return SocketTypes.NotDefined;
            }
            
            // The controller, both MOSFETs, the boost diode and the extra output bulk are not
            // listed, so they fall to the default Normal type along with unknown numbers.
            switch (X)
            {
                case ElementPositions.CapInputBulk:
                case ElementPositions.CapOutputBulk:
                case ElementPositions.CapInputHighFreq:
                case ElementPositions.CapOutputHighFreq:
                case ElementPositions.Inductor:
                    T = SocketTypes.Normal;
                    break;

                case ElementPositions.ResUVLOTopDivider:
                case ElementPositions.ResTiming:
                case ElementPositions.CapByPass:
                case ElementPositions.CapSlowStart:
                case ElementPositions.CapCurrentLimit:
                case ElementPositions.ResCurrentLimit:
                case ElementPositions.CapVdd:
                case ElementPositions.CapBoost:
                case ElementPositions.CapBoot:
                case ElementPositions.CapSnubber:
                case ElementPositions.ResSwitchNode:
                case ElementPositions.ResSnubber:
                case ElementPositions.ResPowerGood:
                case ElementPositions.ResSlowStart:
                    T = SocketTypes.OnlyLabelCanBeChanged;
                    break;

                case ElementPositions.ResCompR3:
                case ElementPositions.CapCompC6:
                case ElementPositions.CapCompC7:
                case ElementPositions.ResCompR5:
                case ElementPositions.CapCompC8:
                // The top output divider resistor is grouped with compensation parts, while the
                // bottom one gets its own divider type below.
                case ElementPositions.ResDividerOutputTop:
                    T = SocketTypes.Compensation;
                    break;

                case ElementPositions.ResDividerOutputBottom:
                    T = SocketTypes.OuputVoltageDivider;
                    break;

                default:
                    T = SocketTypes.Normal;
                    break;
            }
            return T;
        }

        /// <summary>
        /// Nominal start threshold is 0.8 × VinMin, raised to the controller's internal start level
        /// if lower; VinMin 8 gives 6.4 unless UVLOInternalNomStart exceeds that.
        /// </summary>
        protected override double AnalysisCalculateUVLOVinStartNom()
        {
            double VinStartNom = _DesignSpecToUse.GetChannel(0).VinMin * 0.8;
            if (VinStartNom < _Controller.UVLOInternalNomStart) //bug fix
            {
                VinStartNom = _Controller.UVLOInternalNomStart;
            }
            return VinStartNom;
        }
        /// <summary>
        /// Uses the same 0.8 × VinMin figure as the start value, but floors it at the controller's
        /// internal stop level instead.
        /// </summary>
        protected override double AnalysisCalculateUVLOVinStopNom()
        {
            double VinStopNom = _DesignSpecToUse.GetChannel(0).VinMin * 0.8;
            if (VinStopNom < _Controller.UVLOInternalNomStop)
            {
                VinStopNom = _Controller.UVLOInternalNomStop;
            }
            return VinStopNom;
        }

        /// <summary>
        /// Soft-start analysis bounds come straight from the controller data, not from the
        /// slow-start capacitor chosen for the design.
        /// </summary>
        protected override double AnalysisCalculateSoftStartMin()
        {
            return this._Controller.SoftStartInternalTimeMin;
        }

        protected override double AnalysisCalculateSoftStartMax()
        {
            return this._Controller.SoftStartInternalTimeMax;
        }
        /// <summary>
        /// Controller loss is modelled as bias current times input voltage only.
        /// </summary>
        protected override double AnalysisCalculateControllerLoss(Double Vin)
        {
            return this._Controller.BiasCurrent * Vin;
        }
        /// <summary>
        /// Sizes the slow-start capacitor as C = SoftStartTime × charge current / 0.7 V. For
        /// example, 2 ms and 2 µA give 4e-9 / 0.7 ≈ 5.7 nF before standard-value rounding. A
        /// SoftStartTime of 0 gives a 0 target.
        /// </summary>
        protected override OperationResult CalculateSpecForSlowStartComponentSelection(int ChannelNum)
        {
            Socket socket =
                this.Channels.getSocket(ChannelNum, ElementRoles.CapacitorSlowStart);

            //this cap doesnt need to be calculated to get a value
            //so we simply move on to next step
            socket.Target.IsNeeded = true;

            //find the time to start up
            //These equations (in strange units) were taken from TPS40071 datasheet, minor corrections were made. See datasheet for details.
            //V out can be out as 0.7 max which is the 0.7 * _CapSlowStart;


            double _SlowStartRampVoltage = 0.7;
            
            socket.Target.ValueMax = (this._DesignSpecToUse.SoftStartTime * this._Controller.SoftStartChargeCurrentNominal) / _SlowStartRampVoltage;

            // Overwrites the raw value with the closest standard capacitor value.
            socket.Target.ValueMax = DesignCalculations.FindStandardValueCapacitor(socket.Target.ValueMax, StandardValueOptions.FindClosest);

            // The capacitor only sees the 0.7 V ramp, so its voltage target and rating come from
            // that figure.
            socket.Target.VoltageMax = _SlowStartRampVoltage;

            socket.Target.VoltageRatingTarget = Capacitor.FindReasonableVoltageRatingForVoltage(socket.Target.VoltageMax);


            return new OperationResult(true, "Slow Start Cap Value Calculated.");
        }


        /// <summary>
        /// Derives the current-limit resistor from peak inductor current. It reads the high-side
        /// MOSFET and inductor sockets' ActualCalulated results, so those must already be filled
        /// when this runs.
        /// </summary>
        protected override OperationResult CalculateResistorSpecForCurrentLimitResistor(int ChannelNum)
        {
            // The worse on-resistance of the two input-voltage corners is used.
            double rDsonMax =
                DesignCalculations.GetLarger((this.Channels.getSocket(ChannelNum, ElementRoles.MosFETHighSide).ActualCalulatedWithVinMax).Resistance,
                (this.Channels.getSocket(ChannelNum, ElementRoles.MosFETHighSide).ActualCalulatedWithVinMin).Resistance);

            // Only the larger ripple is halved before it is added: IoutMax 10 A with 3 A
            // peak-to-peak gives 11.5 A. Note the inductor value is taken at VinMax but the second
            // one from the high-side FET socket at VinMin.
            double IL =
                this._DesignSpecToUse.GetChannel(0).IoutMax +
                DesignCalculations.GetLarger(
                this.Channels.getSocket(ChannelNum, ElementRoles.Inductor).ActualCalulatedWithVinMax.PeakToPeakCurrent,
                this.Channels.getSocket(ChannelNum, ElementRoles.MosFETHighSide).ActualCalulatedWithVinMin.PeakToPeakCurrent) / 2;

            double rCurrentLimit;

            // A fixed 110 µA sense current.
            double ILimit = 110 * Math.Pow(10, -6);

            // Example: (11.5 × 0.036 + 0.05) / 110e-6 = 0.464 / 110e-6 ≈ 4218 Ω, then rounded to
            // the closest standard value.
            rCurrentLimit = (IL * rDsonMax + 0.05) / ILimit;

            rCurrentLimit = DesignCalculations.FindStandardValueResistor(rCurrentLimit, StandardValueOptions.FindClosest);


            Socket mySocket =
                this.Channels.getSocket(ChannelNum, ElementRoles.ResistorCurrentLimit);

            mySocket.Target.ValueMax = rCurrentLimit;

            // Dissipation uses the rounded resistor value: 110 µA squared times about 4218 Ω is
            // roughly 5.1e-5 W.
            mySocket.Target.WattageMax = ILimit * ILimit * rCurrentLimit;

            return new OperationResult(true, "Current Limit Resistor Spec Calculated.");
        }


        /// <summary>
        /// Keeps the schematic in step with Decouple's slow-start choice: an empty resistor loses
        /// its name/value label and pictures, and a real one gets the "SSRes" picture added.
        /// Nothing changes if no component sits in the socket.
        /// </summary>
        protected override void SchematicAddRemoveSpecialPicturesAndNameValueLabels()
        {
            SwitcherPro.BusinessLayer.Design.Resistor ramp = (SwitcherPro.BusinessLayer.Design.Resistor)this.Channels.getSocketComponent(0, ElementRoles.ResistorSlowStart);
            if (ramp != null)
            {
                if (ramp.isEmpty())
                {
                    SchematicNameValueLabelRemove(0, ElementRoles.ResistorSlowStart);
                    SchematicPictureElementRemovePicturesBasedOnElementRole(0, ElementRoles.ResistorSlowStart);
                }
                else
                {
                    SchematicElementsAddNewPicture("SSRes");
                }
            }
        }


        /// <summary>
        /// Removes the slow-start resistor's handle when the empty placeholder was placed; a real
        /// part or a missing component leaves handles as they are.
        /// </summary>
        protected override void SchematicAddRemoveSpecialHandles()
        {
            SwitcherPro.BusinessLayer.Design.Resistor ramp = (SwitcherPro.BusinessLayer.Design.Resistor)this.Channels.getSocketComponent(0, ElementRoles.ResistorSlowStart);
            if (ramp != null)
            {
                if(ramp.isEmpty())
                {
                    SchematicHandleRemoveBasedOnElementRole(0, ElementRoles.ResistorSlowStart);
                }
            }
        }

        #region Local Enumerations
        /// <summary>
        /// Schematic positions numbered 0 to 30. The numbers must match DefaultRefDes one to one,
        /// since reference designators are found by casting the same number.
        /// </summary>
        public enum ElementPositions
        {
            Controller = 0,
            CapInputBulk = 1,
            ResUVLOTopDivider = 2,
            ResTiming = 3,
            CapByPass = 4,
            CapSlowStart = 5,
            ResCompR3 = 6,
            CapCompC6 = 7,
            CapCompC7 = 8,
            ResCompR5 = 9,
            CapCompC8 = 10,
            ResDividerOutputBottom = 11,
            ResDividerOutputTop = 12,
            CapCurrentLimit = 13,
            ResCurrentLimit = 14,
            CapVdd = 15,
            CapBoost = 16,
            MosFetTop = 17,
            MosFetBottom = 18,
            CapBoot = 19,
            CapInputHighFreq = 20,
            Inductor = 21,
            CapOutputHighFreq = 22,
            CapOutputBulk = 23,
            CapSnubber = 24, 
            ResSwitchNode = 25,
            ResSnubber = 26,
            DioBoost = 27,
            ResPowerGood = 28,
            CapOutputBulkExtra = 29,
            ResSlowStart = 30,
        }
        /// <summary>
        /// Default reference designators; each member's name is returned as text for the position
        /// with the same number, so renaming a member changes the label shown.
        /// </summary>
        public enum DefaultRefDes
        {
            U1 = 0,
            C1 = 1,
            R7 = 2,
            R4 = 3,
            C4 = 4,
            C5 = 5,
            R3 = 6,
            C6 = 7,
            C7 = 8,
            R5 = 9,
            C8 = 10,
            R2 = 11,
            R1 = 12,
            C14 = 13,
            R6 = 14,
            C12 = 15,
            C3 = 16,
            Q1 = 17,
            Q2 = 18,
            C13 = 19,
            C9 = 20,
            L1 = 21,
            C10 = 22,
            C2 = 23,
            C24 = 24,
            R25 = 25,
            R26 = 26,
            D1 = 27,
            R28 = 28,
            C29 = 29,
            R30 = 30
        }
        #endregion
    }
#endregion
}
