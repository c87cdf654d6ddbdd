/*
 * Configures the design model for one controller part. The constructor sets gate-voltage clamps,
 * the bottom feedback resistor default, the schematic name and default design inputs, then builds
 * the map from schematic reference designators to element roles. The overridden steps of the base
 * design flow mostly place fixed part numbers or fixed virtual parts instead of searching. They
 * compute the feedback divider, bypass capacitor, soft-start capacitor and MOSFET timing values
 * from the channel's Vout and VinMax, read from _DesignSpecToUse rather than from the method
 * parameters. Every step reports back through an OperationResult, and SkipLoopCalculations returns
 * true for this part.
 */
using SwitcherPro.BusinessLayer.AnalogCalculations.GateVoltage;
using SwitcherPro.BusinessLayer.Design;
using SwitcherPro.BusinessLayer.Enumerations;
using System.Diagnostics.CodeAnalysis;

namespace SwitcherPro.BusinessLayer.SwiftParts
{
	public class DesignTPS54227 : DesignSWIFTWithXamlMap
	{
		public DesignTPS54227()
		{
			GateVoltageBehaviorHighSide = new GateVoltageClamped(0, 4.9, 0,    1);
			GateVoltageBehaviorLowSide  = new GateVoltageClamped(0, 5.5, 0, 	1);

			// Only the bottom resistor has a fixed default. The top value is computed from Vout in
			// CalculateSpecForCompensationSelection, which casts this bottom default to double.
			ResistorDividerTopValueDefault = null;
			ResistorDividerBotValueDefault = 22100;

			SchematicName = ("TPS54227");

			_DesignSpecDefaults = new DesignInput(1, DesignPriorities.Efficiency, ElementTypes.CapCeramic, false, true, true, false, .00126,	true, 25,  700000,  ControllerApplicationTypes.Simple, 0.0);
			DesignInputChannel aDesignInputChannelDefaults = new DesignInputChannel(1.05,  12,    12,   4,     .001, 4.7, .021,  .24,	  10,  4, 10, 60	, 0.0);
			_DesignSpecDefaults.SetChannel(0, aDesignInputChannelDefaults);
			// Runs after the defaults are set so the socket map is built on a fully initialised
			// design.
			InitializeXamlSchematic();
		}

		/// <summary>
		/// Capacitance given in microfarads, in farads.
		/// </summary>
		private static double uF(double value)
		{
			return value * 1e-6;
		}

		/// <summary>
		/// Capacitance given in picofarads, in farads.
		/// </summary>
		private static double pF(double value)
		{
			return value * 1e-12;
		}

		private void InitializeXamlSchematic()
		{
			// The map is cleared first so a repeated call rebuilds it rather than adding
			// duplicates. Each entry pairs a map index with a reference designator and a role, and
			// XamlMapValidate checks the finished map.
			XamlMapClear();
			XamlMapAdd(0, "U1", ElementRoles.Controller                  , SocketTypes.Normal, true);
			XamlMapAdd(1, "C1", ElementRoles.CapacitorInBulk             , SocketTypes.Normal);
			XamlMapAdd(2, "C3", ElementRoles.CapacitorInHighFreq         , SocketTypes.Normal);
			XamlMapAdd(3, "R1", ElementRoles.ResistorCompTopDivider      , SocketTypes.OuputVoltageDivider);
			XamlMapAdd(4, "R2", ElementRoles.ResistorCompBotDivider      , SocketTypes.Compensation);
			XamlMapAdd(5, "R4", ElementRoles.ResistorENABLEPullUp        , SocketTypes.OnlyLabelCanBeChanged);
			XamlMapAdd(6, "C5", ElementRoles.CapacitorOptional1          , SocketTypes.OnlyLabelCanBeChanged);
			XamlMapAdd(7, "C6", ElementRoles.CapacitorSlowStart          , SocketTypes.OnlyLabelCanBeChanged);
			XamlMapAdd(8, "L1", ElementRoles.Inductor                    , SocketTypes.Normal);
			XamlMapAdd(9, "C9", ElementRoles.CapacitorOutBulk            , SocketTypes.Normal);
			XamlMapAdd(10, "C11", ElementRoles.CapacitorOutHighFreq       , SocketTypes.Normal);
			XamlMapAdd(11, "C7", ElementRoles.CapacitorBoot               , SocketTypes.OnlyLabelCanBeChanged);
			XamlMapAdd(12, "C4", ElementRoles.CapacitorByPass			 , SocketTypes.OnlyLabelCanBeChanged);
			XamlMapValidate();
		}

		[SuppressMessage("Microsoft.Naming", "CA1725:ParameterNamesShouldMatchBaseDeclaration", MessageId = "0#")]
		protected override OperationResult Decouple(int channelNum)
		{
			// Success stays true whatever the three selections report; only their messages are
			// collected.
			var result = new OperationResult(true, "\nDecouple Routine Started.");
			OperationResult innerResult;

			innerResult = SelectVirtualCapacitorForRole(channelNum, ElementRoles.CapacitorOptional1, uF(1), 50, ToleranceSpecifications.TenPercent);
			result.AddToUserMessage(innerResult.UserMessage);

			innerResult = SelectVirtualCapacitorForRole(channelNum, ElementRoles.CapacitorBoot, uF(.1), 50, ToleranceSpecifications.TenPercent);
			result.AddToUserMessage(innerResult.UserMessage);

			innerResult = SelectVirtualResistorForRole(channelNum, ElementRoles.ResistorENABLEPullUp, 10000, Resistor.SixteenthWatt, ToleranceSpecifications.OnePercent);
			result.AddToUserMessage(innerResult.UserMessage);

			result.AddToUserMessage(innerResult.UserMessage);
			return result;
		}

		public override bool SkipLoopCalculations()
		{
			return true;
		}

		[SuppressMessage("Microsoft.Naming", "CA1725:ParameterNamesShouldMatchBaseDeclaration", MessageId = "1#")]
		protected override OperationResult CalculateSpecForCompensationSelection(DesignInput theInputsSpec, int channelNumber, DesignPreference thePrefs)
		{
			Socket socket;
			socket = Channels.getSocket(channelNumber, ElementRoles.ResistorCompBotDivider);
			if (socket != null)
			{
				// The bottom resistor gets the standard value closest to the 22100 Ω default.
				socket.Target.ValueMax = DesignCalculations.FindStandardValueResistor((double)ResistorDividerBotValueDefault, StandardValueOptions.FindClosest);
				socket.Target.WattageMax = Resistor.SixteenthWatt;
				socket.Target.Tolerance = ToleranceSpecifications.OnePercent;
			}
			DesignInput designInput = _DesignSpecToUse;
			DesignInputChannel channel = designInput.GetChannel(channelNumber);

			double topRes;
			// The divider ratio follows a Vout-dependent reference from 2.5 V upward and a fixed
			// 0.765 below. For example, with 22100 Ω and Vout 1.05 V: 22100·(1.05/0.765 − 1) ≈
			// 8233 Ω. With Vout 5 V: 22100·(5/0.7715 − 1) ≈ 121 kΩ.
			if(channel.Vout >= 2.5)
				topRes = (double)ResistorDividerBotValueDefault	 * (channel.Vout / (0.763 + 0.0017 * channel.Vout)	- 1);
			else
				topRes = (double)ResistorDividerBotValueDefault	 * ((channel.Vout / 0.765)	- 1);

			// A NaN or infinite result fails the step before the top socket or the bypass
			// capacitor is touched.
			if (!(double.IsNaN(topRes) || double.IsInfinity(topRes)))
			{
				// Rounding up to a standard value keeps the top resistor no smaller than computed.
				double closestStdValue = DesignCalculations.FindStandardValueResistor(topRes, StandardValueOptions.FindLargerOrEqual);
				socket = Channels.getSocket(channelNumber, ElementRoles.ResistorCompTopDivider);
				if (socket != null)
				{
					socket.Target.ValueMax = closestStdValue;
					socket.Target.WattageMax = Resistor.SixteenthWatt;
					socket.Target.Tolerance = ToleranceSpecifications.OnePercent;
				}
			}
			else
				return new OperationResult(false, "Top divider calculation failed.");

			// Select the right value of the bypass capacitor
			if (channel.Vout >= 1.8)
				SelectVirtualCapacitorForRole(channelNumber, ElementRoles.CapacitorByPass, pF(22), 25, ToleranceSpecifications.TenPercent);
			else
				SelectVirtualCapacitorForRole(channelNumber, ElementRoles.CapacitorByPass, pF(.00001), 25, ToleranceSpecifications.TenPercent);

			return new OperationResult(true, "Top and bottom divider and feedforward capacitor calculated successfully");
		}

		[SuppressMessage("Microsoft.Naming", "CA1725:ParameterNamesShouldMatchBaseDeclaration", MessageId = "2#")]
		[SuppressMessage("Microsoft.Naming", "CA1725:ParameterNamesShouldMatchBaseDeclaration", MessageId = "1#")]
		protected override OperationResult SelectInductor(DesignInput theInputSpec, int channelNumber, DesignCalculations calculationsForSelection)
		{
			DesignInput designInput = _DesignSpecToUse;
			DesignInputChannel channel = designInput.GetChannel(channelNumber);

			// The inductor is picked only by Vout band: below 1.65 V, below 4.15 V, or above. The
			// trailing comments give each part's inductance.
			if (channel.Vout < 1.65)
				return SetInductorSocket( "SPM6530T-2R2M", channelNumber, ElementRoles.Inductor, 1); //2.2uH
			else
				if (channel.Vout < 4.15)
                  return SetInductorSocket("SPM6530T-3R3M", channelNumber, ElementRoles.Inductor, 1); //3.3uH
				else
				  return SetInductorSocket("SPM6530T-4R7M", channelNumber, ElementRoles.Inductor, 1); //4.7uH
		}

		[SuppressMessage("Microsoft.Naming", "CA1725:ParameterNamesShouldMatchBaseDeclaration", MessageId = "0#")]
		protected override OperationResult CalculateSpecForSlowStartComponentSelection(int channelNum)
		{
			Socket socket = Channels.getSocket(channelNum, ElementRoles.CapacitorSlowStart);
			double capValue, Iss, Vref;
			// Rating, tolerance and IsNeeded are set before the Vref check, so they stay in place
			// even when that check fails.
			socket.Target.VoltageMax = 25.0;
			socket.Target.VoltageRatingTarget = 25.0;
			socket.Target.Tolerance = ToleranceSpecifications.TenPercent;
			socket.Target.IsNeeded = true;
            if (_DesignSpecUserInput.SoftStartTime != null)
			{
                // SoftStartTime is divided by 1000, then scaled by Iss/(1.1·Vref) and 1e-9 to give
                // ValueMax in farads. Without a soft-start time the capacitor defaults to 3.3 nF.
                capValue = _DesignSpecUserInput.SoftStartTime.Value / 1000;
				Iss = 2;
				Vref = _Controller.Vref;
				if (Vref <= 0)
					return new OperationResult(false, "Soft start time calculation failed. Vref <= 0.");

              capValue = (capValue * Iss / (Vref * 1.1)) * 1E-9;
				socket.Target.ValueMax = capValue;
			}
			else
				socket.Target.ValueMax = 3.3E-9;
			return new OperationResult(true, "Soft start time calculated successfully.");
		}

		[SuppressMessage("Microsoft.Naming", "CA1725:ParameterNamesShouldMatchBaseDeclaration")]
		protected override OperationResult SelectCapacitorInputHighFreq(DesignInput designInput, int channelNum, DesignCalculations calculationsForSelection)
		{
			return SetCapacitorSocket("C3225X5R1E106K",channelNum, ElementRoles.CapacitorInHighFreq, 1);
		}


		[SuppressMessage("Microsoft.Naming", "CA1725:ParameterNamesShouldMatchBaseDeclaration")]
		protected override OperationResult SelectCapacitorInputBulk(DesignInput theInputSpec, DesignCalculations CalculationsForSelection)
		{
			int chNum = 0;
			// Always writes to channel 0, since this override receives no channel number.
			return SetCapacitorSocket("C3225X5R1E106K",chNum, ElementRoles.CapacitorInBulk, 1);
		}


		[SuppressMessage("Microsoft.Naming", "CA1725:ParameterNamesShouldMatchBaseDeclaration")]
		protected override OperationResult SelectCapacitorOutput(ElementSpecification CapSpec, DesignInput theInputSpec, int channelNum, DesignCalculations CalculationsForSelection)
		{
			double vout = _DesignSpecToUse.GetChannel(channelNum).Vout;
			// Two parts of the listed part number are placed in the bulk output socket. The second
			// part number is used from 6 V upward.
			if (vout < 6)
			{
				return SetCapacitorSocket("C3216X5R0J226M",channelNum, ElementRoles.CapacitorOutBulk, 2);
			}
			return SetCapacitorSocket("C3225X7R1C226M",channelNum, ElementRoles.CapacitorOutBulk, 2);
		}

		[SuppressMessage("Microsoft.Naming", "CA1725:ParameterNamesShouldMatchBaseDeclaration")]
		protected override OperationResult UpdateVoltageCalculations(int channelNumber)
		{
			double Vinmax;
			double Vout;
			double fallTime;
			double Qrr;

			Vinmax = _DesignSpecToUse.GetChannel(channelNumber).VinMax;
			Vout = _DesignSpecToUse.GetChannel(channelNumber).Vout;

			Socket socket = Channels.getSocket(channelNumber, ElementRoles.MosFETHighSide);
			if (socket != null && socket.Component != null)
			{
				// High-side fall time grows linearly with VinMax. For example, 12 V gives
				// 12·2.5/12 + 3.75 = 6.25 ns.
				fallTime = (Vinmax * 2.5 / 12 + 3.75) * 1e-9;
				((MosFET)Channels.getSocketComponent(channelNumber, ElementRoles.MosFETHighSide)).FallTime = fallTime;
			}

			socket = Channels.getSocket(channelNumber, ElementRoles.MosFETLowSide);
			if (socket != null && socket.Component != null)
			{
				// Low-side reverse recovery charge is a polynomial in ln(VinMax) and ln(Vout). The
				// result is scaled by 1e-9 when it is stored.
				Qrr = 70.8875072766154 + -77.69519605387 * System.Math.Log(Vinmax) + -16.7897694317313 * System.Math.Log(Vout) + 36.6991584627355 * System.Math.Pow(System.Math.Log(Vinmax), 2) + 33.7625549365314 * System.Math.Pow(System.Math.Log(Vout), 2) + -5.76314946632343 * System.Math.Pow(System.Math.Log(Vinmax), 3) + -9.0500951151866 * System.Math.Pow(System.Math.Log(Vout), 3) + -11.6779338998092 * System.Math.Log(Vinmax) * System.Math.Log(Vout) + 8.99305201233625 * System.Math.Pow(System.Math.Log(Vinmax), 2) * System.Math.Log(Vout) + -8.90045421227334 * System.Math.Log(Vinmax) * System.Math.Pow(System.Math.Log(Vout), 2);
				((MosFET)Channels.getSocketComponent(channelNumber, ElementRoles.MosFETLowSide)).ReverseRecoveryCharge = Qrr * 1e-9;
			}

			// The adjusted MOSFET values are set before the base calculations run, so those
			// calculations see them.
			return base.UpdateVoltageCalculations(channelNumber);
		}
	}
}
