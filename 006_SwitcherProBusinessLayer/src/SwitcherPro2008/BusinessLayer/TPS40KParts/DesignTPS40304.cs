using System;
using System.Collections.Generic;
using System.Linq;
using SwitcherPro.BusinessLayer.AnalogCalculations;
using SwitcherPro.BusinessLayer.AnalogCalculations.GateVoltage;
using SwitcherPro.BusinessLayer.Design;
using SwitcherPro2008.DataSets.DesignDataSetTableAdapters;
using SwitcherPro.BusinessLayer.Enumerations;
using System.Globalization;


namespace SwitcherPro2008.BusinessLayer.TPS40KParts
{
	/// <summary>
	/// TPS40304 Buck Controller with the Power Stage included
	/// </summary>
	public class DesignTPS40304 : DesignBuck
	{
		#region Enumerations and Delegates
		/// <summary>
		/// Position of parts.
		/// </summary>
		public enum DefaultRefDes
		{
			/// <summary>
			/// Each name here is the default reference label for the ElementPositions value with
			/// the same ordinal, so both enums must stay in the same order and length.
			/// </summary>
			U1,  //Controller
			C7,	 //Css Capacitor			
			R3,	 //R1 Compensation Resistor, resistor feedforward	
			R5,	 //R2 Compensation Resistor
			C3,  //C3 Cap selected by supplier:Cap-Cap, 1.0uF/16V, 0603, AVX or muRata, 0.1uF
			Q2,  //Lower FET
			C5,  //C1, 100 uF ceramic capacitor, CAP-Cap, 25V Reference 1206, AVX or TDK, section 9.2 pg 9: 150 uF per 100 KHz to 250 KHz
			Q1,  //Upper FET
			L1,  //Output Inductor
			C10,
			C2,
			C9,  //Output Cap
			C6,
			Css,
			R1,
			R2,
			C8,
			R4,
			R9
		}

		/// <summary>
		/// Position for Parts
		/// these values are used in debugging.
		/// </summary>
		public enum ElementPositions
		{
			/// <summary>
			/// The ordinals are the part positions used by the role and socket-type lookups and by
			/// GetDefaultRefDesByPosition, so inserting or reordering values shifts every mapping.
			/// </summary>
			Controller,
			CapacitorCompC7,
			ResistorCompR3,
			ResistorCompR5,
			CapacitorBoot,
			MosFETLowSide,
			CapacitorCompC6,
			MosFETHighSide,
			Inductor,
			CapacitorOutHighFreq,
			CapacitorOutBulk,
			CapacitorInHighFreq,
			CapacitorByPass,
			CapacitorSlowStart,
			ResistorCompTopDivider,
			ResistorCompBotDivider,
			CapacitorCompC8,
			ResistorSwitchNode,
			ResistorBoot
		}
		#endregion

		#region Constructors
		public DesignTPS40304()
		{
			// Both FET sides share the same gate voltage behaviour object type.
			GateVoltageBehaviorHighSide = new GateVoltagetps40303();
			GateVoltageBehaviorLowSide = new GateVoltagetps40303();
			SchematicsTableAdapter s = new SchematicsTableAdapter();
			int? SchemNum = 0;
			// The schematic ID is looked up by base part name; if the adapter leaves SchemNum
			// null, reading .Value throws here.
			s.GetDataByBasePartReference("TPS40304", ref SchemNum);		//BASE PART
			this._SchematicID = SchemNum.Value;

			// The schematic must be loaded after _SchematicID is set, because it depends on that
			// ID.
			LoadSchematicXamlFile();

			// Defaults must exist before SetChannel is called on them, or _DesignSpecDefaults
			// would be null.
			SetDefaultInputs();
			DesignInputChannel V1 = SetDesignInputForChannel();
			this._DesignSpecDefaults.SetChannel(0, V1);

			// Both gate charge specs are 30 nC, written as 30 * 10^-9 coulombs.
			_GateChargeLowerFETSpec = 30 * Math.Pow(10, -9);
			_GateChargeUpperFETSpec = 30 * Math.Pow(10, -9);
		}
		#endregion

		#region Schematic Specific Functions
		protected override double CalculateFrequencyLCTarget(int ChannelNum)
		{
			DesignChannelCalculation d = this.Channels.getCalculation(ChannelNum);
			// The LC target sits at one fifth of the crossover target, so a 50 kHz crossover gives
			// a 10 kHz LC target.
			return d.FreqCrossOverTarget * 0.2; //But it should meet the spec.
		}
		
		private DesignInputChannel SetDesignInputForChannel()
		{
			// The 0.03 value is a starting seed only and is refined later.
			return new DesignInputChannel(5.0, 12.0, 14.0, 14.0, 0.001, 10.0, .01, 0.03, 10, 4, 10,45,0); //.03 is to start with. just need a head start or else DesignBaseTpsXX throws it away.
		}

		private void SetDefaultInputs()
		{
			this._DesignSpecDefaults = new DesignInput(
				1,
				DesignPriorities.Efficiency,
				ElementTypes.CapCeramic,
				false,
				true,
				true,
				false,
				.008,
				true, //would be nice to have false default
				25, 
				600000,
				ControllerApplicationTypes.Simple,
				2
				);
		}
		/// <summary>
		/// PWM gain taken from the TPS40303 data sheet; it does not depend on VinMax and VinMin.
		/// </summary>
		/// <param name="VinMax"></param>
		/// <param name="VinMin"></param>
		/// <returns></returns>
		protected override double CalculateGainOfPWM(double VinMax, double VinMin)
		{
			// This is a fixed constant, so both arguments are ignored.
			return 6.0;  //TPS40303 Data Sheet.
		}
		/// <summary>
		/// Here is where the Slow Start Element is calculated and selected.
		/// </summary>
		/// <param name="ChannelNum"></param>
		/// <returns></returns>
		protected override OperationResult CalculateSpecForSlowStartComponentSelection(int ChannelNum)
		{
			//part of schematic Spec function use this to populate cap spec object
			double IdischargeSS, Css_calc, VdischargeSS;
			double IchargeSS; // look in datasheet for current value.  remember that it is the parameter that is modified..Well it is a design parameter
			// Discharge current is 10 uA and the voltage is 0.8 V, so Css = time * 10e-6 / 0.8.
			// For example, a 4 ms soft start gives 50 nF before rounding to a standard value.
			IdischargeSS = 10e-6;
			VdischargeSS = 0.8;
			// The soft-start time is held in a variable named as a current, and the code uses it
			// as the time in the formula.
			IchargeSS = this._DesignSpecToUse.SoftStartTime;
			Css_calc = IchargeSS * IdischargeSS / VdischargeSS;
			Socket s = this.Channels.getSocket(ChannelNum, ElementRoles.CapacitorSlowStart);
			// The closest standard value is taken, so the result may be slightly below the
			// calculated value.
			s.Target.ValueMax = DesignCalculations.FindStandardValueCapacitor(Css_calc, StandardValueOptions.FindClosest);
			s.Target.IsNeeded = true;
			s.Target.VoltageMax = 8.0;

			// The selection uses the rounded ValueMax rather than Css_calc, so the chosen part
			// matches the socket target.
			OperationResult cSSFound = SelectVirtualCapacitorForRole(ChannelNum, ElementRoles.CapacitorSlowStart, s.Target.ValueMax, s.Target.VoltageMax, ToleranceSpecifications.TenPercent);
			if (!cSSFound.Success)
			{
				return new OperationResult(false, "Slow Start Cap Could not be selected.");
			}

			return new OperationResult(true, "Slow Start Cap Value Calculated and selected.");
		}
		/// <summary>
		/// Selects the Standard Parts for what was calculated.
		/// </summary>
		/// <param name="ChannelNum"></param>
		/// <returns></returns>
		protected override OperationResult Decouple(int ChannelNum)
		{
			// Decouple always reports success overall; individual selection failures show up only
			// in the accumulated messages.
			OperationResult Result = new OperationResult(true, "\nDecouple Routine Started.");
			OperationResult r = null;	//Temp place for Results of function call.

			// These are fixed values: a 0.1 uF 6.3 V boot cap, a 3.24 kOhm switch node resistor, a
			// 1 uF 10 V bypass cap and a 2 Ohm boot resistor.
			r = SelectVirtualCapacitorForRole(ChannelNum, ElementRoles.CapacitorBoot, (0.1 * Math.Pow(10, -6)), 6.3, ToleranceSpecifications.TenPercent);
			Result.AddToUserMessage(r.UserMessage);

			r = SelectVirtualResistorForRole(ChannelNum, ElementRoles.ResistorSwitchNode, 3240, Resistor.SixteenthWatt, ToleranceSpecifications.OnePercent);
			Result.AddToUserMessage(r.UserMessage);

			r = SelectVirtualCapacitorForRole(ChannelNum, ElementRoles.CapacitorByPass, (1 * Math.Pow(10, -6)), 10, ToleranceSpecifications.TenPercent);
			Result.AddToUserMessage(r.UserMessage);

			r = SelectVirtualResistorForRole(ChannelNum, ElementRoles.ResistorBoot, 2, Resistor.SixteenthWatt, ToleranceSpecifications.OnePercent);
			Result.AddToUserMessage(r.UserMessage);

			Result.AddToUserMessage("Standard Parts Selection Complete.");
			return Result;
		}
		/// <summary>
		/// Get Role by Position in Part List
		/// </summary>
		/// <param name="Pos"></param>
		/// <returns></returns>
		public override ElementRoles GetRoleByPartPosition(int Pos)
		{
			ElementPositions iPos;
			try
			{
				// Casting an int to an enum never throws, so out-of-range positions fall through
				// to the default case rather than the catch.
				iPos = (ElementPositions)Pos;
			}
			catch (Exception)
			{
				return ElementRoles.RoleNotDefined;
			}

			ElementRoles e1 = ElementRoles.RoleNotDefined;

			switch (iPos)
			{
				case ElementPositions.Controller:
					e1 = ElementRoles.Controller;
					break;

				case ElementPositions.CapacitorCompC7:
					e1 = ElementRoles.CapacitorCompC7;
					break;

				case ElementPositions.ResistorCompR3:
					e1 = ElementRoles.ResistorCompR3;
					break;

				case ElementPositions.ResistorCompR5:
					e1 = ElementRoles.ResistorCompR5;
					break;

				case ElementPositions.CapacitorByPass:
					e1 = ElementRoles.CapacitorByPass;
					break;

				case ElementPositions.CapacitorCompC6:
					e1 = ElementRoles.CapacitorCompC6;
					break;

				case ElementPositions.MosFETHighSide:
					e1 = ElementRoles.MosFETHighSide;
					break;

				case ElementPositions.Inductor:
					e1 = ElementRoles.Inductor;
					break;

				case ElementPositions.CapacitorOutHighFreq:
					e1 = ElementRoles.CapacitorOutHighFreq;
					break;

				case ElementPositions.CapacitorOutBulk:
					e1 = ElementRoles.CapacitorOutBulk;
					break;

				case ElementPositions.CapacitorInHighFreq:
					e1 = ElementRoles.CapacitorInHighFreq;
					break;

				case ElementPositions.CapacitorBoot:
					e1 = ElementRoles.CapacitorBoot;
					break;

				case ElementPositions.ResistorCompTopDivider:
					e1 = ElementRoles.ResistorCompTopDivider;
					break;

				case ElementPositions.ResistorCompBotDivider:
					e1 = ElementRoles.ResistorCompBotDivider;
					break;

				case ElementPositions.CapacitorCompC8:
					e1 = ElementRoles.CapacitorCompC8;
					break;

				case ElementPositions.MosFETLowSide:
					e1 = ElementRoles.MosFETLowSide;
					break;

				case ElementPositions.ResistorSwitchNode:
					e1 = ElementRoles.ResistorSwitchNode;
					break;

				case ElementPositions.CapacitorSlowStart:
					e1 = ElementRoles.CapacitorSlowStart;
					break;

				case ElementPositions.ResistorBoot:
					e1 = ElementRoles.ResistorBoot;
					break;

				default:
					e1 = ElementRoles.RoleNotDefined;
					break;
			}

			return e1;
		}

		/// <summary>
		/// This is the inverse of GetRoleByPartPosition and returns -1 for roles this design has no
		/// position for. ChannelNum is not used.
		/// </summary>
		public override int GetPartPositionByRole(int ChannelNum, ElementRoles Role)
		{
			int result = -1;

			ElementRoles iRole = Role;

			switch (iRole)
			{
				case ElementRoles.Controller:
					result = (int)ElementPositions.Controller;
					break;
				case ElementRoles.CapacitorCompC7:
					result = (int)ElementPositions.CapacitorCompC7;
					break;
				case ElementRoles.ResistorCompR3:
					result = (int)ElementPositions.ResistorCompR3;
					break;
				case ElementRoles.ResistorCompR5:
					result = (int)ElementPositions.ResistorCompR5;
					break;
				case ElementRoles.CapacitorByPass:
					result = (int)ElementPositions.CapacitorByPass;
					break;
				case ElementRoles.CapacitorCompC6:
					result = (int)ElementPositions.CapacitorCompC6;
					break;
				case ElementRoles.MosFETHighSide:
					result = (int)ElementPositions.MosFETHighSide;
					break;
				case ElementRoles.Inductor:
					result = (int)ElementPositions.Inductor;
					break;
				case ElementRoles.CapacitorOutHighFreq:
					result = (int)ElementPositions.CapacitorOutHighFreq;
					break;
				case ElementRoles.CapacitorOutBulk:
					result = (int)ElementPositions.CapacitorOutBulk;
					break;
				case ElementRoles.CapacitorInHighFreq:
					result = (int)ElementPositions.CapacitorInHighFreq;
					break;
				case ElementRoles.CapacitorBoot:
					result = (int)ElementPositions.CapacitorBoot;
					break;
				case ElementRoles.ResistorCompTopDivider:
					result = (int)ElementPositions.ResistorCompTopDivider;
					break;
				case ElementRoles.ResistorCompBotDivider:
					result = (int)ElementPositions.ResistorCompBotDivider;
					break;
				case ElementRoles.CapacitorCompC8:
					result = (int)ElementPositions.CapacitorCompC8;
					break;
				case ElementRoles.MosFETLowSide:
					result = (int)ElementPositions.MosFETLowSide;
					break;
				case ElementRoles.ResistorSwitchNode:
					result = (int)ElementPositions.ResistorSwitchNode;
					break;
				case ElementRoles.CapacitorSlowStart:
					result = (int)ElementPositions.CapacitorSlowStart;
					break;
				case ElementRoles.ResistorBoot:
					result = (int)ElementPositions.ResistorBoot;
					break;
				default:
					result = -1;
					break;
			}
			return result;
		}
		/// <summary>
		/// Reference Designator from Position
		/// </summary>
		/// <param name="Position"></param>
		/// <returns></returns>
		public override string GetDefaultRefDesByPosition(int Position)
		{
			// Positions outside DefaultRefDes get a "NoRefDes" placeholder instead of a number
			// string.
			if (Enum.IsDefined(typeof(DefaultRefDes), Position))
			{
				return ((DefaultRefDes)Position).ToString(CultureInfo.InvariantCulture);
			}
			else
			{
				return "NoRefDes";
			}
		}

		public override Array GetElementPositionsEnumerationArray()
		{
			return Enum.GetValues(typeof(ElementPositions));
		}
		/// <summary>
		/// Won't allow the ReferenceDesignator to be editted because it is a controller with a Fixed Ref Des
		/// </summary>
		/// <param name="Pos"></param>
		/// <returns></returns>
		public override bool GetSocketReadOnlyInfoByPosition(int Pos)
		{
			bool s = false;

			// Any out-of-range position simply compares unequal to Controller and returns false.
			ElementPositions iPos = (ElementPositions)Pos;
			if (iPos == ElementPositions.Controller)
			{
				s = true;
			}
			else
			{
				s = false;
			}
			return s;
		}

		public override SocketTypes GetSocketTypeByPosition(int Pos)
		{
			ElementPositions iPos;
			try
			{
				iPos = (ElementPositions)Pos;
			}
			catch (Exception)
			{
				return SocketTypes.NotDefined;
			}
			SocketTypes result = SocketTypes.NotDefined;
			// Positions not listed here, including out-of-range ones, become Normal sockets.
			switch (iPos)
			{
				case ElementPositions.CapacitorBoot:
				case ElementPositions.CapacitorByPass:
				case ElementPositions.CapacitorSlowStart:
				case ElementPositions.ResistorSwitchNode:
				case ElementPositions.ResistorBoot:
					result = SocketTypes.OnlyLabelCanBeChanged;
					break;
				case ElementPositions.CapacitorCompC7:
				case ElementPositions.ResistorCompR3:
				case ElementPositions.ResistorCompR5:
				case ElementPositions.CapacitorCompC6:
				case ElementPositions.ResistorCompTopDivider:
				case ElementPositions.CapacitorCompC8:
					result = SocketTypes.Compensation;
					break;
				case ElementPositions.ResistorCompBotDivider:
					result = SocketTypes.OuputVoltageDivider;
					break;
				default:
					result = SocketTypes.Normal;
					break;
			}
			return result;
		}
		#endregion
	}
}
