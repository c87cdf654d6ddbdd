/*
 * Sets up and runs the boost-converter design flow for one controller part. The constructor fixes
 * the gate-voltage behaviour, the inductor RMS calculator, the divider and gate-charge defaults
 * and a one-channel default input. It also looks up the schematic ID by part reference before
 * loading the schematic XAML. ElementPositions and DefaultRefDes are matched by ordinal, and the
 * socket and role lookups all hinge on those integer positions. The spec overrides write targets
 * into channel sockets. Decouple and the timing step select fixed virtual parts. Compensation goes
 * through a part-specific gain-phase calculator that is filled from the sockets, and empty type 3
 * parts are pruned from the schematic afterwards.
 */
using System;
using SwitcherPro.BusinessLayer.Enumerations;
using SwitcherPro.BusinessLayer.Design;
using SwitcherPro.BusinessLayer.GainPhaseCalculators;
using System.Xml.Schema;
using System.Windows;
using SwitcherPro.BusinessLayer.AnalogCalculations.RMSCurrentInductor;
using SwitcherPro.BusinessLayer.AnalogCalculations.GateVoltage;
using System.Data;

namespace SwitcherPro.BusinessLayer.TPS40KParts
{
	public class DesignTPS40210 : DesignBoost
	{
		/// <summary>
		/// The lookup must run before LoadSchematicXamlFile so that _SchematicID is set.
		/// schematicId is passed by ref and read with .Value, which throws
		/// InvalidOperationException if the query leaves it null.
		/// </summary>
		public DesignTPS40210()
		{
			GateVoltageBehaviorHighSide = new GateVoltageClamped(0, 8, -0.5, 1);
			// The high side and the low side get identical clamped gate-voltage behaviour.
			GateVoltageBehaviorLowSide = new GateVoltageClamped(0, 8, -0.5, 1);
			RMSCurrentInductorCalculation = new RMSCurrentInductorCalculation40210();
			// The top divider defaults to 51100 ohms. The bottom divider has no default (null),
			// unlike the top.
			ResistorDividerTopValueDefault = 51.1 * 1000;
			ResistorDividerBotValueDefault = null;

			SwitcherPro2008.DataSets.DesignDataSetTableAdapters.SchematicsTableAdapter schematicsAdapter = new SwitcherPro2008.DataSets.DesignDataSetTableAdapters.SchematicsTableAdapter();
			System.Nullable<int> schematicId = 0;
			schematicsAdapter.GetDataByBasePartReference("TPS40210", ref schematicId);
			this._SchematicID = schematicId.Value;
			LoadSchematicXamlFile();

			// Both FET gate-charge specs are 30 nC, written as 30 * 10^-9.
			_GateChargeLowerFETSpec = 30 *(Math.Pow(10,-9));
            _GateChargeUpperFETSpec = 30 *(Math.Pow(10,-9));

			_DesignSpecDefaults = new DesignInput(1, DesignPriorities.Efficiency, ElementTypes.CapAluminum, false, false, true, true, 0.008, true, 30, 300000, ControllerApplicationTypes.Simple, 0);
			DesignInputChannel inputChannel = new DesignInputChannel(24, 11, 13, 1, 0.100, 4.5, 0.480, 0.300, 10, 4, 10, 45, 1.0);
			// The defaults carry a single channel, at index 0.
			_DesignSpecDefaults.SetChannel(0, inputChannel);
			_KagrSpec = 0.04; 
		}
		

        /// <summary>
        /// The positions take the implicit values 0 through 26, with Controller as 0. Each value is
        /// also the index into DefaultRefDes, so adding, removing or reordering a member here
        /// without the same change there shifts every reference designator.
        /// </summary>
        public enum ElementPositions
        {
            Controller = 0,
            CapInputBulk,
            CapInputHighFreq,
            CapTiming,
            ResSlowStart,
            CapSlowStart,
            CapCompC6,
            CapCompC7,
            ResCompR3,
            ResDividerOutputBottom,
            ResDividerOutputTop,
            CapCompC8,
            ResCompR5,
            CapOutputBulk,
            ResTiming,
            Inductor,
            DiodeRectifier,
            MosFetTop,
            CapByPass,
            CapVdd,
            CapCurrentSense,
            ResCurrentSenseFilter,
            CapSnubber,
            ResSnubber,
            CapOutputHighFreq,
            ResGateTop,
            ResCurrentSense
        }
        /// <summary>
        /// The position-to-designator mapping goes by declaration order alone. For example,
        /// ResTiming is 14 and maps to R4, and ResDividerOutputTop is 10 and maps to R1.
        /// </summary>
        public enum DefaultRefDes
        {
            U1,
            C1,
            C9,
            C13,
            R7,
            C5,
            C6,
            C7,
            R3,
            R2,
            R1,
            C8,
            R5,
            C2,
            R4,
            L1,
            D1,
            Q1,
            C3,
            C4,
            C12,
            R6,
            C11,
            R8,
            C10,
            R9,
            R11
        }

		/// <summary>
		/// ChannelNum is not read, so the same position comes back for every channel. Each of the
		/// 27 positions is reached from exactly one role here. A role with no case returns -1.
		/// </summary>
		public override int GetPartPositionByRole(int ChannelNum, SwitcherPro.BusinessLayer.Design.ElementRoles Role)
		{
			int myReturn = -1;
			switch (Role)
			{
				case ElementRoles.Controller:
					myReturn = (int)ElementPositions.Controller;
					break;
				case ElementRoles.CapacitorInBulk:
					myReturn = (int)ElementPositions.CapInputBulk;
					break;
				case ElementRoles.CapacitorInHighFreq:
					myReturn = (int)ElementPositions.CapInputHighFreq;
					break;
				case ElementRoles.CapacitorTiming:
					myReturn = (int)ElementPositions.CapTiming;
					break;
				case ElementRoles.ResistorTiming:
					myReturn = (int)ElementPositions.ResTiming;
					break;
				case ElementRoles.CapacitorByPass:
					myReturn = (int)ElementPositions.CapByPass;
					break;
				case ElementRoles.CapacitorSlowStart:
					myReturn = (int)ElementPositions.CapSlowStart;
					break;
				case ElementRoles.ResistorSlowStart:
					myReturn = (int)ElementPositions.ResSlowStart;
					break;
				case ElementRoles.CapacitorVdd:
					myReturn = (int)ElementPositions.CapVdd;
					break;
				case ElementRoles.CapacitorCurrentSense:
					myReturn = (int)ElementPositions.CapCurrentSense;
					break;
				case ElementRoles.ResistorCurrentSense:
					myReturn = (int)ElementPositions.ResCurrentSense;
					break;
				case ElementRoles.CapacitorCompC6:
					myReturn = (int)ElementPositions.CapCompC6;
					break;
				case ElementRoles.CapacitorCompC7:
					myReturn = (int)ElementPositions.CapCompC7;
					break;
				case ElementRoles.CapacitorCompC8:
					myReturn = (int)ElementPositions.CapCompC8;
					break;
				case ElementRoles.DiodeRectifier:
					myReturn = (int)ElementPositions.DiodeRectifier;
					break;
				case ElementRoles.CapacitorSnubber:
					myReturn = (int)ElementPositions.CapSnubber;
					break;
				case ElementRoles.CapacitorOutHighFreq: 
					myReturn = (int)ElementPositions.CapOutputHighFreq;
					break;
				case ElementRoles.CapacitorOutBulk:
					myReturn = (int)ElementPositions.CapOutputBulk;
					break;
				case ElementRoles.Inductor:
					myReturn = (int)ElementPositions.Inductor;
					break;
				case ElementRoles.ResistorCompR3:
					myReturn = (int)ElementPositions.ResCompR3;
					break;
				case ElementRoles.ResistorCompR5:
					myReturn = (int)ElementPositions.ResCompR5;
					break;
				case ElementRoles.ResistorCompTopDivider:
					myReturn = (int)ElementPositions.ResDividerOutputTop;
					break;
				case ElementRoles.ResistorCompBotDivider:
					myReturn = (int)ElementPositions.ResDividerOutputBottom;
					break;
				case ElementRoles.ResistorSnubber:
					myReturn = (int)ElementPositions.ResSnubber;
					break;
				case ElementRoles.MosFETHighSide:
					myReturn = (int)ElementPositions.MosFetTop;
					break;
				case ElementRoles.ResistorGateTop:
					myReturn = (int)ElementPositions.ResGateTop;
					break;
				case ElementRoles.ResistorCurrentSenseFilter:
					myReturn = (int)ElementPositions.ResCurrentSenseFilter;
					break;
				default:
					myReturn = -1;
					break;
			}
			return myReturn;
		}
		/// <summary>
		/// Reverses GetPartPositionByRole role for role. Any integer outside 0 to 26 matches no
		/// case and ends in the default, RoleNotDefined.
		/// </summary>
		public override SwitcherPro.BusinessLayer.Design.ElementRoles GetRoleByPartPosition(int Pos)
		{
			ElementPositions MyPos;
			try
			{
				MyPos = (ElementPositions)Pos;
			}
			catch (Exception Y)
			{
				return ElementRoles.RoleNotDefined;
			}
			ElementRoles myRole = ElementRoles.RoleNotDefined;
			switch (MyPos)
			{
				case ElementPositions.ResTiming:
					myRole = ElementRoles.ResistorTiming;
					break;
				case ElementPositions.ResSnubber:
					myRole = ElementRoles.ResistorSnubber;
					break;
				case ElementPositions.CapByPass:
					myRole = ElementRoles.CapacitorByPass;
					break;
				case ElementPositions.ResSlowStart:
					myRole = ElementRoles.ResistorSlowStart;
					break;
				case ElementPositions.CapSnubber:
					myRole = ElementRoles.CapacitorSnubber;
					break;
				case ElementPositions.DiodeRectifier:
					myRole = ElementRoles.DiodeRectifier;
					break;
				case ElementPositions.ResCurrentSense:
					myRole = ElementRoles.ResistorCurrentSense;
					break;
				case ElementPositions.CapSlowStart:
					myRole = ElementRoles.CapacitorSlowStart;
					break;
				case ElementPositions.CapCurrentSense:
					myRole = ElementRoles.CapacitorCurrentSense;
					break;
				case ElementPositions.CapInputBulk:
					myRole = ElementRoles.CapacitorInBulk;
					break;
				case ElementPositions.CapInputHighFreq:
					myRole = ElementRoles.CapacitorInHighFreq;
					break;
				case ElementPositions.CapOutputBulk:
					myRole = ElementRoles.CapacitorOutBulk;
					break;
				case ElementPositions.CapOutputHighFreq:
					myRole = ElementRoles.CapacitorOutHighFreq;
					break;
				case ElementPositions.Controller:
					myRole = ElementRoles.Controller;
					break;
				case ElementPositions.CapVdd:
					myRole = ElementRoles.CapacitorVdd;
					break;
				case ElementPositions.CapCompC6:
					myRole = ElementRoles.CapacitorCompC6;
					break;
				case ElementPositions.CapCompC7:
					myRole = ElementRoles.CapacitorCompC7;
					break;
				case ElementPositions.CapCompC8:
					myRole = ElementRoles.CapacitorCompC8;
					break;
				case ElementPositions.Inductor:
					myRole = ElementRoles.Inductor;
					break;
				case ElementPositions.ResDividerOutputBottom:
					myRole = ElementRoles.ResistorCompBotDivider;
					break;
				case ElementPositions.ResDividerOutputTop:
					myRole = ElementRoles.ResistorCompTopDivider;
					break;
				case ElementPositions.ResCompR3:
					myRole = ElementRoles.ResistorCompR3;
					break;
				case ElementPositions.ResCompR5:
					myRole = ElementRoles.ResistorCompR5;
					break;
				case ElementPositions.MosFetTop:
					myRole = ElementRoles.MosFETHighSide;
					break;
				case ElementPositions.CapTiming:
					myRole = ElementRoles.CapacitorTiming;
					break;
				case ElementPositions.ResGateTop:
					myRole = ElementRoles.ResistorGateTop;
					break;
				case ElementPositions.ResCurrentSenseFilter:
					myRole = ElementRoles.ResistorCurrentSenseFilter;
					break;
				default:
					myRole = ElementRoles.RoleNotDefined;
					break;
			}
			return myRole;
		}

		public override string GetDefaultRefDesByPosition(int Position)
		{
			// IsDefined rejects integers outside the enum's range. For example, 14 returns "R4",
			// while 27 or -1 returns "NoRefDes".
			if (Enum.IsDefined(typeof(DefaultRefDes), (DefaultRefDes)Position))
			{
				return ((DefaultRefDes)Position).ToString(System.Globalization.CultureInfo.InvariantCulture);
			}
			else
			{
				return "NoRefDes";
			}
		}

		public override System.Array GetElementPositionsEnumerationArray()
		{
			// Returns all 27 positions in declaration order, the same order DefaultRefDes relies
			// on.
			return System.Enum.GetValues(typeof(ElementPositions));
		}

		/// <summary>
		/// The integer is cast without a range check. Only Controller (0) is read-only, and any
		/// other value, valid or not, yields false.
		/// </summary>
		public override bool GetSocketReadOnlyInfoByPosition(int Pos)
		{
			var myInfo = false;
			var myPos = (ElementPositions)Pos;

			if (myPos == ElementPositions.Controller) 
			{
				myInfo = true;
			} 
			else 
			{
				myInfo = false;
			}

			return myInfo;
		}
		public override SwitcherPro.BusinessLayer.Enumerations.SocketTypes GetSocketTypeByPosition(int Pos)
		{
			ElementPositions MyPos;
			try
			{
				MyPos = (ElementPositions)Pos;
			}
			catch (Exception Y)
			{
				return SocketTypes.NotDefined;
			}

			// A negative position is rejected here. Positions above 26 are not rejected and fall
			// through to Normal in the switch below.
			if (Pos < 0)
			{
				return SocketTypes.NotDefined;
			}

			SocketTypes myReturn = SocketTypes.NotDefined;

			switch (MyPos)
			{
				// These supporting parts have fixed roles and only their label can change.
				case ElementPositions.CapTiming:
				case ElementPositions.ResSlowStart:
				case ElementPositions.CapSlowStart:
				case ElementPositions.ResTiming:
				case ElementPositions.CapByPass:
				case ElementPositions.CapVdd:
				case ElementPositions.CapCurrentSense:
				case ElementPositions.ResCurrentSenseFilter:
				case ElementPositions.CapSnubber:
				case ElementPositions.ResSnubber:
				case ElementPositions.ResGateTop:
					myReturn = SocketTypes.OnlyLabelCanBeChanged;
					break;
				case ElementPositions.CapCompC6:
				case ElementPositions.CapCompC7:
				case ElementPositions.CapCompC8:
				case ElementPositions.ResCompR3:
				// Besides the compensation network, the top divider and the current-sense resistor
				// are grouped as Compensation sockets. This keeps them editable alongside the loop
				// parts.
				case ElementPositions.ResCompR5:
				case ElementPositions.ResDividerOutputTop:
				case ElementPositions.ResCurrentSense:
					myReturn = SocketTypes.Compensation;
					break;
				case ElementPositions.ResDividerOutputBottom:
					myReturn = SocketTypes.OuputVoltageDivider;
					break;
				// The controller, the input and output capacitors, the inductor, the diode and the
				// FET are Normal sockets.
				default:
					myReturn = SocketTypes.Normal;
					break;
			}
			return myReturn;
		}

		protected override OperationResult CalculateSpecForResistorCurrentSense(int ChannelNum)
		{
			var mySocket = Channels.getSocket(ChannelNum, ElementRoles.ResistorCurrentSense);
			if (mySocket != null)
			{
				// The helper already rounds down to a standard value. FindClosest then snaps it
				// again, and the result becomes both ValueMin and ValueMax, pinning the part to
				// one exact value.
				var Value = _CalculateCurrentSenseResistorValue();
				var Tolerance = ToleranceSpecifications.OnePercent;
	
				Value = DesignCalculations.FindStandardValueResistor(Value, StandardValueOptions.FindClosest);
				// Dissipation is I_rms squared times R. For example, 2 A RMS through 0.02 ohm
				// gives 0.08 W, which is then raised to at least a sixteenth of a watt before the
				// rating is picked.
				var Power = Math.Pow(Channels.getSocket(ChannelNum, SwitcherPro.BusinessLayer.Design.ElementRoles.ResistorCurrentSense).WorstCaseRMS.RMSCurrent, 2) * Value;
				if (Power < Resistor.SixteenthWatt)
				{
					Power = Resistor.SixteenthWatt;
				}
				mySocket.Target.ValueMax = Value;
				mySocket.Target.ValueMin = Value;
				mySocket.Target.Tolerance = Tolerance;
				mySocket.Target.WattageRatingTarget = Resistor.FindReasonableWattageRatingForWattage(Power);
				mySocket.Target.IsNeeded = true;
				return new OperationResult(true, "External current Sense Resistor spec calculated.");
			}
			else
			{
				// A missing socket still counts as success, so the design continues without the
				// resistor.
				return new OperationResult(true, "No external current Sense Resistor Needed.");
			}
		}
		#region "Inductor Section"

		protected override double CalculateRMSCurrentForInductorVinMax(int channelNum)
		{
			var myInput = this._DesignSpecToUse;
			var myChannelSpec = myInput.GetChannel(channelNum);
			// Delegates to the calculator object set in the constructor. Replacing
			// RMSCurrentInductorCalculation changes both the VinMax and VinMin results.
			return RMSCurrentInductorCalculation.CalculateRMSCurrentForInductorVinMax(myInput, _DesignCalcs, Channels, channelNum);
		}
		protected override double CalculateRMSCurrentForInductorVinMin(int channelNum)
		{
			var myInput = this._DesignSpecToUse;
			var myChannelSpec = myInput.GetChannel(channelNum);
			return RMSCurrentInductorCalculation.CalculateRMSCurrentForInductorVinMin(myInput, _DesignCalcs, Channels, channelNum);
		}

		#endregion
		protected override OperationResult PreCalculate_Basic_Design_Information_For_Part_Selection(SwitcherPro.BusinessLayer.Design.DesignInput theInputSpec, int ChannelNum)
		{
			// CheckMinimumVin runs only if the base pre-calculation succeeds. Its result, pass or
			// fail, then replaces the base result, so the base messages are dropped on that path.
			var myResults = base.PreCalculate_Basic_Design_Information_For_Part_Selection(theInputSpec, ChannelNum);
			if (myResults.Success)
			{
				var myOpRes = CheckMinimumVin(ChannelNum);
				if (myOpRes.Success)
				{
					return myOpRes;
				}
				myResults = myOpRes;
			}
			return myResults;
		}

		protected override void DesignInputAdjustments(int ChannelNum, DesignInputNullable UsersInputSpec)
		{
			base.DesignInputAdjustments(ChannelNum, UsersInputSpec);
			// The slow-start limit is Vout/2 in milliseconds. For example, a user Vout of 11 V
			// gives 0.0055 s. This reads channel 0 of the user input whatever ChannelNum is, and
			// Vout must have a value or .Value throws. It runs after the base adjustments, so it
			// overrides their slow-start default.
			var MaxTime = 1.0 * _DesignSpecUserInput.GetChannel(0).Vout.Value / 2.0 / 1000;
			_DesignSpecDefaults.OverrideSlowStartTime(MaxTime);
		}

		#region "Part Selection"

		protected override OperationResult Decouple(int ChannelNum)
		{
            // Each selection below stops at the first failure and returns the messages gathered so
            // far. Any later parts in the sequence are then left unselected.
            var myOpRes = new OperationResult(true, "\nDecouple Routine Started.");
            OperationResult myRes;
            
            double ChipValueCap = 5;
            ToleranceSpecifications ChipToleranceCap = ToleranceSpecifications.OnePercent;
            double ChipVoltageCap = 0.000001;            
            myRes = SelectVirtualCapacitorForRole(ChannelNum, ElementRoles.CapacitorByPass, ChipVoltageCap, ChipValueCap, ChipToleranceCap);
            if (myRes.Success == false)
            {
                return myOpRes += myRes;
            }
            else
            {
                myOpRes.AddToUserMessage("Capacitor ByPass  Selected.");
            }

            
            double ChipValueCCap = 16;
            ToleranceSpecifications ChipToleranceCCap = ToleranceSpecifications.TenPercent;
            double ChipVoltageCCap = 0.0000001;
            myRes = SelectVirtualCapacitorForRole(ChannelNum, ElementRoles.CapacitorVdd, ChipVoltageCCap, ChipValueCCap, ChipToleranceCCap);
            if (myRes.Success == false)
            {
                return myOpRes += myRes;
            }
            else
            {
                myOpRes.AddToUserMessage("VDD Cap Selected.");
            }

            
            double ChipValueRes = 3.3;
            ToleranceSpecifications ChipToleranceRes = ToleranceSpecifications.OnePercent;
            double ChipVoltageRes = Resistor.SixteenthWatt;
            myRes = SelectVirtualResistorForRole(ChannelNum, ElementRoles.ResistorGateTop, ChipValueRes, ChipVoltageRes, ChipToleranceRes);
            if (myRes.Success == false)
            {
                return myOpRes += myRes;
            }
            else
            {
                myOpRes.AddToUserMessage("Gate Res Selected.");
            }

            //Current Sense Filter Res
            double ChipValueCSFilterRes = 1000;
            ToleranceSpecifications ChipToleranceCSFilterRes = ToleranceSpecifications.OnePercent;
            double ChipVoltageCSFilterRes = Resistor.SixteenthWatt;
            myRes = SelectVirtualResistorForRole(ChannelNum, ElementRoles.ResistorCurrentSenseFilter, ChipValueCSFilterRes, ChipVoltageCSFilterRes, ChipToleranceCSFilterRes);
            if (myRes.Success == false)
            {
                return myOpRes += myRes;
            }
            else
            {
                myOpRes.AddToUserMessage("Current Sense Filter Res Selected.");
            }

            
            // Despite its name, this is the maximum on-time, DutyCycleMax divided by the nominal
            // switching frequency.
            double OneFifthRamp = (Channels.getCalculation(ChannelNum).DutyCycleMax / _DesignCalcs.FrequencySwitchingNom);
            // The RC filter is sized to a tenth of the maximum on-time. For example, D = 0.55 at
            // 300 kHz gives 1.83 us on-time. A tenth of that is 183 ns, and divided by 1000 ohm it
            // gives about 183 pF before snapping to the closest standard value.
            double ChipValueCSCap = (1.0 / 10) * OneFifthRamp / (Channels.getSocketComponent(ChannelNum, ElementRoles.ResistorCurrentSenseFilter) as Resistor).Value;
            ChipValueCSCap = DesignCalculations.FindStandardValueCapacitor(ChipValueCSCap, StandardValueOptions.FindClosest);
            ToleranceSpecifications ChipToleranceCSCap = ToleranceSpecifications.OnePercent;
            double ChipVoltageCSCap = 16;
            myRes = SelectVirtualCapacitorForRole(ChannelNum, ElementRoles.CapacitorCurrentSense, ChipValueCSCap, ChipVoltageCSCap, ChipToleranceCSCap);
            if (myRes.Success == false)
            {
                return myOpRes += myRes;
            }
            else
            {
                myOpRes.AddToUserMessage("Current Sense Capacitor is Selected.");
            }
            myOpRes.AddToUserMessage("Standard Parts Selection Complete.");
            return myOpRes;
		}

		protected override void SchematicAddRemoveSpecialHandles()
		{
			
			// Only channel 0 is checked. An empty C8 marks a type 2 network, so both the C8 and R5
			// handles are removed. The component lookups are expected to return non-null parts
			// here.
			if (Channels.getSocketComponent(0, ElementRoles.CapacitorCompC8).ElementType == ElementTypes.EmptyCapacitor)
			{
				SchematicHandleRemoveBasedOnElementRole(0, ElementRoles.CapacitorCompC8);
				SchematicHandleRemoveBasedOnElementRole(0, ElementRoles.ResistorCompR5);				
			}
			if (Channels.getSocketComponent(0, ElementRoles.ResistorSlowStart).ElementType == ElementTypes.EmptyResistor)
			{
				SchematicHandleRemoveBasedOnElementRole(0, ElementRoles.ResistorSlowStart);
			}
		}
		public override OperationResult SetDesignCompensationComponentsFromFrequenciesTable(int ChannelNum, DesignEngine.FrequencyTable FreqTable)
		{
			// The peak output voltage is used as the working voltage for C6 and C7, and the
			// capacitor rating is derived from it.
			double CrossOverVoltage = CalculatePeakOutputVoltage(ChannelNum);
			double CrossOverChipValueCap = Capacitor.FindReasonableVoltageRatingForVoltage(CrossOverVoltage);

            var CompCalculator = this.RetrievePopulatedGainPhaseCalculator(_Controller.ControllerType,ChannelNum);
            
			//Now add Frequencies To the Compensation Design
			for (var i = 0; i < FreqTable.Rows.Count; i++)
			{
				// Each row's type and value are parsed with the invariant culture. Rows whose type
				// is NotDefined or any other unlisted type are ignored.
				var freqType = (DesignEngine.FrequencyTypes)int.Parse(FreqTable.Rows[i]["FrequencyType"].ToString(), System.Globalization.CultureInfo.InvariantCulture);
				var freqValue = double.Parse(Convert.ToString(FreqTable.Rows[i]["Value"], System.Globalization.CultureInfo.InvariantCulture), System.Globalization.CultureInfo.InvariantCulture);

				if (freqType != DesignEngine.FrequencyTypes.NotDefined)
				{
					if (freqType == DesignEngine.FrequencyTypes.FirstPole)
					{
						CompCalculator.Fp1 = freqValue;
					}
					else if (freqType == DesignEngine.FrequencyTypes.FirstZero)
					{
						CompCalculator.Fz1 = freqValue;
					}
					else if (freqType == DesignEngine.FrequencyTypes.SecondPole)
					{
						CompCalculator.Fp2 = freqValue;
					}
					else if (freqType == DesignEngine.FrequencyTypes.SecondZero)
					{
						CompCalculator.Fz2 = freqValue;
					}
					else if (freqType == DesignEngine.FrequencyTypes.FreqIntCrossOver)
					{
						CompCalculator.Fint = freqValue;
					}
				}
			}
			// Nonzero values for both the second pole and the second zero mean a type 3 network,
			// which the base class handles. Otherwise the type 2 what-if calculation runs on the
			// values just loaded.
			if (CompCalculator.Fp2 != 0 && CompCalculator.Fz2 != 0)
			{
				return base.SetDesignCompensationComponentsFromFrequenciesTable(ChannelNum, FreqTable);
			}
			else
			{
				CompCalculator.CalcType2CompensationValuesForWhatIfCaseBasedOnFreq();

				var mySocket = Channels.getSocket(ChannelNum, ElementRoles.ResistorCompTopDivider);
				// R1 goes in unrounded, while R2 is rounded down to a standard value, R3 to the
				// closest, and C6 and C7 to the closest standard capacitance.
				mySocket.Target.ValueMax = CompCalculator.R1;
				mySocket.Target.WattageRatingTarget = Resistor.SixteenthWatt;
				mySocket = Channels.getSocket(ChannelNum, ElementRoles.ResistorCompBotDivider);
				mySocket.Target.ValueMax = CompCalculator.R2;
				mySocket.Target.ValueMax = DesignCalculations.FindStandardValueResistor(mySocket.Target.ValueMax, StandardValueOptions.FindSmallerOrEqual);
				mySocket.Target.WattageRatingTarget = Resistor.SixteenthWatt;
				mySocket = Channels.getSocket(ChannelNum, ElementRoles.ResistorCompR3);
				mySocket.Target.ValueMax = CompCalculator.R3;
				mySocket.Target.ValueMax = DesignCalculations.FindStandardValueResistor(mySocket.Target.ValueMax, StandardValueOptions.FindClosest);
				mySocket.Target.WattageRatingTarget = Resistor.SixteenthWatt;
				mySocket = Channels.getSocket(ChannelNum, ElementRoles.CapacitorCompC6);
				mySocket.Target.ValueMax = CompCalculator.C6;
				mySocket.Target.ValueMax = DesignCalculations.FindStandardValueCapacitor(mySocket.Target.ValueMax, StandardValueOptions.FindClosest);
				mySocket.Target.VoltageMax = CrossOverVoltage;
				mySocket.Target.VoltageRatingTarget = CrossOverChipValueCap;

				mySocket = Channels.getSocket(ChannelNum, ElementRoles.CapacitorCompC7);
				mySocket.Target.ValueMax = CompCalculator.C7;
				mySocket.Target.ValueMax = DesignCalculations.FindStandardValueCapacitor(mySocket.Target.ValueMax, StandardValueOptions.FindClosest);
				mySocket.Target.VoltageMax = CrossOverVoltage;
				mySocket.Target.VoltageRatingTarget = CrossOverChipValueCap;

				// Part selection runs straight away on the new targets, so its override also
				// empties R5 and C8 when their values are not positive.
				SelectCompensationComponents(_DesignSpecToUse, ChannelNum, _DesignCalcs);
				return new OperationResult(true, "Frequency Values Loaded into design.");
			}

		}

		protected override void SchematicAddRemoveSpecialPicturesAndNameValueLabels()
		{
			// This mirrors SchematicAddRemoveSpecialHandles for channel 0. An empty C8 removes the
			// C8 and R5 labels and the C8 pictures, and otherwise adds the type 3 picture. An
			// empty slow-start resistor loses its label, and otherwise gets its picture.
			if (Channels.getSocketComponent(0, ElementRoles.CapacitorCompC8).ElementType == ElementTypes.EmptyCapacitor)
			{
				this.SchematicNameValueLabelRemove(0, ElementRoles.CapacitorCompC8);
				this.SchematicNameValueLabelRemove(0, ElementRoles.ResistorCompR5);
				this.SchematicPictureElementRemovePicturesBasedOnElementRole(0, ElementRoles.CapacitorCompC8);
			}
			else
			{
				SchematicElementsAddNewPicture("Type3Circuit");
			}
			if (Channels.getSocketComponent(0, ElementRoles.ResistorSlowStart).ElementType == ElementTypes.EmptyResistor)
			{
				this.SchematicNameValueLabelRemove(0, ElementRoles.ResistorSlowStart);
			}
			else
			{
				SchematicElementsAddNewPicture("ResSlowStart");
			}

		}
		protected override OperationResult CalculateSpecForCompensationSelection(DesignInput theInputsSpec, int ChannelNum, DesignPreference thePrefs)
		{
			var ChannelInputSpec = theInputsSpec.GetChannel(ChannelNum);
			OperationResult myOperationalResult = default(OperationResult);
			bool UseType3Compensation = false;

			// All compensation capacitors get a fixed 10 V working voltage, and the rating is
			// derived once from that voltage.
			var CapValue = 10.0;
			var CapVoltageRating = Capacitor.FindReasonableVoltageRatingForVoltage(CapValue);

			var CompCalculator = (GainPhaseCalculatorTPS40210) this.RetrievePopulatedGainPhaseCalculator(_Controller.ControllerType,ChannelNum);
			// Type 2 is tried first. Type 3 is computed only if type 2 fails, and if both fail the
			// type 3 failure is returned with no socket changed.
			myOperationalResult = CompCalculator.CalcType2CompensationValuesForNewDesign();

			if (myOperationalResult.Success == false)
			{
				myOperationalResult = CompCalculator.CalcType3CompensationValuesForNewDesign();
				if (myOperationalResult.Success == false)
				{
					return myOperationalResult;
				}
				UseType3Compensation = true;
			}
			else
			{
				UseType3Compensation = false;
			}
			SwitcherPro.BusinessLayer.Design.Socket mySocket;
            mySocket = Channels.getSocket(ChannelNum, ElementRoles.ResistorCompR3);
			mySocket.Target.ValueMax = CompCalculator.R3;
			mySocket.Target.WattageRatingTarget = Resistor.SixteenthWatt;


			mySocket = Channels.getSocket(ChannelNum, ElementRoles.CapacitorCompC6);
			mySocket.Target.ValueMax = CompCalculator.C6;
			mySocket.Target.VoltageMax = CapValue;
			mySocket.Target.VoltageRatingTarget = CapVoltageRating;
			mySocket = Channels.getSocket(ChannelNum, ElementRoles.CapacitorCompC7);
			mySocket.Target.ValueMax = CompCalculator.C7;
			mySocket.Target.VoltageMax = CapValue;
			mySocket.Target.VoltageRatingTarget = CapVoltageRating;
			if (UseType3Compensation == true)
			{
				double tmpDesignValue = DesignCalculations.FindStandardValueCapacitor(CompCalculator.C8, StandardValueOptions.FindClosest);
				mySocket = Channels.getSocket(ChannelNum, ElementRoles.CapacitorCompC8);
				mySocket.Target.ValueMax = tmpDesignValue;
				mySocket.Target.VoltageMax = CapValue;
				mySocket.Target.VoltageRatingTarget = CapVoltageRating;
                // Unlike C8, which is rounded to the closest standard value, R5 is rounded with
                // FindSmaller.
                tmpDesignValue = DesignCalculations.FindStandardValueResistor(CompCalculator.R5, StandardValueOptions.FindSmaller);
				mySocket = Channels.getSocket(ChannelNum, ElementRoles.ResistorCompR5);
				mySocket.Target.ValueMax = tmpDesignValue;
				mySocket.Target.WattageRatingTarget = Resistor.SixteenthWatt;
			}
			else
			{
			// Zeroing C8 and R5 for type 2 lets SelectCompensationComponents turn any part whose
			// value is not positive into an empty part. The schematic methods check for those
			// empty parts.
			Channels.getSocket(ChannelNum, ElementRoles.CapacitorCompC8).Target.ValueMax = 0;
				Channels.getSocket(ChannelNum, ElementRoles.ResistorCompR5).Target.ValueMax = 0;
			}
			return new OperationResult(true, "\nCompensation Calculation Complete.");
		}
		protected override OperationResult SelectCompensationComponents(DesignInput theInputSpec, int ChannelNum, DesignCalculations CalculationsForSelection)
		{
			var myOperationalResult = base.SelectCompensationComponents(theInputSpec, ChannelNum, CalculationsForSelection);
		
			// After base selection, R5 and C8 with a value of zero or less are replaced by empty
			// parts. The later schematic pruning keys on EmptyCapacitor in the C8 socket.
			var RPart = (Resistor) Channels.getSocketComponent(ChannelNum, ElementRoles.ResistorCompR5);
			if (RPart.Value <= 0.0)
			{
				this.SelectEmptyResitorForRole(ChannelNum, ElementRoles.ResistorCompR5);
			}
			var CPart = (Capacitor) Channels.getSocketComponent(ChannelNum, ElementRoles.CapacitorCompC8);
			if (CPart.Value <= 0.0)
			{
				this.SelectEmptyCapacitorForRole(ChannelNum, ElementRoles.CapacitorCompC8);
			}
            return myOperationalResult;
		}
		#endregion
		#region "Parameters"
        protected override double CalculateFrequencyCrossOverTarget(double SwitchingFreq)
		{
			// The crossover target is fixed at 100 kHz, whatever the switching frequency.
			return 100000;
		}
		protected override GainPhaseCalculator RetrievePopulatedGainPhaseCalculator(ControllerTypes ContType, int ChannelNum)
		{
			
			//Populate Base First
			var MyCalculator = (GainPhaseCalculatorTPS40210)base.RetrievePopulatedGainPhaseCalculator(ContType, ChannelNum);
			if (Channels.getSocketComponent(ChannelNum, ElementRoles.ResistorCurrentSense) == null)
			{
				// With no current-sense component, a sense resistance of 0.01 ohm is used.
				MyCalculator._ResSense = 0.01;
			}
			else
			{
				MyCalculator._ResSense = ((Resistor)Channels.getSocketComponent(ChannelNum, ElementRoles.ResistorCurrentSense)).Value;
			}
			MyCalculator._DutyCycle = Channels.getCalculation(ChannelNum).DutyCycleMax;
			
			MyCalculator._inductorPeakToPeakCurrent = Channels.getSocket(ChannelNum, ElementRoles.Inductor).ActualCalulatedWithVinMin.PeakToPeakCurrent;
			// The inductor current offset comes from VinMin, IoutMax, the maximum duty cycle and
			// the peak-to-peak ripple at VinMin. The inductor must already have actual values
			// calculated.
			MyCalculator._inductorCurrentOffset = AnalogCalculations.GenericRMSCurrentHelper.RMSCurrentHelper.
				IoffsetBoost(this._DesignSpecToUse.GetChannel(ChannelNum).VinMin,
				this._DesignSpecToUse.GetChannel(ChannelNum).IoutMax,
				MyCalculator._DutyCycle, MyCalculator._inductorPeakToPeakCurrent);
			
			return MyCalculator;
		}
		
		private double _CalculateCurrentSenseResistorValue()
		{
			var outValue = 0.0;
			// VCS is the sense voltage, 0.15 V. All inputs come from channel 0, and the inductor
			// must already be selected because its Value sets the slope term.
			var VCS = 0.15;
			var freq = this._DesignCalcs.FrequencySwitchingNom;
			var Lo = (Channels.getSocketComponent(0, ElementRoles.Inductor) as Inductor).Value;
			var DutyCycle = Channels.getCalculation(0).DutyCycleMax;


			var Vin = this._DesignSpecToUse.GetChannel(0).VinMin;
			var Iload = this._DesignSpecToUse.GetChannel(0).IoutMax;
			var Ilim = this._DesignSpecToUse.GetChannel(0).IoutCurrentLimit;
			var Vo = this._DesignSpecToUse.GetChannel(0).Vout;

			var VForward = Channels.getSocket(0, ElementRoles.DiodeRectifier).ActualCalulatedWithVinMin.Voltage;

			if (Channels.getCalculation(0).isDiscontinousCurrentMode == true)
			{
				// In discontinuous mode, R = f*L*VCS / sqrt(2*L*f*Ilim*(Vo + Vf - Vin)).
				outValue = (freq * Lo * VCS) / (Math.Sqrt(2 * Lo * freq * Ilim * (Vo + VForward - Vin)));
			}
			else
			{
				// In continuous mode, R = VCS / (Ilim/(1-D) + D*Vin/(2*f*L)). For example, Ilim =
				// 1 A, D = 0.5, Vin = 12 V, f = 300 kHz and L = 10 uH give 2 + 1 = 3 A, so R =
				// 0.05 ohm, which is then rounded down to a standard value.
				outValue = VCS / (Ilim / (1 - DutyCycle) + (DutyCycle * Vin / (2 * freq * Lo)));
			}
			return DesignCalculations.FindStandardValueResistor(outValue, StandardValueOptions.FindSmaller);

		}
		#endregion
        #region " RC Spec_Not tied to a Design Page"

		///<summary>This Class Calculates the Value of the RC Snubber Circuit
		///</summary>
		///<returns>OperationResult</returns>
        protected override OperationResult CalculateSpecForSnubberRCCircuit(int ChannelNum, bool Enable)
		{
			// The snubber capacitor's voltage is set to Vout plus half the output ripple. The
			// sockets written below are always those of channel 0, and the snubber values are
			// fixed at 100 pF, 3.3 ohm and 0.1 W.
			var VoMax = _DesignSpecToUse.GetChannel(ChannelNum).Vout + (_DesignSpecToUse.GetChannel(ChannelNum).VoRipple / 2);
			//Capacitor
			Channels.getSocket(0, SwitcherPro.BusinessLayer.Design.ElementRoles.CapacitorSnubber).Target.IsNeeded = true;
			Channels.getSocket(0, SwitcherPro.BusinessLayer.Design.ElementRoles.CapacitorSnubber).Target.ValueMax = 0.0000000001;
			Channels.getSocket(0, SwitcherPro.BusinessLayer.Design.ElementRoles.CapacitorSnubber).Target.VoltageMax = VoMax;
			Channels.getSocket(0, SwitcherPro.BusinessLayer.Design.ElementRoles.CapacitorSnubber).Target.Tolerance = ToleranceSpecifications.TenPercent;
			//Resistor
			Channels.getSocket(0, SwitcherPro.BusinessLayer.Design.ElementRoles.ResistorSnubber).Target.IsNeeded = true;
			Channels.getSocket(0, SwitcherPro.BusinessLayer.Design.ElementRoles.ResistorSnubber).Target.ValueMax = 3.3;
			Channels.getSocket(0, SwitcherPro.BusinessLayer.Design.ElementRoles.ResistorSnubber).Target.WattageRatingTarget = 0.1;

			return new OperationResult(true, "Snubber RC Circuit specified.");
		}

		protected override OperationResult CalculateResistorSpecForTimingResistor(int ChannelNum)
		{
			OperationResult myOpRes;
			// The timing capacitor is fixed at 100 pF and is selected first, because the resistor
			// polynomial below takes its value in pF.
			var CCharg = (100) * (Math.Pow(10, -12));
			var ChipTolerance = ToleranceSpecifications.TenPercent;
			var ChipVoltageCap = 16.0;
			myOpRes = SelectVirtualCapacitorForRole(ChannelNum, ElementRoles.CapacitorTiming, CCharg, ChipVoltageCap, ChipTolerance);
			if (myOpRes.Success == false)
			{
				return myOpRes;
			}
			else
			{
                myOpRes.AddToUserMessage("Timing Cap Selected.");
			}
			var ChipRes = this.Channels.getSocket(ChannelNum, ElementRoles.ResistorTiming);
			ChipRes.Target.IsNeeded = true;
			var maxVal = 1000.0 * 1000;
			var minVal = 100000.0;
			// The switching frequency is divided by 1000 for the fit, so 300000 becomes 300.
			var targetFreq = _DesignSpecToUse.FrequencySwitching / 1000;
			var Cpf = (CCharg * (Math.Pow(10, 12)));
			// This is an empirical fit whose reciprocal, times 1000, gives ohms. For example, 300
			// kHz and 100 pF give a denominator of about 1.828e-3, so about 547 kohm, which lies
			// inside the clamp.
			var calTimResVal = 1 / ((5.79E-8 * targetFreq * Cpf) + (8.07E-10 * targetFreq * targetFreq) + (1.44E-7 * targetFreq) - 153e-6 + (1.67E-6 * Cpf) - (3.92E-9 * Cpf * Cpf));
			calTimResVal = calTimResVal * 1000;
			// The result is clamped to between 100 kohm and 1 Mohm before it is snapped to the
			// closest standard value.
			if (maxVal < calTimResVal)
			{
				calTimResVal = maxVal;
			}
			else if (minVal > calTimResVal)
			{
				calTimResVal = minVal;
			}

			ChipRes.Target.ValueMax = DesignCalculations.FindStandardValueResistor(calTimResVal, StandardValueOptions.FindClosest);
			ChipRes.Target.WattageRatingTarget = Resistor.SixteenthWatt;

			return new OperationResult(true, "Timing Resistor is selected.");
		}

		#endregion
		protected override OperationResult CalculateMosFETSpecForUpperFETSelection(DesignInput theInputsSpec, int ChannelNum, DesignPreference thePrefs)
		{
			var UpperFET = Channels.getSocket(ChannelNum, ElementRoles.MosFETHighSide);
			if (UpperFET != null)
			{
				var ReturnResults = base.CalculateMosFETSpecForUpperFETSelection(theInputsSpec, ChannelNum, thePrefs);
				if (UpperFET.Target != null)
				{
					// The base voltage spec is doubled and capped at 300 V. For example, 24 V
					// becomes 48 V, and 200 V becomes 300 V rather than 400 V.
					UpperFET.Target.VoltageMax = UpperFET.Target.VoltageMax * 2;
					if (UpperFET.Target.VoltageMax > 300)
					{
						UpperFET.Target.VoltageMax = 300;
					}
					return ReturnResults;
				}
			}
			// Reached when the socket or its Target is null. In that case any result from the base
			// call is discarded.
			return new OperationResult(false, "\nMosFET specifications  not calculated successfully.");
		}
		/// <summary>
		/// This Class Calculates the Resistor and Cap Value for Slow Start
		/// </summary>
		/// <param name="ChannelNum">The channelNumberAtWhichRoleResides</param>
		protected override OperationResult CalculateSpecForSlowStartComponentSelection(int ChannelNum)
		{
			var SSResistor = Channels.getSocket(ChannelNum, SwitcherPro.BusinessLayer.Design.ElementRoles.ResistorSlowStart);
			// The slow-start resistor is marked not needed, but keeps a 10 kohm placeholder
			// target.
			SSResistor.Target.IsNeeded = false;
			SSResistor.Target.ValueMax = 10000.0;
			SSResistor.Target.WattageRatingTarget = Resistor.SixteenthWatt;

			var SSTimeE = this._DesignSpecToUse.SoftStartTime;
			var Iss = 500000.0;
			var VoMax = 8.0;
			var Vref = 0.7;
			var Vramp = 0.7;
			var SSCapacitor = this.Channels.getSocket(ChannelNum, ElementRoles.CapacitorSlowStart);
			SSCapacitor.Target.IsNeeded = true;
			// C = t / (Iss * ln((VoMax - Vref) / (VoMax - Vref - Vramp))). Here the log is
			// ln(7.3/6.6), about 0.1008, so t = 5.5 ms gives about 109 nF. FindLargerOrEqual then
			// rounds that up to a standard value.
			SSCapacitor.Target.ValueMax = SSTimeE / (Iss * Math.Log((VoMax - Vref) / (VoMax - (Vref + Vramp))));
			SSCapacitor.Target.ValueMax = DesignCalculations.FindStandardValueCapacitor(SSCapacitor.Target.ValueMax, StandardValueOptions.FindLargerOrEqual);
			SSCapacitor.Target.VoltageMax = VoMax;
			SSCapacitor.Target.VoltageRatingTarget = Capacitor.FindReasonableVoltageRatingForVoltage(VoMax);
			return new OperationResult(true, "Slow Start Cap Value Calculated.");
		}

		#region "Schematic section"
		public override OperationResult RetrieveDesignCompensationFrequenciesTable(int ChannelNum, ref SwitcherPro.BusinessLayer.Design.DesignEngine.FrequencyTable FreqTable)
		{
			DataRow DesignIndRow;
			// The table is rebuilt from scratch, and its rows are the input that
			// SetDesignCompensationComponentsFromFrequenciesTable reads back.
			FreqTable.Rows.Clear();
			SwitcherPro.BusinessLayer.Design.DesignInput InputDesignSpec = _DesignSpecToUse;
			SwitcherPro.BusinessLayer.Design.DesignInputChannel ChannelInputSpec = InputDesignSpec.GetChannel(0);
			var CompCalculator = this.RetrievePopulatedGainPhaseCalculator(_Controller.ControllerType, ChannelNum);
			// The calculator starts from its populated values, and each part that is actually
			// selected overrides its matching R or C. An empty socket keeps the calculator's
			// value.
			if (Channels.getSocketComponent(ChannelNum, ElementRoles.ResistorCompTopDivider) != null)
			{
				CompCalculator.R1 = ((Resistor)Channels.getSocketComponent(ChannelNum, ElementRoles.ResistorCompTopDivider)).Value;
			}
			if (Channels.getSocketComponent(ChannelNum, ElementRoles.ResistorCompBotDivider) != null)
			{
				CompCalculator.R2 = ((Resistor)Channels.getSocketComponent(ChannelNum, ElementRoles.ResistorCompBotDivider)).Value;
			}
			if (Channels.getSocketComponent(ChannelNum, ElementRoles.ResistorCompR3) != null)
			{
				CompCalculator.R3 = ((Resistor)Channels.getSocketComponent(ChannelNum, ElementRoles.ResistorCompR3)).Value;
			}
			if (Channels.getSocketComponent(ChannelNum, ElementRoles.ResistorCompR5) != null)
			{
				CompCalculator.R5 = ((Resistor)Channels.getSocketComponent(ChannelNum, ElementRoles.ResistorCompR5)).Value;
			}
			if (Channels.getSocketComponent(ChannelNum, ElementRoles.CapacitorCompC6) != null)
			{
				CompCalculator.C6 = ((Capacitor)Channels.getSocketComponent(ChannelNum, ElementRoles.CapacitorCompC6)).Value;
			}
			if (Channels.getSocketComponent(ChannelNum, ElementRoles.CapacitorCompC7) != null)
			{
				CompCalculator.C7 = ((Capacitor)Channels.getSocketComponent(ChannelNum, ElementRoles.CapacitorCompC7)).Value;
			}
			if (Channels.getSocketComponent(ChannelNum, ElementRoles.CapacitorCompC8) != null)
			{
				CompCalculator.C8 = ((Capacitor)Channels.getSocketComponent(ChannelNum, ElementRoles.CapacitorCompC8)).Value;
			}
			CompCalculator.CalcPolesNZeroesType2BasedOnComponents();
			DesignIndRow = FreqTable.NewRow(); // New DataRow
			DesignIndRow["FrequencyType"] = (int)DesignEngine.FrequencyTypes.FreqIntCrossOver;
			DesignIndRow["Name"] = "Int Pole Crossover";
			// Frequencies are rounded to whole hertz. Rows are added in the order crossover, first
			// zero, second zero, first pole, second pole.
			DesignIndRow["Value"] = Math.Round(CompCalculator.Fint);
			DesignIndRow["Units"] = "Hz";
			FreqTable.Rows.Add(DesignIndRow);

			DesignIndRow = FreqTable.NewRow(); // New DataRow
			DesignIndRow["FrequencyType"] = (int)DesignEngine.FrequencyTypes.FirstZero;
			DesignIndRow["Name"] = "First Zero";
			DesignIndRow["Value"] = Math.Round(CompCalculator.Fz1);
			DesignIndRow["Units"] = "Hz";
			FreqTable.Rows.Add(DesignIndRow);
			// The second zero row, and below it the second pole row, exists only when its value is
			// nonzero. When the table is read back, both must be present and nonzero for the type
			// 3 base path to be taken.
			if (CompCalculator.Fz2 != 0) // if only one then skip rows
			{
				DesignIndRow = FreqTable.NewRow(); // New DataRow
				DesignIndRow["FrequencyType"] = (int)DesignEngine.FrequencyTypes.SecondZero;
				DesignIndRow["Name"] = "Second Zero";
				DesignIndRow["Value"] = Math.Round(CompCalculator.Fz2);
				DesignIndRow["Units"] = "Hz";
				FreqTable.Rows.Add(DesignIndRow);
			}
			DesignIndRow = FreqTable.NewRow(); // New DataRow
			DesignIndRow["FrequencyType"] = (int)DesignEngine.FrequencyTypes.FirstPole;
			DesignIndRow["Name"] = "First Pole";
			DesignIndRow["Value"] = Math.Round(CompCalculator.Fp1);
			DesignIndRow["Units"] = "Hz";
			FreqTable.Rows.Add(DesignIndRow);
			if (CompCalculator.Fp2 != 0) // if only one then skip rows
			{
				DesignIndRow = FreqTable.NewRow(); // New DataRow
				DesignIndRow["FrequencyType"] = (int)DesignEngine.FrequencyTypes.SecondPole;
				DesignIndRow["Name"] = "Second Pole";
				DesignIndRow["Value"] = Math.Round(CompCalculator.Fp2);
				DesignIndRow["Units"] = "Hz";
				FreqTable.Rows.Add(DesignIndRow);
			}

			// With these columns read-only, only Value can be edited when the table is bound for
			// display.
			FreqTable.Columns["FrequencyType"].ReadOnly = true;
			FreqTable.Columns["Name"].ReadOnly = true;
			FreqTable.Columns["Units"].ReadOnly = true;

			return new OperationResult(true, "Compensation Frequencies Loaded.");
		}
		#endregion
	}
}
