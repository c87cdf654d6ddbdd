/*
 * Sets up the design for one switching controller. The constructor fixes the gate-drive behavior,
 * loads the schematic and fills in default design inputs, and the overrides then supply the
 * part-specific steps used by the base design. Decouple picks the fixed support parts by role. The
 * layout adapters translate between ElementRoles, the ElementPositions slots, default reference
 * designators and socket types. ElementPositions is the shared key: DefaultRefDes reuses its
 * integers, and the two role mappings are exact inverses over all 23 positions, so a new part
 * needs matching edits in both enums and in every switch. The analysis overrides read soft-start
 * times and bias current from the selected controller.
 */
using System;
using SwitcherPro.BusinessLayer.AnalogCalculations.GateVoltage;
using SwitcherPro.BusinessLayer.Design;
using SwitcherPro.BusinessLayer.Enumerations;
using SwitcherPro2008.DataSets.Core;


namespace SwitcherPro.BusinessLayer.TPS40KParts
{
    /// <summary>
    /// The Design for the TPS40192
    /// Only note MOSFET driver voltage must be specified or assumed in the transient test
    /// </summary>
    public class DesignTPS40192 : DesignTPS40K
    {
        /// <summary>
        /// Element positions for the TPS40192
        /// </summary>
        /// <remarks>User messages, mess up grids, if you change it. You can add to end of list. Add new listings as required</remarks>
        public enum ElementPositions
        {
            /// <summary>
            /// These values are the integer slots used by every adapter method. Each one must also
            /// appear in DefaultRefDes, in both role switches and in the socket-type switch, or the
            /// method that lacks it falls to its default.
            /// </summary>
            Controller=0,
            CapInputBulk=1,
            CapInputHighFreq = 2,
            CapBoot = 3,
            CapOutputBulk = 4,
            CapCompC7 = 5,
            CapCompC6 = 6,
            ResCompR3 = 7,
            ResShortCircuitProtect = 8,
            ResCompR5 = 9,
            ResDividerOutputBottom = 10,
            ResDividerOutputTop = 11,
            CapCompC8 = 12,
            ResBoot = 13,
            MosFetTop = 14,
            Inductor = 15,
            MosFetBottom =16,
            CapOutputHighFreq = 17,
            ResEnablePullUp = 18,
            CapByPass = 19,
            ResPowerGood = 20,
            CapVddFilter = 21,
            ResVddFilter = 22
        }

        /// <summary>
        /// RefDes suggestions for TPS40192
        /// </summary>
        public enum DefaultRefDes
        {
            /// <summary>
            /// Each reference designator borrows a position's integer, which is how
            /// GetDefaultRefDesByPosition turns a position into a name. The numbers in the names
            /// need not match the position names, so CapCompC7 is labelled C1 and CapInputBulk is
            /// labelled C7.
            /// </summary>
            U1 =(int)ElementPositions.Controller,
            C7 = (int)ElementPositions.CapInputBulk,
            C9 = (int)ElementPositions.CapInputHighFreq,
            C6 = (int)ElementPositions.CapBoot,
            C10 = (int)ElementPositions.CapOutputBulk,
            C1 = (int)ElementPositions.CapCompC7,
            C3 = (int)ElementPositions.CapCompC6,
            R6 = (int)ElementPositions.ResCompR3,
            R9 = (int)ElementPositions.ResShortCircuitProtect,
            R10 = (int)ElementPositions.ResCompR5,
            R7 = (int)ElementPositions.ResDividerOutputBottom,
            R8 = (int)ElementPositions.ResDividerOutputTop,
            C2 = (int)ElementPositions.CapCompC8,
            R13 = (int)ElementPositions.ResBoot,
            Q2 = (int)ElementPositions.MosFetTop,
            L1 = (int)ElementPositions.Inductor,
            Q3 = (int)ElementPositions.MosFetBottom,
            C8 = (int)ElementPositions.CapOutputHighFreq,
            R4 = (int)ElementPositions.ResEnablePullUp,
            C5 = (int)ElementPositions.CapByPass,
            R12 = (int)ElementPositions.ResPowerGood,
            C4 = (int)ElementPositions.CapVddFilter,
            R11 = (int)ElementPositions.ResVddFilter

        }

        #region Methods


/// <summary>
        /// constructor
        /// </summary>
        /// <remarks>Constructor sets up non-data table interface options, defaults, etc</remarks>
        public DesignTPS40192() : base()
        {
            // High and low side get separate instances built with identical arguments, so either
            // one can be replaced without affecting the other.
            GateVoltageBehaviorHighSide = new GateVoltageClamped(0, 5.3 , -0.35/* vgsH= 5.0 volts*/, 1.0);
            GateVoltageBehaviorLowSide = new GateVoltageClamped(0, 5.3, -0.35/* vgsH= 5.0 volts*/,1.0);
            // The schematic ID comes from a typed table-adapter lookup keyed by the part's base
            // reference string.
            var schem1 = new SwitcherPro2008.DataSets.DesignDataSetTableAdapters.SchematicsTableAdapter();
            
            
            
            // The ID starts at 0 and is filled through the ref argument. Reading .Value throws
            // InvalidOperationException if the lookup leaves it null.
            int? nullableSchematicID = new int?(0);
            schem1.GetDataByBasePartReference("TPS40192", ref nullableSchematicID);
             _SchematicID = nullableSchematicID.Value;

            // Called only after _SchematicID holds the looked-up ID.
            LoadSchematicXamlFile();
            
            //don't know what these are used for. They do not appear on data sheet
            _GateChargeLowerFETSpec = 30 * Math.Pow(10,-9);            _GateChargeUpperFETSpec = 30 * Math.Pow(10, -9);
            // These are the defaults for a one-channel design. The channel-level values are built
            // separately below and attached with SetChannel.
            _DesignSpecDefaults = new DesignInput(
                                           1, //number of Channels
                                                DesignPriorities.Efficiency,//DesignPriority
                                                ElementTypes.CapCeramic,//selected topCap
                                                false,
                                                true,
                                              false,
                                            true,
                                             .001, //Full Load Ampacity
                                                true,//FixedFrequncy
                                                25,//freqVal
                                                600000,
                                           ControllerApplicationTypes.Simple,
                                                4.2 //min: (MosFetSpecs.QgNominal + MinOperatingCurrentEstimate*1)/QgFetCurrentSupportCapability

                                               );
           // Minimum and maximum output are both 15, giving a single fixed default output, while
           // the input spans 1.8 to 4.5.
           DesignInputChannel channel1Spec = new DesignInputChannel(1.8, //Min input voltage
                                                                    4.5,//Value of Maximum Input Voltage
                                                                    15,//Value of Minimum Output Voltage
                                                                    15,//Value of Maximum Output Voltage
                                                 1,//Output Load Current
                                                 20,//Transient load spec
             .01,//Voltage Tolerance (not percent)
                                                .05,
                                                  15,//RegulationVoltageRatio
                                               4,//PowerSupplyRejectionRatio
                                                10,//line regulation
                                                45,
                                                0
                                    );
                        // Index 0 is the first channel, matching the single channel declared in
                        // _DesignSpecDefaults.
                        _DesignSpecDefaults.SetChannel(0, channel1Spec);//To define the original "instance"
                        _KagrSpec = .2;

        }

        /// <summary>
        /// Gain of the PWM, taken as the average of the two voltages
        /// </summary>
        /// <param name="VinMax"></param>
        /// <param name="VinMin"></param>
        /// <returns></returns>
        protected override double CalculateGainOfPWM(double VinMax, double VinMin)
        {
            // This override returns the mean of the two inputs; for example, (4.5 + 1.8)/2 = 3.15.
            return ((VinMax + VinMin) / 2.0);
        }

        /// <summary>
        /// See base class for more comments
        /// </summary>
        protected override OperationResult Decouple(int ChannelNum)
        {
            // The result starts as successful and each later selection adds its message. Most
            // steps also AND in their own success, so one failure marks the whole result failed
            // while the remaining parts are still tried.
            var loResult = new OperationResult(true, "\nDecouple Routine Started.");

            //Cap Vcc Bypass Capacitor
            const double C4TargetValue = 4.7e-6 ;
            // This limit and the ten-percent tolerance are passed to the selector together with
            // the 4.7 µF target.
            const double C4NetCurrentMin = 6.3;
            const ToleranceSpecifications C4Tolerance = ToleranceSpecifications.TenPercent;
            var temp = SelectVirtualCapacitorForRole(ChannelNum, ElementRoles.CapacitorByPass, C4TargetValue, C4NetCurrentMin, C4Tolerance);
            loResult.AddToUserMessage(temp.UserMessage);

            //Res Boot
            temp = SelectVirtualResistorForRole(ChannelNum, ElementRoles.ResistorBoot, 0, Resistor.SixteenthWatt  /*1/16 watt*/, ToleranceSpecifications.OnePercent);
            loResult.AddToUserMessage(temp.UserMessage);
            // Success accumulates with AND, so once any step fails it stays false for the rest of
            // the routine.
            loResult.Success = loResult.Success && temp.Success;

            //Capacitor Vdd Filter C-R1 series filter.
            temp = SelectVirtualCapacitorForRole(ChannelNum, ElementRoles.CapacitorVddFilter, 1e-6, 25, ToleranceSpecifications.TenPercent);
            // The capacitor just selected targets 1 µF; the resistor of the same Vdd filter is
            // chosen as a separate role next.
            loResult.AddToUserMessage(temp.UserMessage);
            loResult.Success = loResult.Success && temp.Success;

            //Resistor Vdd Filter
            temp = SelectVirtualResistorForRole(ChannelNum, ElementRoles.ResistorVddFilter, 0, Resistor.SixteenthWatt, ToleranceSpecifications.OnePercent);
            // The filter resistor just selected uses a target of 0 at 1/16 W and one percent, the
            // same arguments as the boot resistor.
            loResult.AddToUserMessage(temp.UserMessage);
            loResult.Success = loResult.Success && temp.Success;

            //Resistor Power Good
            temp = SelectVirtualResistorForRole(ChannelNum, ElementRoles.ResistorPowerGood, 100e3, Resistor.SixteenthWatt, ToleranceSpecifications.OnePercent);
            // The power-good resistor just selected and the enable pull-up next both target 100e3,
            // that is 100 kΩ, at 1/16 W and one percent.
            loResult.AddToUserMessage(temp.UserMessage);
            loResult.Success = loResult.Success && temp.Success;

            //ENABLE PULL UP Resistor
            temp = SelectVirtualResistorForRole(ChannelNum, ElementRoles.ResistorENABLEPullUp, 100e3, Resistor.SixteenthWatt, ToleranceSpecifications.OnePercent);
            loResult.AddToUserMessage(temp.UserMessage);
            loResult.Success = loResult.Success && temp.Success;
            
            //Thermal Shut Down Programming Resistor
            temp = SelectVirtualResistorForRole(ChannelNum, ElementRoles.ResistorTh1, 3.90e3, Resistor.SixteenthWatt, ToleranceSpecifications.OnePercent);
            // The resistor just selected targets 3.90e3 (3.9 kΩ) under role ResistorTh1, which the
            // layout adapters place in the ResShortCircuitProtect slot.
            loResult.AddToUserMessage(temp.UserMessage);
            loResult.Success = loResult.Success && temp.Success;

            //Boot Capacitor
            const double TargetValue = 470.0 * 0.000001 * 0.001 ;
            const ToleranceSpecifications Tol = ToleranceSpecifications.TenPercent;
            const double NetCurrentMax = 10;
            temp = SelectVirtualCapacitorForRole(ChannelNum, ElementRoles.CapacitorBoot, TargetValue, NetCurrentMax, Tol);
            //We cannot do a boot strap calculation easily, so we'll finish with it. They are noted as not
            //part of most designs on the TPS40192
            if (temp.Success == false)
                return loResult + temp;//Do not move forward
            
            // This line is reached only when the boot capacitor succeeds; on failure the method
            // returns loResult + temp at once and skips both completion lines. On success, the
            // boot selector's own message is not added, and this fixed line stands in its place.
            loResult.AddToUserMessage("Boot Cap Selected.");

            loResult.AddToUserMessage("Standard Parts Selection Complete.");
            // Success here still reflects every step that was ANDed in above.
            return loResult;
        }
        #endregion

        #region Layout Adapters
        /// <summary>
        /// Maps ElementRoles to ElementPostions
        /// </summary>
        /// <param name="ChannelNum"></param>
        /// <param name="Role">Role of the element</param>
        /// <returns>Returns element positions</returns>
        /// <remarks>This little tidbit were not added until switching from Views to XAML design
        /// for this part.</remarks>
        public override int GetPartPositionByRole(int ChannelNum, SwitcherPro.BusinessLayer.Design.ElementRoles Role)
        {
            // Maps each of the 23 placed roles to its slot; any other role returns -1.
            int newPos;

            switch (Role)
            {
                case ElementRoles.ResistorCompBotDivider:
                    newPos = (int)ElementPositions.ResDividerOutputBottom;
                    break;

                case ElementRoles.ResistorCompTopDivider:
                    newPos = (int)ElementPositions.ResDividerOutputTop;
                    break;

                case ElementRoles.CapacitorCompC6:
                    newPos = (int)ElementPositions.CapCompC6;
                    break;

                case ElementRoles.CapacitorCompC7:
                    newPos = (int)ElementPositions.CapCompC7;
                    break;

                case ElementRoles.ResistorCompR3:
                    newPos = (int)ElementPositions.ResCompR3;
                    break;

                case ElementRoles.Controller:
                    newPos = (int)ElementPositions.Controller;
                    break;

                case ElementRoles.CapacitorBoot:
                    newPos = (int)ElementPositions.CapBoot;
                    break;

                case ElementRoles.CapacitorCompC8:
                    newPos = (int)ElementPositions.CapCompC8;
                    break;

                case ElementRoles.CapacitorInBulk:
                    newPos = (int)ElementPositions.CapInputBulk;
                    break;

                case ElementRoles.CapacitorInHighFreq:
                    newPos = (int)ElementPositions.CapInputHighFreq;
                    break;

                case ElementRoles.CapacitorOutBulk:
                    newPos = (int)ElementPositions.CapOutputBulk;
                    break;

                case ElementRoles.Inductor:
                    newPos = (int)ElementPositions.Inductor;
                    break;

                case ElementRoles.MosFETHighSide:
                    newPos = (int)ElementPositions.MosFetTop;
                    break;
                case ElementRoles.MosFETLowSide:
                    newPos = (int)ElementPositions.MosFetBottom;
                    break;

                case ElementRoles.ResistorBoot:
                    newPos = (int)ElementPositions.ResBoot;
                    break;

                // The thermal-shutdown role chosen in Decouple is placed at the
                // ResShortCircuitProtect slot, and GetRoleByPartPosition maps that slot back to
                // ResistorTh1.
                case ElementRoles.ResistorTh1:
                    newPos = (int)ElementPositions.ResShortCircuitProtect;
                    break;

                case ElementRoles.CapacitorOutHighFreq:
                    newPos = (int)ElementPositions.CapOutputHighFreq;
                    break;
                case ElementRoles.ResistorCompR5:
                    newPos = (int)ElementPositions.ResCompR5;
                    break;
                case ElementRoles.ResistorENABLEPullUp:
                    newPos = (int)ElementPositions.ResEnablePullUp;
                    break;
                case ElementRoles.CapacitorByPass:
                    newPos = (int)ElementPositions.CapByPass;
                    break;
                case ElementRoles.ResistorPowerGood:
                    newPos =(int) ElementPositions.ResPowerGood;
                    break;
                case ElementRoles.ResistorVddFilter:
                    newPos = (int)ElementPositions.ResVddFilter;
                    break;
                case ElementRoles.CapacitorVddFilter :
                    newPos = (int)ElementPositions.CapVddFilter;
                    break;

                // -1 lies outside the ElementPositions values, so it cannot collide with a real
                // slot.
                default:
                    newPos = -1;
                    break;
            }

            return newPos;
        }

        /// <summary>
        /// Gets role by TPS position
        /// </summary>
        /// <param name="Pos"></param>
        /// <returns></returns>
        /// <remarks>Must hard code the int Pos as an enumeration in the function,
        /// A switch can be made to work with an enumeration array, but then you have to add to it every time you change the enum designating positions</remarks>
        public override ElementRoles GetRoleByPartPosition(int Pos)
        {
            // In C#, casting an int to an enum does not check the range, so an undefined number
            // such as 30 reaches the switch and falls to the default, giving RoleNotDefined.
            ElementPositions pos;
            try
            {
                pos = (ElementPositions)Pos;
            }
            catch (Exception)
            {
                return ElementRoles.RoleNotDefined;
            }
            // Each case below is the exact inverse of a case in GetPartPositionByRole, so a round
            // trip through both methods returns the starting role or position.
            ElementRoles loResult = ElementRoles.RoleNotDefined;

            switch (pos)
            {
                case ElementPositions.CapBoot:
                    loResult = ElementRoles.CapacitorBoot;
                    break;

                case ElementPositions.CapCompC6:
                    loResult = ElementRoles.CapacitorCompC6;
                    break;

                case ElementPositions.CapCompC7:
                    loResult = ElementRoles.CapacitorCompC7;
                    break;
                case ElementPositions.CapCompC8:
                    loResult = ElementRoles.CapacitorCompC8;
                    break;
                case ElementPositions.CapInputBulk:
                    loResult = ElementRoles.CapacitorInBulk;
                    break;
                case ElementPositions.CapInputHighFreq:
                    loResult = ElementRoles.CapacitorInHighFreq;
                    break;
                case ElementPositions.CapOutputBulk:
                    loResult = ElementRoles.CapacitorOutBulk;
                    break;

                case ElementPositions.ResBoot:
                    loResult = ElementRoles.ResistorBoot;
                    break;

                case ElementPositions.ResCompR3:
                    loResult = ElementRoles.ResistorCompR3;
                    break;

                case ElementPositions.ResCompR5:
                    loResult = ElementRoles.ResistorCompR5;
                    break;

                case ElementPositions.ResDividerOutputBottom:
                    loResult = ElementRoles.ResistorCompBotDivider;
                    break;

                case ElementPositions.ResDividerOutputTop:
                    loResult = ElementRoles.ResistorCompTopDivider;
                    break;

                case ElementPositions.ResShortCircuitProtect:
                    loResult = ElementRoles.ResistorTh1;
                    break;

                case ElementPositions.Controller:
                    loResult = ElementRoles.Controller;
                    break;

                case ElementPositions.Inductor:
                    loResult = ElementRoles.Inductor;
                    break;

                case ElementPositions.MosFetBottom:
                    loResult = ElementRoles.MosFETLowSide;
                    break;

                case ElementPositions.MosFetTop:
                    loResult = ElementRoles.MosFETHighSide;
                    break;
                
                case ElementPositions.CapOutputHighFreq:
                    loResult = ElementRoles.CapacitorOutHighFreq;
                    break;
                case ElementPositions.ResEnablePullUp:
                    loResult = ElementRoles.ResistorENABLEPullUp;
                    break;
                case ElementPositions.CapByPass:
                    loResult = ElementRoles.CapacitorByPass;
                    break;
                case ElementPositions.ResPowerGood:
                    loResult = ElementRoles.ResistorPowerGood;
                    break;
                case ElementPositions.CapVddFilter:
                    loResult = ElementRoles.CapacitorVddFilter;
                    break;
                case ElementPositions.ResVddFilter:
                    loResult = ElementRoles.ResistorVddFilter;
                    break;
                default:
                    loResult = ElementRoles.RoleNotDefined;
                    break;
            }
            return loResult;
        }

       
        /// <summary>
        /// Gets RefDes by position
        /// </summary>
        /// <param name="Position"></param>
        /// <returns></returns>
        /// <remarks>Listings are controlled by the enumeration DefaultRefDes
        /// and element positions within the enumeration ElementPositions</remarks>
        public override string GetDefaultRefDesByPosition(int Position)
        {
            // IsDefined checks the integer against the DefaultRefDes values; for example, 15 gives
            // "L1" and 23 gives "NoRefDes".
            if (Enum.IsDefined(typeof(DefaultRefDes), Position))
            {
                return (Enum.ToObject(typeof(DefaultRefDes), Position).ToString() );
            }
            return "NoRefDes";
        }

        /// <summary>
        /// Gets element positions in design
        /// </summary>
        /// <returns>A .NET Array of enumerations</returns>
        public override Array GetElementPositionsEnumerationArray()
        {
            // Enum.GetValues returns the values sorted by numeric value, so the array runs from
            // Controller (0) to ResVddFilter (22).
            return Enum.GetValues(typeof (ElementPositions));
        }


        /// <summary>
        /// Returns a true false switch false go allows change to reference designator or part number in board layout page, Position is position
        /// </summary>
        /// <param name="Pos"></param>
        /// <returns></returns>
        public override bool GetSocketReadOnlyInfoByPosition(int Pos)
        {
            // Only the controller slot returns true. Every other number, including undefined ones,
            // returns false, which the summary above describes as allowing changes.
            bool loResult = false;
            var pos = (ElementPositions) Pos;
            
            switch (pos)
            {
                case ElementPositions.Controller:
                    loResult = true;
                    break;                    
                    
                default:
                    loResult = false;
         
                    break;
            }
            return loResult;
        }

        public override SocketTypes GetSocketTypeByPosition(int Pos)
        {
            ElementPositions pos;
            try
            {
                pos = (ElementPositions)Pos;
            }
            catch (Exception)
            {
                return SocketTypes.NotDefined;
            }
            // Every defined slot and the default case overwrite this starting value, so any
            // undefined number ends up as Normal.
            SocketTypes loResult = SocketTypes.NotDefined;

            switch (pos)
            {
                // Every part that Decouple selects (boot, bypass, Vdd filter, power-good, enable
                // pull-up and thermal resistor) gets OnlyLabelCanBeChanged.
                case ElementPositions.CapBoot:
                    loResult = SocketTypes.OnlyLabelCanBeChanged;
                    break;

                // The compensation parts C6, C7, C8, R3 and R5 share the Compensation type.
                case ElementPositions.CapCompC6:
                    loResult = SocketTypes.Compensation;
                    break;

                case ElementPositions.CapCompC7:
                    loResult = SocketTypes.Compensation;
                    break;
                case ElementPositions.CapCompC8:
                    loResult = SocketTypes.Compensation;
                    break;
                case ElementPositions.CapInputBulk:
                    loResult = SocketTypes.Normal;
                    break;
                case ElementPositions.CapInputHighFreq:
                    loResult = SocketTypes.Normal;
                    break;
                case ElementPositions.CapOutputBulk:
                    loResult = SocketTypes.Normal;
                    break;

                case ElementPositions.ResBoot:
                    loResult = SocketTypes.OnlyLabelCanBeChanged;
                    break;

                case ElementPositions.ResCompR3:
                    loResult = SocketTypes.Compensation;
                    break;

                case ElementPositions.ResCompR5:
                    loResult = SocketTypes.Compensation;
                    break;

                // Both divider resistors share OuputVoltageDivider, spelled as it stands in
                // SocketTypes.
                case ElementPositions.ResDividerOutputBottom:
                    loResult = SocketTypes.OuputVoltageDivider;
                    break;

                case ElementPositions.ResDividerOutputTop:
                    loResult = SocketTypes.OuputVoltageDivider;
                    break;

                case ElementPositions.ResShortCircuitProtect:
                    loResult = SocketTypes.OnlyLabelCanBeChanged;
                    break;

                case ElementPositions.Controller:
                    loResult = SocketTypes.Normal;
                    break;

                case ElementPositions.Inductor:
                    loResult = SocketTypes.Normal;
                    break;

                case ElementPositions.MosFetBottom:
                    loResult = SocketTypes.Normal;
                    break;

                case ElementPositions.MosFetTop:
                    loResult = SocketTypes.Normal;
                    break;
                
                case ElementPositions.CapOutputHighFreq:
                    loResult = SocketTypes.Normal;
                    break;
                case ElementPositions.ResEnablePullUp:
                    loResult = SocketTypes.OnlyLabelCanBeChanged ;
                    break;
                case ElementPositions.CapByPass:
                    loResult = SocketTypes.OnlyLabelCanBeChanged ;
                    break;
                case ElementPositions.ResPowerGood:
                    loResult = SocketTypes.OnlyLabelCanBeChanged ;
                    break;
                case ElementPositions.CapVddFilter:
                    loResult = SocketTypes.OnlyLabelCanBeChanged ;
                    break;
                case ElementPositions.ResVddFilter:
                    loResult = SocketTypes.OnlyLabelCanBeChanged ;
                    break;
                default:
                    loResult = SocketTypes.Normal ;
                    break;
            }
            return loResult;
        }

        
        #region Analysis
        /// <summary>
        /// Minimum soft start time, taken from the controller's internal soft start
        /// </summary>
        /// <returns></returns>
        protected override double AnalysisCalculateSoftStartMin()
        {
            // The value comes straight from the selected controller's internal soft-start data; no
            // component chosen for the design enters it.
            return _Controller.SoftStartInternalTimeMin ;

        }

        /// <summary>
        /// Maximum soft start time, taken from the controller's internal soft start
        /// </summary>
        /// <returns></returns>
        protected override double AnalysisCalculateSoftStartMax()
        {
            // Mirrors the minimum, using the controller's maximum internal soft-start time.
            return _Controller.SoftStartInternalTimeMax ;
        }

        /// <summary>
        /// Calculates controller loss
        /// </summary>
        /// <param name="Vin"></param>
        /// <returns></returns>
        /// <remarks>
        /// Looks straightforward using bias current on input
        /// </remarks>
        protected override double AnalysisCalculateControllerLoss(double Vin)
        {
            // Loss is bias current times input voltage; for example, 1.5e-3 A at 12 V gives 0.018
            // W.
            return _Controller.BiasCurrent * Vin;
        }

        #endregion Analysis 
        #endregion
    }
}
