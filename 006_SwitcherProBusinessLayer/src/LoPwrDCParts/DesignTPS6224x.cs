/*
 * Models a low-power converter design with seven parts: controller, input capacitor, inductor, top
 * and bottom output divider resistors, feed-forward capacitor, and one fixed 10 µF ceramic output
 * capacitor. The constructor fixes the output capacitor spec and the gate-voltage and message
 * behaviors, loads the "TPS62240" schematic and builds one default channel. For the TPS62240,
 * TPS62260 and TPS62290 controller types with Vout above the controller's Vref,
 * CalculateSpecForCompensationSelection writes value and wattage limits into the divider and
 * feed-forward sockets, and SelectCompensationComponents then reads those limits to choose parts.
 * In every other case those three sockets get empty placeholder elements.
 * SchematicAddRemoveSpecialPicturesAndNameValueLabels then shows the compensation-on or
 * compensation-off graphic depending on the top resistor.
 */
using System;
using System.Globalization;
using System.Linq;
using SwitcherPro.BusinessLayer.AnalogCalculations.GateVoltage;
using SwitcherPro.BusinessLayer.CustomMessages;
using SwitcherPro.BusinessLayer.Design;
using SwitcherPro.BusinessLayer.Enumerations;
using SwitcherPro.BusinessLayer.GainPhaseCalculators;

namespace SwitcherPro.BusinessLayer.LoPwrDCParts
{
    public class DesignTPS6224x : DesignLoPwrDC
    {
		#region BOM

		/// <summary>
		/// Positions 0 to 6 are the socket indexes. GetPartPositionByRole returns the same numbers
		/// and DefaultRefDes lists designators in this order, so all three must change together.
		/// </summary>
		public enum ElementPositions
		{
			Controller = 0,//It is only use as consumer for the shortcut to Gate Calculations
			CapInputHighFreq,
			Inductor,
			ResDividerOutputTop,
			ResDividerOutputBottom,
			CapacitorFeedForward,
			CapOutputBulk
		}

		/// <summary>
		/// Example: position 5 (feed-forward capacitor) maps to "C2" and position 6 (bulk output
		/// capacitor) maps to "C3".
		/// </summary>
		public enum DefaultRefDes
		{
			U1,
			C1,
			L1,
			R1,
			R2,
			C2,
			C3
		}

		#endregion BOM

		public DesignTPS6224x()
		{
            //Initialize and add all special calculations

			this.PartSpecificationCapacitorOutputBulk = new PartSpecification.CapacitorSpec.PartSpecificationOutputCapacitorFixedValueFixedType();
			((PartSpecification.CapacitorSpec.PartSpecificationOutputCapacitorFixedValueFixedType)PartSpecificationCapacitorOutputBulk).FixedCapType = ElementTypes.CapCeramic;
			((PartSpecification.CapacitorSpec.PartSpecificationOutputCapacitorFixedValueFixedType)PartSpecificationCapacitorOutputBulk).FixedQty = 1;
			((PartSpecification.CapacitorSpec.PartSpecificationOutputCapacitorFixedValueFixedType)PartSpecificationCapacitorOutputBulk).FixedValue = 10 * Math.Pow(10, -6); //10uF



            GateVoltageBehaviorHighSide = new GateVoltageClamped(0, 5, 0, 1);
            GateVoltageBehaviorLowSide = new GateVoltageClamped(0, 5, 0, 1);
            CustomMessagesBehavior = new CustomMessagesTPS6224x();


            //Load The schematic.

			var mySchematicTableAdaptor = new SwitcherPro2008.DataSets.DesignDataSetTableAdapters.SchematicsTableAdapter();
			int? mNullableInt = 0;
			// The constructor has no branch, so the "TPS62240" schematic is loaded whichever
			// controller type is later in use, and .Value throws InvalidOperationException if the
			// lookup leaves the ID null.
			mySchematicTableAdaptor.GetDataByBasePartReference("TPS62240",ref mNullableInt);
			_SchematicID = mNullableInt.Value;
			this.LoadSchematicXamlFile();

			//Create a default DesignInput.
			_DesignSpecDefaults = new DesignInput(
				1, //Num Channels
				DesignPriorities.Efficiency,
				ElementTypes.CapCeramic,
				false, //_Feedfoward
				true, //_SimpleMode
				true, //_IncludeHiLoPath
				true, //_PowerBlocYN
				500, //_TempRise
				true, //_PartOutOfRangeOK
				25, //_TempAmbient
				2250000, //_FreqAbsoluteMax
				ControllerApplicationTypes.Simple,
				0
			);//default design input system.

			// Defaults for the single channel, stored below at index 0, which is the only channel
			// the DesignInput above declares.
			var tempChannelPrefs = new DesignInputChannel(
				1.8,//_VoMin
				3.0,//_VinMin
				6.0,//_VinMax
				.30,//_RippleRatio
				.001,//_VoRipple
				2.0,//_DropOutAssumption
				.03,//_EfficiencyExpected
				.5,//_DutyCycleAssumed
				10,//_IoutMax
				4,//_PGoodVthPercentage
				10,//_SSTimingMin
				30,//_UserSetCrossOverFrequency
				0	//_ControllerApplicationOptionsValue
			);
			_DesignSpecDefaults.SetChannel(0, tempChannelPrefs);

		}


        #region Abstracts Implementation

		/// <summary>
		/// Numbers match ElementPositions, and ChannelNum is not used. Roles with no socket here,
		/// such as the high-side MOSFET, give -1.
		/// </summary>
		public override int GetPartPositionByRole(int ChannelNum, ElementRoles Role)
		{
			int order;
		    switch (Role)
			{
				case ElementRoles.Controller:
					order = 0;
					break;
				case ElementRoles.CapacitorInHighFreq:
					order = 1;
					break;
				case ElementRoles.Inductor:
					order = 2;
					break;
				case ElementRoles.ResistorCompTopDivider:
					order = 3;
					break;
				case ElementRoles.ResistorCompBotDivider:
					order = 4;
					break;
				case ElementRoles.CapacitorFeedForward:
					order = 5;
					break;
				case ElementRoles.CapacitorOutBulk:
					order = 6;
					break;

				default:
					order = -1;
					break;
			}
			return order;
		}

        public override ElementRoles GetRoleByPartPosition(int Pos)
		{
			//dependent of the enumeration
			//val to check if position is in the enumeration
			ElementPositions val;

			try
			{
                val = (ElementPositions)Pos;
            }
			catch (Exception)
			{
				
                return ElementRoles.RoleNotDefined;				
			}

			//finding which role is correlated to the pos the user gave us
			var tempRole = ElementRoles.RoleNotDefined;
		    // Casting an int to the enum does not check its range, so values outside 0 to 6,
		    // negatives included, land in the default branch as RoleNotDefined.
		    switch (val)
			{
				case ElementPositions.Controller:
					tempRole = ElementRoles.Controller;
					break;
				case ElementPositions.CapInputHighFreq:
					tempRole = ElementRoles.CapacitorInHighFreq;
					break;
				case ElementPositions.Inductor:
					tempRole = ElementRoles.Inductor;
					break;
				case ElementPositions.ResDividerOutputTop:
					tempRole = ElementRoles.ResistorCompTopDivider;
					break;
				case ElementPositions.ResDividerOutputBottom:
					tempRole = ElementRoles.ResistorCompBotDivider;
					break;
				case ElementPositions.CapacitorFeedForward:
					tempRole = ElementRoles.CapacitorFeedForward;
					break;
				case ElementPositions.CapOutputBulk:
					tempRole = ElementRoles.CapacitorOutBulk;
					break;
				default:
					tempRole = ElementRoles.RoleNotDefined;
					break;
			}
			return tempRole;
		}

        public override string GetDefaultRefDesByPosition(int Position)
		{
            // Example: 3 gives "R1" and 7 gives "NoRefDes".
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
			bool wantReadOnly = false;

			// Only the controller socket is read-only, and every other position, including
			// undefined ones, is editable.
			switch ((ElementPositions)Pos)
			{
				case ElementPositions.Controller:
					wantReadOnly = true;
					break;
				default:
					wantReadOnly = false;
					break;
			}
			return wantReadOnly;
		}

		public override SocketTypes GetSocketTypeByPosition(int Pos)
		{
			//do it through a checkearly return
			SocketTypes wantedSocketType;

			//to verify if the position is in the enumeration
			ElementPositions val;

			try
			{
				val = (ElementPositions)Pos;
			}
			catch (Exception)
			{
				wantedSocketType = SocketTypes.NotDefined;
				return wantedSocketType;
			}

			wantedSocketType = SocketTypes.NotDefined;

		    // The top divider is typed Compensation and the bottom one OuputVoltageDivider, while
		    // the feed-forward capacitor allows only its label to change. All other positions, in
		    // range or not, are Normal.
		    switch (val)
			{
				case ElementPositions.CapacitorFeedForward:
					wantedSocketType = SocketTypes.OnlyLabelCanBeChanged;
					break;
				case ElementPositions.ResDividerOutputBottom:
					wantedSocketType = SocketTypes.OuputVoltageDivider;
					break;
				case ElementPositions.ResDividerOutputTop:
					wantedSocketType = SocketTypes.Compensation;
					break;
				default:
					wantedSocketType = SocketTypes.Normal;
					break;
			}

			return wantedSocketType;

		}

	    protected override double CalculateFrequencyLCTarget(int ChannelNum)
	    {
	        var channelCalculation = Channels.getCalculation(ChannelNum);
	        // Uses the crossover target of ChannelNum but compares the Vout of channel 0 with
	        // Vref. Above Vref the LC target is 0.3 of the crossover target, otherwise 0.15, so a
	        // target of 100,000 gives 30,000 or 15,000.
	        return _DesignSpecToUse.GetChannel(0).Vout > _Controller.Vref ? channelCalculation.FreqCrossOverTarget*.3 : channelCalculation.FreqCrossOverTarget*.15;
	    }

        protected override double CalculateInductorTargetValue(int ChannelNumber, double IoutToUse)
        {
            // A fixed 2.2 µH, whatever the channel or load current.
            return (2.2 * Math.Pow(10, -6));
        }

	    protected override OperationResult CalculateSpecForCompensationSelection(DesignInput theInputsSpec, int ChannelNum, DesignPreference thePrefs)
	    {
            var tempChannelPrefsToUse = theInputsSpec.GetChannel(ChannelNum);
            // Only these three controller types get divider limits, and any other type falls
            // through to the fixed-output success result.
            if ((_Controller.ControllerType == ControllerTypes.TPS62240) ||
                (_Controller.ControllerType == ControllerTypes.TPS62260) ||
                (_Controller.ControllerType == ControllerTypes.TPS62290))
            {
                // A Vout at or below Vref is treated as a fixed output and returns without
                // touching the sockets.
                if (tempChannelPrefsToUse.Vout > _Controller.Vref)
                {

                    #region setting max values

                    var top = Channels.getSocket(ChannelNum, ElementRoles.ResistorCompTopDivider);
                    // Both divider resistors are limited to a sixteenth-watt rating.
                    top.Target.WattageMax = Resistor.SixteenthWatt;

                    var bot = Channels.getSocket(ChannelNum, ElementRoles.ResistorCompBotDivider);
                    bot.Target.WattageMax = Resistor.SixteenthWatt;

                    // The gain-phase calculator is requested as TPS62240 for all three accepted
                    // types, and R1 and R2 are written into it.
                    var gpCalcVal = RetrievePopulatedGainPhaseCalculator(ControllerTypes.TPS62240, ChannelNum);
                    // R2 follows from Vout: for Vout = 1.8, (90·1.8 + 432)/2.7·1000 = 594/2.7·1000
                    // = 220,000.
                    gpCalcVal.R2= (90.0*(tempChannelPrefsToUse.Vout) + 432)/2.7*1000;

                    // Sets R1/R2 = (Vout − Vref)/Vref. With Vout 1.8 and, say, Vref 0.6, R1 =
                    // 220,000·2 = 440,000.
                    gpCalcVal.R1 = gpCalcVal.R2*((tempChannelPrefsToUse.Vout - _Controller.Vref)/_Controller.Vref);

                   top.Target.ValueMax = gpCalcVal.R1;
                    // The top limit keeps the exact R1, while the bottom limit is rounded down to
                    // the nearest standard value at or below R2.
                    bot.Target.ValueMax = DesignCalculations.FindStandardValueResistor(gpCalcVal.R2,
                                                       StandardValueOptions.FindSmallerOrEqual);

                    var tmpCap = Channels.getSocket(ChannelNum, ElementRoles.CapacitorFeedForward);

                    // The feed-forward capacitor is limited to 22 pF.
                    tmpCap.Target.ValueMax = Math.Pow(10, -12)*22;
                    // The voltage limit is Vout plus half the ripple: 1.8 + 0.5·0.001 = 1.8005.
                    tmpCap.Target.VoltageMax = (tempChannelPrefsToUse.Vout) + 0.5*tempChannelPrefsToUse.VoRipple;
                    
                    #endregion
                    // The rating target is derived from the voltage limit just set, so it must
                    // follow that assignment.
                    tmpCap.Target.VoltageRatingTarget = Capacitor.FindReasonableVoltageRatingForVoltage(tmpCap.Target.VoltageMax);

                    return new OperationResult(true, "\nCompensation Calculation Complete.");
                }

                #region Section that can be ignored if compatibility is ok.

                // The result is still a success, and only the message differs from the adjustable
                // case.
                return new OperationResult(true, "\nFixed Output, No External Compensation Needed.");


                #endregion

            }

            #region Section that can be ignored if compatibility is ok.

            return new OperationResult(true, "\nFixed Output, No External Compensation Needed.");	


            #endregion
        }


        protected override OperationResult SelectResistorForDividerBottom(int ChannelNum, DesignInput theInputSpec)
	    {
            // Bottom-divider selection is done by the full compensation selection, which picks R1,
            // R2 and the feed-forward capacitor together.
            return SelectCompensationComponents(theInputSpec, ChannelNum, _DesignCalcs);
	    }

        protected override OperationResult SelectCompensationComponents(DesignInput theInputSpec, int ChannelNum, DesignCalculations CalculationsForSelection)
        {
            // Starts as success and collects messages. On a failed step, that step's result is
            // combined with it through the + operator and returned at once.
            OperationResult theFullSelecOpResults = new OperationResult(true, "Compensation Components Selection Started.");
            OperationResult tempOpResult;

            var tempChannelPrefsToUse = theInputSpec.GetChannel(ChannelNum);

            // Same condition as CalculateSpecForCompensationSelection, so the socket limits read
            // below are the ones it set.
            if ((_Controller.ControllerType == ControllerTypes.TPS62240) ||
              (_Controller.ControllerType == ControllerTypes.TPS62260) ||
               (_Controller.ControllerType == ControllerTypes.TPS62290))
            {
                if (tempChannelPrefsToUse.Vout > _Controller.Vref)
                {
                    // All three parts are chosen at one percent tolerance, the capacitor included.
                    var tempToleranceTop = ToleranceSpecifications.OnePercent;
                    var socketCalcrted = Channels.getSocket(ChannelNum, ElementRoles.ResistorCompTopDivider);
                    // Selection uses the ValueMax and WattageMax stored on each socket's target by
                    // the spec step.
                    tempOpResult = SelectVirtualResistorForRole(ChannelNum, ElementRoles.ResistorCompTopDivider, socketCalcrted.Target.ValueMax, socketCalcrted.Target.WattageMax, tempToleranceTop);
                    if (!(tempOpResult.Success))
                    {
                        theFullSelecOpResults.AddToUserMessage("Couldn't select R1 from the Database.");
                        // Returning here leaves R2 and the feed-forward capacitor unselected.
                        return (theFullSelecOpResults + tempOpResult);
                    }
                    var socketBot = Channels.getSocket(ChannelNum, ElementRoles.ResistorCompBotDivider);
                    tempOpResult = SelectVirtualResistorForRole(ChannelNum, ElementRoles.ResistorCompBotDivider, socketBot.Target.ValueMax, socketBot.Target.WattageMax, tempToleranceTop);
                    if (!(tempOpResult.Success))
                    {
                        theFullSelecOpResults.AddToUserMessage("Couldn't select R2 Resistor from the Database.");
                        return (theFullSelecOpResults + tempOpResult);
                    }

                    var socketCapFF = Channels.getSocket(ChannelNum, ElementRoles.CapacitorFeedForward);
                    // The feed-forward capacitor is chosen against the 22 pF ValueMax set in the
                    // spec step.
                    tempOpResult = SelectVirtualCapacitorForRole(ChannelNum, ElementRoles.CapacitorFeedForward, socketCapFF.Target.ValueMax, socketCapFF.Target.WattageMax, tempToleranceTop);
                    if (!(tempOpResult.Success))
                    {
                        theFullSelecOpResults.AddToUserMessage("Couldn't select C2 Capacitor from the Database.");
                        return (theFullSelecOpResults + tempOpResult);
                    }

                    theFullSelecOpResults.AddToUserMessage("Compensation Components Selected.");
                    return theFullSelecOpResults;
                }


            }




            #region Section that can be ignored if compatibility is ok.

            //your selection for power stage if not found should equal defaults
            var tempVirResistor = new Resistor();
            // Fixed-output designs and all other controller types get placeholder parts: one empty
            // resistor for both divider roles and an empty feed-forward capacitor.
            tempVirResistor.PopulateFromElementID(EmptyElementGUIDs.EmptyResistor);
            tempVirResistor.Quantity = 1;
            // The same Resistor instance is passed for both divider roles.
            UpdateElementByRole(ChannelNum, ElementRoles.ResistorCompTopDivider, tempVirResistor);
            UpdateElementByRole(ChannelNum, ElementRoles.ResistorCompBotDivider, tempVirResistor);

            var emptyFeedForwardCapacitor = new Capacitor();
            emptyFeedForwardCapacitor.PopulateFromElementID(EmptyElementGUIDs.EmptyCapacitor);
            UpdateElementByRole(ChannelNum, ElementRoles.CapacitorFeedForward, emptyFeedForwardCapacitor);

            #endregion

			// This path reports success even though only placeholder parts were placed.
			theFullSelecOpResults.AddToUserMessage("Compensation Components Selected.");
			return theFullSelecOpResults;
        }

	    protected override void SchematicAddRemoveSpecialPicturesAndNameValueLabels()
	    {

	        // Only channel 0 is checked, and the top divider resistor alone decides which graphic
	        // is shown.
	        var tmpCal = ((Resistor) Channels.getSocketComponent(0, ElementRoles.ResistorCompTopDivider));

            // If Virtual or empty Resistor

	        if ((tmpCal == null) ||
	            ((tmpCal.ElementType == ElementTypes.EmptyResistor)))
	        {
		       // Delete Name value labels 1-3
	            SchematicNameValueLabelRemove(0, ElementRoles.ResistorCompBotDivider);                
	            SchematicNameValueLabelRemove(0, ElementRoles.ResistorCompTopDivider);                
	            SchematicNameValueLabelRemove(0, ElementRoles.CapacitorFeedForward);                

                // Remove Remove any existing special graphics
                SchematicPictureElementRemovePicturesBasedOnElementRole(0, ElementRoles.ResistorCompBotDivider);
                // A null or EmptyResistor top divider, as placed by the fallback in
                // SelectCompensationComponents, clears labels and pictures for all three
                // compensation roles, so no stale values stay beside the "ExtCompOff" picture.
                SchematicPictureElementRemovePicturesBasedOnElementRole(0, ElementRoles.ResistorCompTopDivider);
                SchematicPictureElementRemovePicturesBasedOnElementRole(0, ElementRoles.CapacitorFeedForward);

                // { Add the default "no compensation" graphic}

                SchematicElementsAddNewPicture("ExtCompOff");
            }
			else
            {
                // { Add the external compensation graphic}
                SchematicElementsAddNewPicture("ExtCompOn");
            }          
		}

	    protected override double AnalysisCalculateVoutMin(int ChannelNum)
	    {
	        var tmpSocketMH = Channels.getSocket(ChannelNum, ElementRoles.MosFETHighSide);
	        // Without a high-side MOSFET socket the base calculation is used, and the inductor
	        // socket and channel calculation are fetched only after this check.
	        if (tmpSocketMH == null) return (base.AnalysisCalculateVoutMin(ChannelNum));
			var tmpSocketInd = Channels.getSocket(ChannelNum, ElementRoles.Inductor);
			var tmpDesignCalCurrentValues = Channels.getCalculation(ChannelNum);

            double tempDouble = _DesignSpecToUse.GetChannel(ChannelNum).VinMin;
            double tempDouble2 = _DesignSpecToUse.GetChannel(ChannelNum).IoutMax;
            // Worst-case switch resistance: the larger of the values calculated at VinMax and at
            // VinMin.
            double tempDouble3 = DesignCalculations.GetLarger(tmpSocketMH.ActualCalulatedWithVinMax.Resistance, tmpSocketMH.ActualCalulatedWithVinMin.Resistance);
	        double tempDouble4 = ((Inductor)tmpSocketInd.Component).DCR;



            // Only a duty-cycle maximum of exactly 1 uses the full-on drop formula. Example:
            // VinMin 3.0, IoutMax 1, switch 0.1 and DCR 0.05 give 3.0 − 1·0.15 = 2.85.
            if (tmpDesignCalCurrentValues.DutyCycleMax == 1)
            {
                return (tempDouble - tempDouble2 * (tempDouble3 + tempDouble4));
            }
            else
            {
                return (base.AnalysisCalculateVoutMin(ChannelNum));
            }
	    }

        protected override double AnalysisCalculateVoutMax(int ChannelNum)
        {
            var tmpSocketMH = Channels.getSocket(ChannelNum, ElementRoles.MosFETHighSide);
            // Mirrors AnalysisCalculateVoutMin but starts from VinMax.
            if (tmpSocketMH == null) return (base.AnalysisCalculateVoutMax(ChannelNum));
            var tmpSocketInd = Channels.getSocket(ChannelNum, ElementRoles.Inductor);
            var tmpDesignCalCurrentValues = Channels.getCalculation(ChannelNum);

            double tempDouble = _DesignSpecToUse.GetChannel(ChannelNum).VinMax;
            double tempDouble2 = _DesignSpecToUse.GetChannel(ChannelNum).IoutMax;
            double tempDouble3 = DesignCalculations.GetLarger(tmpSocketMH.ActualCalulatedWithVinMax.Resistance, tmpSocketMH.ActualCalulatedWithVinMin.Resistance);
            double tempDouble4 = ((Inductor)tmpSocketInd.Component).DCR;



            // With the same drops and VinMax 6.0 the result is 6.0 − 0.15 = 5.85. Any other
            // duty-cycle maximum falls back to the base result.
            if (tmpDesignCalCurrentValues.DutyCycleMax == 1)
            {
                return (tempDouble - tempDouble2 * (tempDouble3 + tempDouble4));
            }
            else
            {
                return (base.AnalysisCalculateVoutMax(ChannelNum));
            }
        }


        #endregion Abstracts Implementation

    }
}
