using SwitcherPro.BusinessLayer.AnalogCalculations.GateVoltage;
using SwitcherPro.BusinessLayer.CustomMessages;
using SwitcherPro.BusinessLayer.Design;
using SwitcherPro.BusinessLayer.Enumerations;
using SwitcherPro.BusinessLayer.XamlMap;
using System;
using System.Linq;

namespace SwitcherPro.BusinessLayer.LoPwrDCParts
{
    /// <summary>
    /// Design model for the TPS61260
    /// </summary>
    public class DesignTPS61260 : DesignBoost
    {
        /// <summary>
        /// Data structure that holds the map of parts to components for this design
        /// </summary>
        private XamlMapper _componentMap = null;

        /// <summary>
        /// Part positions of the schematic, in the order the component map is built.
        /// </summary>
        protected enum TPS61260Pos { U1, C1, C3, C2, C4, R3, R2, R1, L1 }

        /// <summary>
        /// Channels of the design; this part has one output.
        /// </summary>
        protected enum SubordinateChannels { Positive }

        #region Public Methods

        /// <summary>
        /// Constructor
        /// </summary>
        public DesignTPS61260()
        {
            GateVoltageBehaviorHighSide = new GateVoltageIsVin(0.0);
            GateVoltageBehaviorLowSide = new GateVoltageIsVin(0.0);
            SchematicName = "TPS61260";
            // The map must exist before PopulateComponentMap runs. The lookup overrides below all
            // read from it.
            _componentMap = new XamlMapper();
            PopulateComponentMap();
            CustomMessagesBehavior = new CustomMessagesMeasuredData("TPS61260EVM-673", false);         

            _DesignSpecDefaults = new DesignInput(1, DesignPriorities.Efficiency, ElementTypes.CapCeramic, false, true, false, true, 0.001, true, 25, 2500000, ControllerApplicationTypes.Simple, 0.0);

            // Default single-channel spec. The first argument is Vout, which gives 4.0 V here.
            DesignInputChannel channelDefault = new DesignInputChannel(4.0, 1.9, 2.9, 0.1, 0.001, 0.71 + 1.54, 0.21, 0.12, 10.0, 4.0, 10.0, 30.0, 0.0);
            _DesignSpecDefaults.SetChannel((int)SubordinateChannels.Positive, channelDefault);
        }

        #endregion

        #region Methods required to be overridden from SwitcherPro.BusinessLayer.Design.DesignBoost:
        
        /// <summary>
        /// Each part position maps to one reference designator and role. Validate runs after every
        /// Add, so a broken map is caught when the object is built.
        /// </summary>
        private void PopulateComponentMap()
        {
            _componentMap.Add((int)TPS61260Pos.U1, "U1", ElementRoles.Controller, SocketTypes.Normal, true);
            _componentMap.Add((int)TPS61260Pos.C1, "C1", ElementRoles.CapacitorInHighFreq, SocketTypes.Normal);
            _componentMap.Add((int)TPS61260Pos.C3, "C3", ElementRoles.CapacitorInBulk, SocketTypes.Normal);
            _componentMap.Add((int)TPS61260Pos.C2, "C2", ElementRoles.CapacitorOutHighFreq, SocketTypes.Normal);
            _componentMap.Add((int)TPS61260Pos.C4, "C4", ElementRoles.CapacitorOutBulk, SocketTypes.OnlyLabelCanBeChanged);
            _componentMap.Add((int)TPS61260Pos.R3, "R3", ElementRoles.ResistorLBIBotDivider, SocketTypes.OnlyLabelCanBeChanged);
            _componentMap.Add((int)TPS61260Pos.R2, "R2", ElementRoles.ResistorLBITopDivider, SocketTypes.OnlyLabelCanBeChanged);
            _componentMap.Add((int)TPS61260Pos.R1, "R1", ElementRoles.ResistorRst, SocketTypes.Normal);
            _componentMap.Add((int)TPS61260Pos.L1, "L1", ElementRoles.Inductor, SocketTypes.Normal);

            _componentMap.Validate();
        }

        /// <summary>
        /// Decouples the Design
        /// </summary>
        /// <param name="channelNumber">
        /// Channel Number, this design supports 1 channel
        /// </param>
        /// <returns>
        /// Whether or not the Decoupling was Successful
        /// </returns>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1725:ParameterNamesShouldMatchBaseDeclaration", MessageId = "0#")]
        protected override OperationResult Decouple(int channelNumber)
        {
            OperationResult UpdateResultsForThisMethod = new OperationResult(true, "");
            OperationResult TempResult;

            // The current-set resistor is fixed at 2 kOhm. DesignInputAdjustments turns this value
            // into the current limit, so changing it changes that limit.
            double TempValue = 2000.0;
            TempResult = SelectVirtualResistorForRole(channelNumber, ElementRoles.ResistorRst, TempValue, Resistor.SixteenthWatt, ToleranceSpecifications.OnePercent);
            UpdateResultsForThisMethod.AddToUserMessage(TempResult.UserMessage);

            // The bottom divider is fixed at 182 kOhm, and the top-divider formula below assumes
            // this same value. Change both together.
            TempValue = 182000;
            TempResult = SelectVirtualResistorForRole(channelNumber, ElementRoles.ResistorLBIBotDivider, TempValue, Resistor.SixteenthWatt, ToleranceSpecifications.OnePercent);
            UpdateResultsForThisMethod.AddToUserMessage(TempResult.UserMessage);

            double VnfbTemp = 0.5;
            // Sets the top divider as R_bot × (Vout / 0.5 − 1) so the divided output matches the
            // 0.5 V value used here. With the 4.0 V default Vout: 182000 × (8 − 1) = 1,274,000
            // ohms.
            TempValue = 182000.0 * ((_DesignSpecToUse.GetChannel((int)SubordinateChannels.Positive).Vout / VnfbTemp) - 1);
            TempResult = SelectVirtualResistorForRole(channelNumber, ElementRoles.ResistorLBITopDivider, TempValue, Resistor.SixteenthWatt, ToleranceSpecifications.OnePercent);
            UpdateResultsForThisMethod.AddToUserMessage(TempResult.UserMessage);

            return UpdateResultsForThisMethod;
        }

        /// <summary>
        /// Gets the Part Position of a role
        /// </summary>
        /// <param name="channelNumber">
        /// in this design it supports 1 channel, so this parameter isn't used
        /// </param>
        /// <param name="elementRole">
        /// Role that we are trying to get the Part Position 
        /// </param>
        /// <returns>
        /// Integer which represents Part Position
        /// if doesn't exist it returns -1
        /// </returns>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1725:ParameterNamesShouldMatchBaseDeclaration", MessageId = "0#")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1725:ParameterNamesShouldMatchBaseDeclaration", MessageId = "1#")]
        public override int GetPartPositionByRole(int channelNumber, ElementRoles elementRole)
        {
            return _componentMap.GetPartPositionByRole(elementRole);
        }


        /// <summary>
        /// Gets the Role by Part Position
        /// </summary>
        /// <param name="elementPositions">
        /// element position, represents the REF DES 
        /// (U1, C1, C3, C2, C4, R3, R2, R1, L1)
        /// </param>
        /// <returns>
        /// Role of the Part Position
        /// </returns>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1725:ParameterNamesShouldMatchBaseDeclaration", MessageId = "0#")]
        public override ElementRoles GetRoleByPartPosition(int elementPositions)
        {
            return _componentMap.GetRoleByPartPosition(elementPositions);
        }

        /// <summary>
        /// Gets the Default Ref Des
        /// </summary>
        /// <param name="position">
        /// Part Positions of the Part Socket
        /// </param>
        /// <returns>
        /// String which represents the Default RefDes
        /// </returns>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1725:ParameterNamesShouldMatchBaseDeclaration", MessageId = "0#")]
        public override string GetDefaultRefDesByPosition(int position)
        {
            return _componentMap.GetDefaultRefDesByPosition(position);
        }

        /// <summary>
        /// Returns an Array of the Element Positions
        /// </summary>
        /// <returns>
        /// Returns the array for iteration
        /// </returns>
        public override Array GetElementPositionsEnumerationArray()
        {
            return _componentMap.GetElementPositionsEnumerationArray();
        }
        
        /// <summary>
        /// Returns a value which represents whether or not the part socket
        /// is read only.
        /// </summary>
        /// <param name="position">
        /// Position for the ref des
        /// </param>
        /// <returns>
        /// returns true for read only
        /// </returns>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1725:ParameterNamesShouldMatchBaseDeclaration", MessageId = "0#")]
        public override bool GetSocketReadOnlyInfoByPosition(int position)
        {
            return _componentMap.GetSocketReadOnlyInfoByPosition(position);
        }

        /// <summary>
        /// Returns the Socket Type for the Position Passed
        /// </summary>
        /// <param name="position">
        /// Position for the ref des
        /// </param>
        /// <returns>
        /// Socket Type
        /// </returns>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1725:ParameterNamesShouldMatchBaseDeclaration", MessageId = "0#")]
        public override SocketTypes GetSocketTypeByPosition(int position)
        {
            return _componentMap.GetSocketTypeByPosition(position);
        }

        /// <summary>
        /// Returns whether or not we should skip the Loop Calculations
        /// for this design
        /// </summary>
        /// <returns>Should we skip</returns>
        public override bool SkipLoopCalculations()
        {
            // Loop calculations are skipped here, but measured loop data is still shown.
            return true;
        }


        /// <summary>
        /// Returns whether or not we should calculate the efficiency
        /// for this design
        /// </summary>
        /// <returns>Should we calculate</returns>
        public override bool IsEfficiencyCalculated()
        {
            return false;
        }

        /// <summary>
        /// Whether or not we should display the Loop Measured Data
        /// for this design
        /// </summary>
        /// <returns>Should we display</returns>
        public override bool DisplayLoopMeasuredData()
        {
            return true;
        }


        /// <summary>
        /// This method is used to calculate the specification for 
        /// customer's Vout, Vin, etc.,
        /// </summary>
        /// <param name="designInput">
        /// User input
        /// </param>
        /// <param name="channelNumber">
        /// Channel Number for the design, TPS61260 uses only one channel, 
        /// so ignoring the channelNumber
        /// </param>
        /// <param name="designPreference">
        /// Design proformance - Normal, Less space, Better Efficiency etc.
        /// </param>
        /// <returns>
        /// Status on calculating the design specs
        /// </returns>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1725:ParameterNamesShouldMatchBaseDeclaration", MessageId = "1#")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1725:ParameterNamesShouldMatchBaseDeclaration", MessageId = "0#")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1725:ParameterNamesShouldMatchBaseDeclaration", MessageId = "2#")]
        protected override OperationResult CalculateInductorSpecsForInductorSelection
            (DesignInput designInput, int channelNumber, DesignPreference designPreference)
        {
            return new OperationResult(true, DesignMessageResource.SpecificInductorRecommended);
        }

        /// <summary>
        /// Selects the Inductor
        /// </summary>
        /// <param name="designInput">
        /// User inputs
        /// </param>
        /// <param name="channelNumber">
        /// Channel number
        /// </param>
        /// <param name="calculationsForSelection">
        /// Calculations for inductor selection
        /// </param>
        /// <returns>
        /// Status on selection of Inductor
        /// </returns>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1725:ParameterNamesShouldMatchBaseDeclaration", MessageId = "1#")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1725:ParameterNamesShouldMatchBaseDeclaration", MessageId = "2#")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1725:ParameterNamesShouldMatchBaseDeclaration", MessageId = "0#")]
        protected override OperationResult SelectInductor(DesignInput designInput, int channelNumber,
                                                          DesignCalculations calculationsForSelection)
        {   
            //Call method to select the a specific inductor 
            int quantity = 1;
            // The inductor is always this fixed part, with quantity 1, regardless of the
            // calculated specs.
            return (this.SetInductorSocket("LQM2HPN4R7MG0", channelNumber, ElementRoles.Inductor, quantity)); 
        }

        /// <summary>
        /// Selects the Capacitor for input high freq
        /// </summary>
        /// <param name="designInput">
        /// user input
        /// </param>
        /// <param name="channelNumber">
        /// Channel number
        /// </param>
        /// <param name="calculationsForSelection">
        /// Calculations for Capacitor selection
        /// </param>
        /// <returns>
        /// Status on selection of Capacitor for input high freq
        /// </returns>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1725:ParameterNamesShouldMatchBaseDeclaration", MessageId = "1#")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1725:ParameterNamesShouldMatchBaseDeclaration", MessageId = "2#")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1725:ParameterNamesShouldMatchBaseDeclaration", MessageId = "0#")]
        protected override OperationResult SelectCapacitorInputHighFreq(DesignInput designInput, int channelNumber, DesignCalculations calculationsForSelection)
        {
            int quantity = 1;
            return (this.SetCapacitorSocket("GRM188R60J106ME47D", channelNumber, ElementRoles.CapacitorInHighFreq, quantity)); 
        }

        /// <summary>
        /// Selects the input bulk capacitor
        /// </summary>
        /// <param name="designInput">
        /// User inputs
        /// </param>
        /// <param name="CalculationsForSelection">
        /// Calculations for Capacitor selection
        /// </param>
        /// <returns>
        /// Status on selecting the Input Bulk capacitor
        /// </returns>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1725:ParameterNamesShouldMatchBaseDeclaration", MessageId = "0#")]
        protected override OperationResult SelectCapacitorInputBulk(DesignInput designInput, DesignCalculations CalculationsForSelection)
        {
            // The input bulk capacitor socket is filled with an empty capacitor, so the bulk
            // position stays open. If the role is not in the map, the call reports failure.
            if (this.GetPartPositionByRole(0, ElementRoles.CapacitorInBulk) != -1)
            {
                Capacitor newCapacitor = new Capacitor();
                newCapacitor.PopulateFromElementID(EmptyElementGUIDs.EmptyCapacitor);
                newCapacitor.Quantity = 1;
                this.Channels.setSocketComponent(0, ElementRoles.CapacitorInBulk, newCapacitor);
                return new OperationResult(true, String.Format(System.Globalization.CultureInfo.CurrentCulture, DesignMessageResource.OpenCapacitorMessage, "Input Bulk"));
            }
            else
            {
                return new OperationResult(false, String.Format(System.Globalization.CultureInfo.CurrentCulture, DesignMessageResource.CapacitorNotFoundMessage, "Input Bulk"));
            }
        }


        /// <summary>
        /// Selects the capacitor for high frequency output
        /// </summary>
        /// <param name="designInput">
        /// User input
        /// </param>
        /// <param name="channelNumber">
        /// Channel Number
        /// </param>
        /// <param name="designCalculations">
        /// Calculations for capacitor
        /// </param>
        /// <returns>
        /// Status on selecting capacitor for high frequency output
        /// </returns>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1725:ParameterNamesShouldMatchBaseDeclaration", MessageId = "0#")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1725:ParameterNamesShouldMatchBaseDeclaration", MessageId = "2#")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1725:ParameterNamesShouldMatchBaseDeclaration", MessageId = "1#")]
        protected override OperationResult SelectCapacitorOutputHighFreq(DesignInput designInput, int channelNumber,
                                                                         DesignCalculations designCalculations)
        {
            int quantity = 1;
            return (this.SetCapacitorSocket("GRM188R60J106ME47D", channelNumber, ElementRoles.CapacitorOutHighFreq, quantity)); 
        }

        /// <summary>
        /// Selects the Capacitor for output bulk
        /// </summary>
        /// <param name="capSpecification">
        /// Capacitor Specification
        /// </param>
        /// <param name="designInput">
        /// User inputs
        /// </param>
        /// <param name="channelNumber">
        /// Channel Number - TPS61260 doesn't have a channel number, so this variable is ignored
        /// </param>
        /// <param name="calculationsForSelection">
        /// Calculations for Capacitor Selection
        /// </param>
        /// <returns>
        /// Status on selecting the output bulk capacitor
        /// </returns>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1725:ParameterNamesShouldMatchBaseDeclaration", MessageId = "0#")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1725:ParameterNamesShouldMatchBaseDeclaration", MessageId = "1#")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1725:ParameterNamesShouldMatchBaseDeclaration", MessageId = "2#")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1725:ParameterNamesShouldMatchBaseDeclaration", MessageId = "3#")]
        protected override OperationResult SelectCapacitorOutput(ElementSpecification capSpecification,
                                                                 DesignInput designInput, int channelNumber,
                                                                 DesignCalculations calculationsForSelection)
        {
            // The output bulk capacitor socket is filled with an empty capacitor, which keeps that
            // position open. If the role is unmapped, the call reports failure.
            if (this.GetPartPositionByRole(0, ElementRoles.CapacitorOutBulk) != -1)
            {
                Capacitor newCapacitor = new Capacitor();
                newCapacitor.PopulateFromElementID(EmptyElementGUIDs.EmptyCapacitor);
                newCapacitor.Quantity = 1;
                this.Channels.setSocketComponent(0, ElementRoles.CapacitorOutBulk, newCapacitor);
                return new OperationResult(true, String.Format(System.Globalization.CultureInfo.CurrentCulture, DesignMessageResource.OpenCapacitorMessage, "Output Bulk"));
            }
            else
            {
                return new OperationResult(false, String.Format(System.Globalization.CultureInfo.CurrentCulture, DesignMessageResource.CapacitorNotFoundMessage, "Output Bulk"));
            }
        }

        /// <summary>
        /// Calculates the Specificat for Compensation Selection
        /// as TPS61260 only has internal compensation
        /// </summary>
        /// <param name="theInputsSpec">
        /// User inputs
        /// </param>
        /// <param name="channelNumber">
        /// Channel Number
        /// </param>
        /// <param name="designPreference">
        /// Design Selection
        /// </param>
        /// <returns>
        /// Status on calculating specs
        /// </returns>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1725:ParameterNamesShouldMatchBaseDeclaration", MessageId = "2#")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1725:ParameterNamesShouldMatchBaseDeclaration", MessageId = "1#")]
        protected override OperationResult CalculateSpecForCompensationSelection
            (DesignInput theInputsSpec, int channelNumber, DesignPreference designPreference)
        {
            return new OperationResult(true, DesignMessageResource.InternalCompensationExclusive);
        }


        /// <summary>
        /// Adjusts the User's inputs for the design
        /// </summary>
        /// <param name="channelNumber">
        /// Channel Number for the design
        /// </param>
        /// <param name="designInput">
        /// User input
        /// </param>
        protected override void DesignInputAdjustments(int channelNumber, DesignInputNullable designInput)
        {
            // The base adjustments run first, so the current limit written below is what remains
            // afterwards.
            base.DesignInputAdjustments(channelNumber, designInput);

            Element elementRst = this.Channels.getSocketComponent
                                                  (0, ElementRoles.ResistorRst);
            
            //if it returned null, the element didn't exist in the socket
            if(elementRst != null)
            {
                //cast to a resistor
                double resistance = ((Resistor)elementRst).Value;
                // Current limit = (200 / R) × 7. With the 2 kOhm default from Decouple: (200 /
                // 2000) × 7 = 0.7. A zero resistance would give infinity, because this is double
                // division.
                _DesignSpecDefaults.GetChannel(channelNumber).IoutCurrentLimit = (200.0 / resistance) * 7.0;
            }
        }

        /// <summary>
        /// Updates the Duty Cycle and
        /// Ilpp
        /// </summary>
        /// <param name="channelNumber">
        /// Channel Number
        /// </param>
        /// <returns>
        /// Status of calculating duty cycle and ilpp
        /// </returns>
        protected override OperationResult UpdateDutyCycleAndIlpp(int channelNumber)
        {
            DesignInput theInputsSpec = _DesignSpecToUse;
            DesignInputChannel inputChannel = _DesignSpecToUse.GetChannel(channelNumber);

            double outputVoltage = inputChannel.Vout;
            double vinMaxVoltage = inputChannel.VinMax;
            double vinMinVoltage = inputChannel.VinMin;

            double outputCurrentMax = inputChannel.IoutMax;

            double acResistanceHighSide;
            double acResistanceLowSide;
            GetLowSideResitanceForChannel(channelNumber, out acResistanceLowSide, out acResistanceHighSide);

            double acResistanceSense = 0;

            #region get sense resistance
            // Rsense is 0 unless selected or set in setup. Otherwise there is no ESR in the path.

            // TPS61260 Custom code use to set Rsense resistance with default value
            Socket rectifierSocket = this.Channels.getSocket(channelNumber, ElementRoles.DiodeRectifier);
            Socket switchSocket = this.Channels.getSocket(channelNumber, ElementRoles.MosFETHighSide);
            Resistor rsenseResistor = (Resistor)this.Channels.getSocketComponent(channelNumber, ElementRoles.ResistorCurrentSense);
            Inductor inductor = (Inductor)this.Channels.getSocketComponent(channelNumber, ElementRoles.Inductor);

            // Rsense comes from the first source found: the socket resistor, then the internal
            // resistor, then a 10 mOhm default. An empty socket resistor counts as 0.
            if (rsenseResistor == null && this._InternalRsenseResistor == null)
            {
                acResistanceSense = 0.010;// this happens i.e. when its running in test harness
            }
            else if (rsenseResistor == null && this._InternalRsenseResistor != null)
            {
                acResistanceSense = ((Resistor)_InternalRsenseResistor.Component).Value;
            }
            else if (rsenseResistor.isEmpty())
            {
                acResistanceSense = 0;
            }
            else
            {
                acResistanceSense = rsenseResistor.Value;
            }

            // These 0.1 Ohm values are used only when there is no high-side switch socket.
            double RdsonHs = .1;
            double RdsonLs = .1;

            if (switchSocket != null)
            {
                // A switch resistance of zero is replaced with 10 mOhm and written back into the
                // socket, so later readers see 10 mOhm too.
                if (switchSocket.ActualCalulatedWithVinMax.Resistance == 0)
                {
                    switchSocket.ActualCalulatedWithVinMax.Resistance = 0.010;
                }

                if (switchSocket.ActualCalulatedWithVinMin.Resistance == 0)
                {
                    switchSocket.ActualCalulatedWithVinMin.Resistance = 0.010;
                }

                RdsonHs = switchSocket.ActualCalulatedWithVinMax.Resistance;
                RdsonLs = switchSocket.ActualCalulatedWithVinMin.Resistance;
            }
            

            if (rectifierSocket != null)
            {
                // A zero rectifier forward voltage is replaced with 0.2 V and written back into
                // the socket.
                if (rectifierSocket.ActualCalulatedWithVinMax.Voltage == 0)
                {
                    rectifierSocket.ActualCalulatedWithVinMax.Voltage = 0.200;
                }

                if (rectifierSocket.ActualCalulatedWithVinMin.Voltage == 0)
                {
                    rectifierSocket.ActualCalulatedWithVinMin.Voltage = 0.200;
                }

                
                double vfOfRectifierVinMax = rectifierSocket.ActualCalulatedWithVinMax.Voltage;
                double vfOfRectifierVinMin = rectifierSocket.ActualCalulatedWithVinMin.Voltage;
            }
  
            double inductorInductance;
            double inductorDcr;

            // When there is no inductor, a 1 uH, 80 mOhm part is created and placed in the socket.
            // The ripple calculations below can then read it.
            if (inductor == null)
            {
                inductorInductance = 1.0E-6;
                inductorDcr = 0.080;

                inductor = new Inductor();
                inductor.DCR = inductorDcr;
                inductor.Value = inductorInductance;
                
                Channels.setSocketComponent(channelNumber, ElementRoles.Inductor, inductor);
            }
            else
            {
                inductorInductance = inductor.Value;
                inductorDcr = inductor.DCR;
            }
            

            #endregion get sense resistor


            #region get duty cycles

            // set duty cycles to 1.
            // this is being forced to 1 since we don't have a minimum input operating voltage spec.
            // it results in Duty cycle to 100% and ilpp to 0.
            double outputOperatingValue;

            // When Vout is below VinMin, the duty cycle is forced to 1 instead of calling the
            // boost formula. The ripple at VinMin then becomes 0 further down.
            if (outputVoltage < vinMinVoltage)
            {
                outputOperatingValue = 1;
            }
            else
            {
                outputOperatingValue = DutyCycleCalculation.CalculateDutyCycleMax(
                                    theInputsSpec, Channels, channelNumber, RdsonLs, acResistanceSense);
            }

            DesignChannelCalculation tempCalcs = Channels.getCalculation(channelNumber);
            // Any duty cycle outside (0, 1] aborts the update before it is stored, so later ripple
            // steps never see an invalid value.
            if ((outputOperatingValue > 1) || (outputOperatingValue <= 0))
            {
                return new OperationResult(false, "Calculation for Max Duty Cycle Failed.");
            }
            else
            {
                tempCalcs.DutyCycleMax = outputOperatingValue;
            }

            // This mirrors the VinMax case. A Vout below VinMax forces the minimum duty cycle to
            // 1, which sets the ripple at VinMax to 0.
            if (outputVoltage < vinMaxVoltage)
            {
                outputOperatingValue = 1;
            }
            else
            {
                outputOperatingValue = DutyCycleCalculation.CalculateDutyCycleMin(
                                    theInputsSpec, Channels, channelNumber, RdsonHs, acResistanceSense);
            }
            
            
            if ((outputOperatingValue > 1) || (outputOperatingValue <= 0))
            {
                return new OperationResult(false, "Calculation for Min Duty Cycle Failed.");
            }
            else
            {
                tempCalcs.DutyCycleMin = outputOperatingValue;
            }

            #endregion get duty cycles


            #region calculate ilpp

            double ilppMin;
            double ilppMax;
            // A duty cycle of exactly 1 only comes from the forced branch. In that case the ripple
            // formula is skipped and the ripple is set to 0.
            if (tempCalcs.DutyCycleMin == 1)
            {
                ilppMax = 0;
            }
            else
            {
                ilppMax = IlppCalculation.CalculateIlppVinMax(theInputsSpec, _DesignCalcs,
                                                              Channels, channelNumber, RdsonHs, acResistanceHighSide, acResistanceSense);
                // An infinite ripple aborts the update before anything is written to the inductor
                // socket.
                if (Double.IsInfinity(ilppMax))
                {
                    return new OperationResult(false, "Calculation for Inductor Peak-Peak Current Failed");
                }
            }
            // This assumes an inductor socket exists. If the inductor is missing, the code above
            // creates one, but a missing socket is not guarded here.
            Channels.getSocket(channelNumber, ElementRoles.Inductor).
                ActualCalulatedWithVinMax.PeakToPeakCurrent = ilppMax;

            if (tempCalcs.DutyCycleMax == 1)
            {
                ilppMin = 0;
            }
            else
            {
                ilppMin = IlppCalculation.CalculateIlppVinMin(theInputsSpec, _DesignCalcs,
                                                              Channels, channelNumber, RdsonLs, acResistanceLowSide, acResistanceSense);
                if (Double.IsInfinity(ilppMin))
                {
                    return new OperationResult(false, "Calculation for Inductor Peak-Peak Current Failed");
                }
            }
            Channels.getSocket(channelNumber, ElementRoles.Inductor).
                ActualCalulatedWithVinMin.PeakToPeakCurrent = ilppMin;
            #endregion calculate ilpp

            #region populate duty cycle mins

            // Synchronous designs use a fixed 1 mA minimum output current instead of the
            // ripple-based value.
            if (_DesignCalcs.IsSynchronous)
            {
                tempCalcs.IoMinVinMin = 1.0E-3;
            }
            else
            {
                // For non-synchronous designs, the minimum output current is the smaller of Iout/2
                // and half the ripple at VinMin. When the ripple is 0, this value becomes 0.
                if (outputCurrentMax < ilppMin / 2.0)
                {
                    tempCalcs.IoMinVinMin = outputCurrentMax / 2.0;
                }
                else
                {
                    tempCalcs.IoMinVinMin = ilppMin / 2.0;
                }
            }

            if (_DesignCalcs.IsSynchronous)
            {
                tempCalcs.IoMinVinMax = 1.0E-3;
            }
            else
            {
                if (outputCurrentMax < ilppMax / 2.0)
                {
                    tempCalcs.IoMinVinMax = outputCurrentMax / 2.0;
                }
                else
                {
                    tempCalcs.IoMinVinMax = ilppMax / 2.0;
                }
            }
            #endregion populate duty cycle mins

            return new OperationResult(true, "passed duty cycle update (Boost)");
        }


        /// <summary>
        /// Check the Vin, we need enough room for the duty cycle calculations
        /// </summary>
        /// <param name="channelNumber">
        /// Channel number
        /// </param>
        /// <returns>
        /// Status on the Vin Check
        /// i.e. we have enough space so the Duty Cycle calculations run
        /// OR
        /// we do not have enough space on vin, need to increase it to at least vinAbsMin
        /// </returns>
        protected override OperationResult CheckMinimumVin(int channelNumber)
        {
            DesignInputChannel powerRails = _DesignSpecToUse.GetChannel(channelNumber);

            double iOutMax = powerRails.IoutMax;
            // Linear minimum-Vin rule: 0.8 V at 15 mA, rising 0.4 V for each extra 85 mA. At the
            // 0.1 A default Iout: 0.8 + 0.085 × 0.4 / 0.085 = 1.2 V. Below 15 mA the result drops
            // under 0.8 V.
            double vinAbsMin = 0.8 + (iOutMax - .015)*0.3999999999999999/.085;
        
            OperationResult vinCheck = new OperationResult();
            vinCheck.Success = true;
            // This only fails when the required minimum is above the user's VinMin. An equal value
            // passes.
            if (vinAbsMin > powerRails.VinMin)
            {
                vinCheck.AddToUserMessage("Vin minimum should be at least " + Math.Round(vinAbsMin, 2) + "V.");
                vinCheck.Success = false;
            }

            return vinCheck;
        }

        #endregion

    }
}
