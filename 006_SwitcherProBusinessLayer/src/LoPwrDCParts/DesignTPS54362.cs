namespace SwitcherPro.BusinessLayer.LoPwrDCParts
{
    using System;
    using SwitcherPro.BusinessLayer.Design;
    using SwitcherPro.BusinessLayer.Enumerations;
    using SwitcherPro.BusinessLayer.AnalogCalculations.GateVoltage;
    using SwitcherPro2008.DataSets;

    /// <summary>
    /// Design defaults and part rules for a single-channel buck whose schematic positions are fixed
    /// by ElementPositions; every switch below must stay in step with that enum.
    /// </summary>
    public class DesignTPS54362 : DesignBuck
    {

        #region Constructors
        public DesignTPS54362()
        {
            // The high-side gate drive is modelled as clamped; there is no low-side gate drive in
            // this design, so the low side is marked not available.
            GateVoltageBehaviorHighSide = new GateVoltageClamped(0, 6, -0.5, 1.0);
            GateVoltageBehaviorLowSide = new GateVoltageNotAvailable();
            SwitcherPro2008.DataSets.DesignDataSetTableAdapters.SchematicsTableAdapter tempSchematicsTableAdapter = new SwitcherPro2008.DataSets.DesignDataSetTableAdapters.SchematicsTableAdapter();
            // The schematic ID is returned through the ref parameter; starting at 0 means Value
            // never throws on a null, but a missing schematic silently yields ID 0.
            int? tempID = 0;
            tempSchematicsTableAdapter.GetDataByBasePartReference("TPS54362", ref tempID);

            _SchematicID = tempID.Value; 
            // Must run after _SchematicID is set, since the schematic file is loaded for that ID.
            LoadSchematicXamlFile();            

            // Default design point: one channel, 500 kHz switching and a 4.25 V output shutoff;
            // 500 kHz falls in the lower branch of the timing resistor fit.
            _DesignSpecDefaults = new DesignInput(1, //Channels

          DesignPriorities.Efficiency, //FocusDesignOn,  
          ElementTypes.CapPolymerAluminum, //PrimaryElementTypeToUse,  
          false, //PreferenceDeratingInputVoltage 
          false, //PreferenceDeratingOutputCapacitorVoltage 
          false, //UseIsolationTransformer 
          false, //OvershootConstraint 
          0.0022, //HoldupTime 
          true,    //CcmMode 
          25,     //Ambient c 
          500000,   //FrequencySwitching 
          ControllerApplicationTypes.Simple,
          4.25 //OutputShutoff
      );

            // The argument order follows the labels in the comments; the VinMax and VinMin labels
            // carry 5 and 8, so a reordered constructor would swap them.
            DesignInputChannel ac = new DesignInputChannel(5, //VinMax, 
            8, //VinMin, 
            28,  //VoutHi, 
            3, //int VoutLo, 
            0.1, //double RippleRatioInductor, 
            4, //int RippleScalarOutputCapacitor, 
            0.01,//OutputRippleRatioAllowed, 
            0.3, //double IoutRippleCurrentRatio, 
            10, //int CeramicOutputChoice, 
            4, //int BulkOutputChoice, 
            10, //int CeramicInputChoice,         
            45, //int BulkInputChoice,         
            0); //int OutputCapTolerance  

            // Channel index 0 is the only channel, matching Channels = 1 above.
            _DesignSpecDefaults.SetChannel(0, ac); 

            // _KagrSpec is set only here, after the defaults are built.
            _KagrSpec = 0.15;
        }
        #endregion

        #region Enumerations
        /// <summary>
        /// This enumeration associates each possible element on a schematic with an integer, thereby defining the intended element order. It is used extensively
        /// by methods that look up a reference to an element.
        /// </summary>
        public enum ElementPositions
        {
            /// <summary>
            /// Enumerated type is based on element position and allows designer to check positioning with 
            /// schematic and verify that additional elements have not been added out of order.
            /// <list type="bullet">
            /// <item><description>Controller, Position = 0. U1 is the controller.</description></item>            
            /// <item><description>CapInputBulk, Position = 1. C1 is bulk input cap.</description></item>
            /// <item><description>CapInputHighFreq, Position = 2. C9 is HF input cap.</description></item>
            /// <item><description>Inductor, Position = 3. L1 is output choke inductor.</description></item>
            /// <item><description>CapSlowStart, Position = 4. C5 is softstart capacitor</description></item>
            /// <item><description>CapOutputHighFreq, Position = 5. C10 is HF output cap.</description></item>
            /// <item><description>CapOutputBulk, Position = 6. C2 is bulk output cap.</description></item>
            /// <item><description>ResTiming, Position = 7. R4 is switching freq timing resistor.</description></item>
            /// <item><description>CapBoot, Position = 8. C3 is BOOT cap</description></item>
            /// <item><description>CapDelay, Position = 9. C13 is delay capacitor</description></item>
            /// <item><description>CapCompC7, Position = 10. C7 is compensation cap</description></item>
            /// <item><description>ResCompR3, Position = 11. R3 is compensation resistor</description></item>
            /// <item><description>CapCompC6, Position = 12. C6 is compensation cap</description></item>
            /// <item><description>ResCompR5, Position = 13. R5 is compensation resistor</description></item>            
            /// <item><description>ResDividerOutputBottom, Position = 14. R2 is bottom feedback divider resistor</description></item>
            /// <item><description>ResDividerOutputTop, Position = 15. R1 is top feedback divider resistor</description></item>
            /// <item><description>CapCompC8, Position = 16. C8 is top feedback divider capacitor for HF</description></item>
            /// <item><description>ResTh1, Position = 17. R7 = 82.5k</description></item>            
            /// <item><description>ResTh2, Position = 18. R8 = 2.32k</description></item>
            /// <item><description>ResTh3, Position = 19. R9 = 15k</description></item>
            /// <item><description>CapOvth1, Position = 20. C11 = 56pF</description></item>
            /// <item><description>CapOvth2, Position = 21. C12 = 22pF</description></item>
            /// <item><description>CapIn, Position = 22. C4 = 1uF</description></item>
            /// <item><description>ResSlew, Position = 23. R10 is Slew Rate setting resistor</description></item>
            /// <item><description>ResRst, Position = 24. R6 is reset resistor</description></item>                           
            /// <item><description>DiodeRectifier, Position = 25. D1 is rectifier diode.</description></item>              
            /// </list>
            /// </summary>
            Controller = 0,
            /// <summary>
            /// These values double as indexes into the schematic element list and must match
            /// DefaultRefDes one for one; inserting a value renumbers every later position.
            /// </summary>
            CapInputBulk = 1,
            CapInputHighFreq = 2,
            Inductor = 3,
            CapSlowStart = 4,
            CapOutputHighFreq = 5,
            CapOutputBulk = 6,
            ResTiming = 7,
            CapBoot = 8,
            CapDelay = 9,
            CapCompC7 = 10,
            ResCompR3 = 11,
            CapCompC6 = 12,
            ResCompR5 = 13,
            ResDividerOutputBottom=14,
            ResDividerOutputTop = 15,
            CapCompC8 = 16,
            ResTh1 = 17,
            ResTh2 = 18,
            ResTh3 = 19,
            CapOvth1 = 20,
            CapOvth2 = 21,
            CapIn = 22,
            ResSlew = 23,
            ResRst = 24,
            DiodeRectifier = 25,
        }

        /// <summary>
        /// This enumeration associates each possible element on a schematic with a default RefDes (reference designator), thereby defining the default refdes's. It is used extensively
        /// by methods that need to set a refdes to one of defaults when a particular element type is added to a schematic.
        /// </summary>
        public enum DefaultRefDes
        {
            /// <summary>
            /// Enumerated type is based on element position and allows designer to set defaultrefdes by part location   
            /// <list type="bullet">
            /// <item><description>Controller, Position = 0. U1</description></item>
            /// <item><description>CapInputBulk, Position = 1. C1 </description></item>
            /// <item><description>CapInputHighFreq, Position = 2. C9 </description></item>
            /// <item><description>Inductor, Position = 3. L1 </description></item>
            /// <item><description>CapSlowStart, Position = 4. C5 </description></item>
            /// <item><description>CapOutputHighFreq, Position = 5. C10 </description></item>
            /// <item><description>CapOutputBulk, Position = 6. C2 </description></item>
            /// <item><description>ResTiming, Position = 7. R4 </description></item>
            /// <item><description>CapBoot, Position = 8. C3 </description></item>
            /// <item><description>CapDelay, Position = 9. C13 </description></item>
            /// <item><description>CapCompC7, Position = 10. C7</description></item>
            /// <item><description>ResCompR3, Position = 11. R3 </description></item>
            /// <item><description>CapCompC6, Position = 12. C6 </description></item>
            /// <item><description>ResCompR5, Position = 13. R5 </description></item>
            /// <item><description>ResDividerOutputBottom, Position = 14. R2 </description></item>
            /// <item><description>ResDividerOutputTop, Position = 15. R1 </description></item>
            /// <item><description>CapCompC8, Position = 16. C8 </description></item>
            /// <item><description>ResTh1, Position = 17. R7 </description></item>
            /// <item><description>ResTh2, Position = 18. R8 </description></item>
            /// <item><description>ResTh3, Position = 19. R9 </description></item>
            /// <item><description>CapOvth1, Position = 20. C11 </description></item>
            /// <item><description>CapOvth2, Position = 21. C12 </description></item>
            /// <item><description>CapIn, Position = 22. C4 </description></item>
            /// <item><description>ResSlew, Position = 23. R10 </description></item>
            /// <item><description>ResRst, Position = 24. R6 </description></item>
            /// <item><description>DiodeRectifier, Position = 25. D1 </description></item>            
            /// </list>
            /// </summary>
            U1 = 0,
            /// <summary>
            /// Each name here is the default refdes for the ElementPositions member with the same
            /// number; GetDefaultRefDesByPosition turns the number into this name.
            /// </summary>
            C1 = 1,
            C9 = 2,
            L1 = 3,
            C5 = 4,
            C10 = 5, 
            C2 = 6, 
            R4 = 7,
            C3 = 8,
            C13 = 9,
            C7 = 10,
            R3 = 11,
            C6 = 12,
            R5 = 13,
            R2 = 14,
            R1 = 15,
            C8 =16,
            R7 = 17,
            R8 = 18,
            R9 = 19,
            C11 = 20,
            C12 = 21,
            C4 = 22,
            R10 = 23,
            R6 = 24,
            D1 = 25,
        }
        #endregion

        #region public methods/properties


        /// <summary>
        /// Goes through the pre-enumerated schematic positions and looks for the given role in the list. If it is found, it returns the integer value of the position wherein the role
        /// was found. If the role is not found, then a default value of -1, is returned. If the -1 value is found to be returned, you should add the -1 position to ElementPositions enum 
        /// IF it makes sense for a that particular role to be located on a schematic at that position in the future.
        /// </summary>
        /// <param name="ChannelNum">Used to specify channel.  If no channels need to be accounted for, just use 0.</param>
        /// <param name="Role">The role being looked for.</param>
        /// <example>
        /// int pos = GetPartPositionByRole(0, ElementRoles.Controller) would return <para>0</para>
        /// <para>This is the same as using ElementPositions.Controller.</para>
        /// </example>
        public override int GetPartPositionByRole(int ChannelNum, ElementRoles Role)
        {
            // -1 marks a role with no socket on this schematic, for example any MOSFET role, which
            // falls to the default case.
            int ret = -1;

            switch (Role)
            {
                case ElementRoles.Controller:
                    ret = (int)ElementPositions.Controller;
                    break;
                case ElementRoles.CapacitorInBulk:
                    ret = (int)ElementPositions.CapInputBulk;
                    break;
                case ElementRoles.CapacitorInHighFreq:
                    ret = (int)ElementPositions.CapInputHighFreq;
                    break;
                case ElementRoles.Inductor:
                    ret = (int)ElementPositions.Inductor;
                    break;
                case ElementRoles.CapacitorSlowStart:
                    ret = (int)ElementPositions.CapSlowStart;
                    break;
                case ElementRoles.CapacitorOutBulk:
                    ret = (int)ElementPositions.CapOutputBulk;
                    break;
                case ElementRoles.CapacitorOutHighFreq:
                    ret = (int)ElementPositions.CapOutputHighFreq;
                    break;
                case ElementRoles.ResistorTiming:
                    ret = (int)ElementPositions.ResTiming;
                    break;
                case ElementRoles.CapacitorBoot:
                    ret = (int)ElementPositions.CapBoot;
                    break;
                case ElementRoles.CapacitorDelay:
                    ret = (int)ElementPositions.CapDelay;
                    break;
                case ElementRoles.CapacitorCompC7:
                    ret = (int)ElementPositions.CapCompC7;
                    break;
                case ElementRoles.ResistorCompR3:
                    ret = (int)ElementPositions.ResCompR3;
                    break;
                case ElementRoles.CapacitorCompC6:
                    ret = (int)ElementPositions.CapCompC6;
                    break;
                case ElementRoles.ResistorCompR5:
                    ret = (int)ElementPositions.ResCompR5;
                    break;
                case ElementRoles.ResistorCompBotDivider:
                    ret = (int)ElementPositions.ResDividerOutputBottom;
                    break;
                case ElementRoles.ResistorCompTopDivider:
                    ret = (int)ElementPositions.ResDividerOutputTop;
                    break;
                case ElementRoles.CapacitorCompC8:
                    ret = (int)ElementPositions.CapCompC8;
                    break;
                case ElementRoles.ResistorTh1:
                    ret = (int)ElementPositions.ResTh1;
                    break;
                case ElementRoles.ResistorTh2:
                    ret = (int)ElementPositions.ResTh2;
                    break;
                case ElementRoles.ResistorTh3:
                    ret = (int)ElementPositions.ResTh3;
                    break;
                case ElementRoles.CapacitorOvth1:
                    ret = (int)ElementPositions.CapOvth1;
                    break;
                case ElementRoles.CapacitorOvth2:
                    ret = (int)ElementPositions.CapOvth2;
                    break;
                case ElementRoles.CapacitorIn:
                    ret = (int)ElementPositions.CapIn;
                    break;
                case ElementRoles.ResistorSlew: 
                    ret = (int)ElementPositions.ResSlew;
                    break;
                case ElementRoles.ResistorRst:
                    ret = (int)ElementPositions.ResRst;
                    break;
                case ElementRoles.DiodeRectifier:
                    ret = (int)ElementPositions.DiodeRectifier;
                    break;

                default:
                    ret = -1;
                    break;
            }

            return ret;
        }

        /// <summary>
        /// Goes through the pre-enumerated schematic positions and looks for the given integer position in the list. If it is found, it returns the ElementRole expected to be found at that position. 
        /// If the position is not found, then a default value of RoleNotDefined, is returned.
        /// </summary>
        /// <example>GetRoleByPartPosition(16) would return <para>ElementRoles.CapacitorCompC8</para></example>
        /// <param name="Pos">The position by enum value.</param>
        public override ElementRoles GetRoleByPartPosition(int Pos)
        {
            ElementPositions tempPos;
            try
            {
                // Casting an int to an enum never throws, so the catch is never reached;
                // out-of-range values arrive at the switch and fall to the default case instead.
                tempPos = (ElementPositions)Pos;
            }
            catch (Exception)
            {

                return ElementRoles.RoleNotDefined;
            }

            ElementRoles ret = ElementRoles.RoleNotDefined;

            switch (tempPos)
            {
                case ElementPositions.CapBoot:
                    ret = ElementRoles.CapacitorBoot;
                    break;
                case ElementPositions.CapCompC6:
                    ret = ElementRoles.CapacitorCompC6;
                    break;
                case ElementPositions.CapCompC7:
                    ret = ElementRoles.CapacitorCompC7;
                    break;
                case ElementPositions.CapCompC8:
                    ret = ElementRoles.CapacitorCompC8;
                    break;
                case ElementPositions.CapInputBulk:
                    ret = ElementRoles.CapacitorInBulk;
                    break;
                case ElementPositions.CapInputHighFreq:
                    ret = ElementRoles.CapacitorInHighFreq;
                    break;
                case ElementPositions.CapOutputBulk:
                    ret = ElementRoles.CapacitorOutBulk;
                    break;
                case ElementPositions.CapOutputHighFreq:
                    ret = ElementRoles.CapacitorOutHighFreq;
                    break;
                case ElementPositions.CapSlowStart:
                    ret = ElementRoles.CapacitorSlowStart;
                    break;
                case ElementPositions.CapDelay:
                    ret = ElementRoles.CapacitorDelay;
                    break;
                case ElementPositions.Controller:
                    ret = ElementRoles.Controller;
                    break;
                // DiodeRectifier does map from a position to a role, but the SocketTypes switch
                // below has no case for it, so the diode socket is Normal.
                case ElementPositions.DiodeRectifier:
                    ret = ElementRoles.DiodeRectifier;
                    break;
                case ElementPositions.Inductor:
                    ret = ElementRoles.Inductor;
                    break;
                case ElementPositions.ResCompR3:
                    ret = ElementRoles.ResistorCompR3;
                    break;
                case ElementPositions.ResCompR5:
                    ret = ElementRoles.ResistorCompR5;
                    break;
                case ElementPositions.ResDividerOutputBottom:
                    ret = ElementRoles.ResistorCompBotDivider;
                    break;
                case ElementPositions.ResDividerOutputTop:
                    ret = ElementRoles.ResistorCompTopDivider;
                    break;
                case ElementPositions.ResTiming:
                    ret = ElementRoles.ResistorTiming;
                    break;
                case ElementPositions.ResTh1:
                    ret = ElementRoles.ResistorTh1;
                    break;
                case ElementPositions.ResTh2:
                    ret = ElementRoles.ResistorTh2;
                    break;
                case ElementPositions.ResTh3:
                    ret = ElementRoles.ResistorTh3;
                    break;
                case ElementPositions.CapOvth1:
                    ret = ElementRoles.CapacitorOvth1;
                    break;
                case ElementPositions.CapOvth2:
                    ret = ElementRoles.CapacitorOvth2;
                    break;
                case ElementPositions.CapIn:
                    ret = ElementRoles.CapacitorIn;
                    break;
                case ElementPositions.ResSlew:
                    ret = ElementRoles.ResistorSlew;
                    break;
                case ElementPositions.ResRst:
                    ret = ElementRoles.ResistorRst;
                    break;
                default:
                    ret = ElementRoles.RoleNotDefined;
                    break;
            }

            return ret;
        }

        /// <summary>
        /// Goes through a potential enumeration of the ElementPositions (called DefaultRefDes), and returns a string which represents
        /// the reference designator that part should have (generally).
        /// </summary>
        /// <param name="Position">The integer value of the element position.</param>
        /// <returns>String containing the default refdes (reference designator)</returns>        
        public override string GetDefaultRefDesByPosition(int Position)
        {
            // IsDefined guards the cast so that unknown positions return "NoRefDes" rather than a
            // bare number as a string.
            if (Enum.IsDefined(typeof(DefaultRefDes), Position))
            {
                return ((DefaultRefDes)Position).ToString(System.Globalization.CultureInfo.InvariantCulture);
            }
            else
            {
                return @"NoRefDes";
            }

        }
      
        /// <summary>
        /// Returns the ElementPositions enumeration array.
        /// </summary>
        /// <returns>The ElementPositions enumeration array</returns>
        public override Array GetElementPositionsEnumerationArray()
        {
            // The array lists every declared position in value order, 0 through 25.
            return Enum.GetValues(typeof(ElementPositions));
        }

        /// <summary>
        /// This method returns a SocketType enumerated value which is used to determine which class a particular socket should be instantiated from.
        /// </summary>
        /// <param name="Pos">The integer value of the position in the ElementPositions enum.</param>
        /// <returns>A SocketType enumerated value</returns>
        public override SocketTypes GetSocketTypeByPosition(int Pos)
        {
            ElementPositions tempPos;
            try
            {
                // As in GetRoleByPartPosition, this cast does not throw; out-of-range values reach
                // the default case and are treated as Normal sockets.
                tempPos = (ElementPositions)Pos;
            }
            catch (Exception)
            {

                return SocketTypes.NotDefined;
            }

            SocketTypes ret = SocketTypes.NotDefined;

            switch (tempPos)
            {
                case ElementPositions.CapCompC6:
                    ret = SocketTypes.Compensation;
                    break;
                case ElementPositions.CapCompC7:
                    ret = SocketTypes.Compensation;
                    break;
                case ElementPositions.CapCompC8:
                    ret = SocketTypes.Compensation;
                    break;
                case ElementPositions.CapSlowStart:
                    ret = SocketTypes.OnlyLabelCanBeChanged;
                    break;
                case ElementPositions.CapDelay:
                    ret = SocketTypes.OnlyLabelCanBeChanged;
                    break;
                case ElementPositions.ResCompR3:
                    ret = SocketTypes.Compensation;
                    break;
                case ElementPositions.ResCompR5:
                    ret = SocketTypes.Compensation;
                    break;
                case ElementPositions.ResDividerOutputBottom:
                    // Only the bottom divider resistor is an output-voltage-divider socket; the
                    // top resistor R1 is treated as part of compensation.
                    ret = SocketTypes.OuputVoltageDivider;
                    break;
                case ElementPositions.ResDividerOutputTop:
                    ret = SocketTypes.Compensation;
                    break;
                case ElementPositions.ResTiming:
                case ElementPositions.CapBoot:
                case ElementPositions.ResTh1:
                case ElementPositions.ResTh2:
                case ElementPositions.ResTh3:
                case ElementPositions.CapOvth1:
                case ElementPositions.CapOvth2:
                case ElementPositions.CapIn:
                case ElementPositions.ResSlew:
                case ElementPositions.ResRst:
                    // Fixed-value parts chosen in Decouple, plus the timing resistor, can only be
                    // relabelled, not swapped.
                    ret = SocketTypes.OnlyLabelCanBeChanged;
                    break;
                default:
                    // Input and output capacitors, the inductor, the diode and the controller fall
                    // through to Normal.
                    ret = SocketTypes.Normal;
                    break;
            }

            return ret;
        }

        /// <summary>
        /// This method returns a bool which can be used to determine if the position in the ElementPositions enum is not editable.
        /// </summary>
        /// <param name="Pos">The integer value of the position in the ElementPositions enum.</param>
        /// <returns>A bool indicating read only visibility, true or false.</returns>
        public override bool GetSocketReadOnlyInfoByPosition(int Pos)
        {
            bool ret = false;
            // Any int is accepted; only position 0, the controller, is read-only.
            ElementPositions tempPos = (ElementPositions)Pos;

            if (tempPos == ElementPositions.Controller)
            {
                ret = true;
            }
            else
            {
                ret = false;
            }

            return ret;
        }
        #endregion

        #region protected methods




        /// <summary>
        /// This method calculates the gain of the pwm modulator to be used in the design.
        /// Overriding this virtual method is useful for changing the result based on the design point and selected controller.
        /// </summary>
        /// <param name="VinMax">The maximum input voltage in volts.</param>
        /// <param name="VinMin">The minimum input voltage in volts.</param>
        /// <returns>A double indicating the pwm gain.</returns>
        protected override double CalculateGainOfPWM(double VinMax, double VinMin)
        {
            // The average of the two input limits, e.g. VinMax 5 and VinMin 8 give 6.5.
            double VinAvg = ((VinMax + VinMin) / 2);

            if (VinAvg < 8)
            {
                // Below 8 V the gain equals the average input voltage, so 6.5 V gives a gain of
                // 6.5.
                return VinAvg;
            }
            else if (VinAvg > 48)
            {
                // Above 48 V the gain scales as Vin/5, e.g. 60 V gives 12.
                return (VinAvg / 5.0);
            }
            else
            {
                // Between 8 V and 48 V inclusive the gain is held at 10, which joins the upper
                // branch at 48/5 = 9.6 only approximately.
                return 10;
            }
        }

        /// <summary>
        /// This method selects the fixed-value elements for each socket within the channel.
        /// </summary>
        /// <param name="ChannelNum">Used to specify a specific channel.  If this designer instance does not support more than one channel use a 0.</param>
        /// <returns>An OperationResult struct which indicates success, and holds a complete message to be displayed to the user.</returns>
        protected override OperationResult Decouple(int ChannelNum)
        {
            // create an initial structure with successful equal to true, and a message custom built for the step. 
            OperationResult ret = new OperationResult(true, "\nDecouple Routine Started.");

            // Channel 0 is passed directly, not ChannelNum; the part values follow the reference
            // design, while the voltage and wattage values are selection ratings. Failures are not
            // checked: each result contributes only its message, and ret stays successful.
            OperationResult tempRet = SelectVirtualCapacitorForRole(0, ElementRoles.CapacitorDelay, 22E-9, 50.0, ToleranceSpecifications.TenPercent);
            ret.AddToUserMessage(tempRet.UserMessage);
            tempRet = SelectVirtualCapacitorForRole(0, ElementRoles.CapacitorBoot, 100E-9, 50.0, ToleranceSpecifications.TenPercent);
            ret.AddToUserMessage(tempRet.UserMessage);
            tempRet = SelectVirtualCapacitorForRole(0, ElementRoles.CapacitorSlowStart, 4.7E-9, 50.0, ToleranceSpecifications.TenPercent);
            ret.AddToUserMessage(tempRet.UserMessage);
            //4)Cth1 56pf
            tempRet = SelectVirtualCapacitorForRole(0, ElementRoles.CapacitorOvth1, 56E-12, 50.0, ToleranceSpecifications.TenPercent);
            ret.AddToUserMessage(tempRet.UserMessage);
            //5)Cth2 22pf
            tempRet = SelectVirtualCapacitorForRole(0, ElementRoles.CapacitorOvth2, 22E-12, 50.0, ToleranceSpecifications.TenPercent);
            ret.AddToUserMessage(tempRet.UserMessage);
            //6)Cth3 1uF
            tempRet = SelectVirtualCapacitorForRole(0, ElementRoles.CapacitorIn, 1E-6, 50.0, ToleranceSpecifications.TenPercent);
            ret.AddToUserMessage(tempRet.UserMessage);
            //24) R6 = 2k resistor
            tempRet = SelectVirtualResistorForRole(0, ElementRoles.ResistorRst, 2000, Resistor.SixteenthWatt, ToleranceSpecifications.OnePercent);
            ret.AddToUserMessage(tempRet.UserMessage);

            //0)      R10 = 30.1k resistor
            tempRet = SelectVirtualResistorForRole(0, ElementRoles.ResistorSlew, 30100, 0.5, ToleranceSpecifications.OnePercent);
            ret.AddToUserMessage(tempRet.UserMessage);
            //31)      R7 = 82.5k resistor
            tempRet = SelectVirtualResistorForRole(0, ElementRoles.ResistorTh1, 82500, Resistor.SixteenthWatt, ToleranceSpecifications.OnePercent);
            ret.AddToUserMessage(tempRet.UserMessage);
            //33)      R8 = 2.32k resistor
            tempRet = SelectVirtualResistorForRole(0, ElementRoles.ResistorTh2, 2320, Resistor.SixteenthWatt, ToleranceSpecifications.OnePercent);
            ret.AddToUserMessage(tempRet.UserMessage);
            //35)      R9 = 15k resistor
            tempRet = SelectVirtualResistorForRole(0, ElementRoles.ResistorTh3, 15000, Resistor.SixteenthWatt, ToleranceSpecifications.OnePercent);
            ret.AddToUserMessage(tempRet.UserMessage);



            ret.AddToUserMessage("Standard Parts Selection Complete.");

            // return the precious result for the message. 
            return ret;
        }


        /// <summary>
        /// This method calculates the specification for the upper MosFET or High Side driver FET's, which are used to drive load of the
        /// supply that are held at or above a potential greater than the VinMin.
        /// </summary>
        /// <param name="theInputsSpec">The designers specification.</param>
        /// <param name="ChannelNum">The channel number.</param>
        /// <param name="thePrefs">The designers preferences.</param>
        /// <returns>An OperationResult which holds the success state and message.</returns>
        protected override OperationResult CalculateMosFETSpecForUpperFETSelection(DesignInput theInputsSpec, int ChannelNum, DesignPreference thePrefs)
        {
            // The base result is discarded; this override always reports success.
            base.CalculateMosFETSpecForUpperFETSelection(theInputsSpec, ChannelNum, thePrefs);

            // The high-side switch is specified as a P-type FET.
            Channels.getSocket(ChannelNum, ElementRoles.MosFETHighSide).Target.UseNTypeFET = false;

            return new OperationResult(true, "\nMosFET specifications calculated successfully.");
        }

        /// <summary>
        /// This method calculates the specification for the resistor which sets the switching frequency or "Timing Resistor".
        /// </summary>
        /// <param name="ChannelNum">The channel number.</param>
        /// <returns>An OperationResult which holds the success state and message.</returns>
        protected override OperationResult CalculateResistorSpecForTimingResistor(int ChannelNum)
        {


            Socket timingResistorSocket = Channels.getSocket(ChannelNum, ElementRoles.ResistorTiming);
            // An exponential fit of the timing resistor against switching frequency, in two
            // branches split at 750 kHz. For example, at 500 kHz the lower branch gives 1073052.57
            // * e^-1.5566, about 226 kOhm.
            if (_DesignSpecToUse.FrequencySwitching < 750000)
            {
                timingResistorSocket.Target.ValueMax = 1073052.574108496 * Math.Exp(-0.0000031132468693141897 * _DesignSpecToUse.FrequencySwitching);

            }
            else
            {
                // At 1 MHz this branch gives 246129.34 * e^-0.8212, about 108 kOhm. At 750 kHz the
                // two branches give about 103 kOhm and 133 kOhm, so the value jumps at the split.
                timingResistorSocket.Target.ValueMax = 246129.33919424942 * Math.Exp(-0.000000821179024663411 * _DesignSpecToUse.FrequencySwitching);
            }
            timingResistorSocket.Target.WattageMax = Resistor.SixteenthWatt;

            return new OperationResult(true, "Timing Resistor specked.");
        }

        /// <summary>
        /// This method selects the resistor value based on the timing resistor spec.
        /// </summary>
        /// <param name="ChannelNum">The channel number.</param>
        /// <returns>An OperationResult which holds the success state and message.</returns>
        protected override OperationResult SelectResistorForTimingResistor(int ChannelNum)
        {
            OperationResult ret;

            ret = new OperationResult(true, "\nTiming Resistor Selection Started.");

            OperationResult tempRet;

            // Only the target value is read here, so CalculateResistorSpecForTimingResistor must
            // run first.
            Socket timingResistorSocket = Channels.getSocket(ChannelNum, ElementRoles.ResistorTiming);

            // timingResistorSocket.Target.ValueMax is calculated in the CalculateResistorSpecForTimingResistor method.
            tempRet = SelectVirtualResistorForRole(0, ElementRoles.ResistorTiming, timingResistorSocket.Target.ValueMax, timingResistorSocket.Target.WattageMax, ToleranceSpecifications.OnePercent);
            ret.AddToUserMessage(tempRet.UserMessage);

            ret.AddToUserMessage("Timing Resistor Selection Complete.");

            return ret;

        }
        #endregion
    }
}
