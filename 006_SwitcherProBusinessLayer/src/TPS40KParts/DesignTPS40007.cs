/*
 * Sets up the TPS40007 design. The constructor fills in the default design inputs and one default
 * channel. The current-limit override sizes the current-limit resistor from the high-side MOSFET's
 * resistance and writes its maximum value and wattage target into the channel's
 * ResistorCurrentLimit socket. DesignInputAdjustments only defers to the base class.
 */
using System;
using SwitcherPro.BusinessLayer;
using SwitcherPro.BusinessLayer.Design;
using SwitcherPro.BusinessLayer.Enumerations;

namespace SwitcherPro.BusinessLayer.TPS40KParts
{
	public class DesignTPS40007 : DesignTPS40007Family
	{
		public DesignTPS40007()
			: base()
		{
			_DesignSpecDefaults = new DesignInput(1,
												DesignPriorities.Efficiency,
												ElementTypes.CapCeramic,
												false,
												true,
												false,
												true,
												0.008,
												true,
												25,
												300000,
												ControllerApplicationTypes.Simple,
												0);

			// Only channel 0 is given default values.
			DesignInputChannel channel0 = new DesignInputChannel(1.2, 3.0, 3.6, 10, 0.1, 12, 0.024, 0.3, 10, 4, 10, 45, 0);
			_DesignSpecDefaults.SetChannel(0, channel0);
		}

		protected override void DesignInputAdjustments(int ChannelNum, DesignInputNullable UsersInputSpec)
		{
			base.DesignInputAdjustments(ChannelNum, UsersInputSpec);
		}

		protected override OperationResult CalculateResistorSpecForCurrentLimitResistor(int ChannelNum)
		{
			Socket FinalCalculatedSockets = Channels.getSocket(ChannelNum, ElementRoles.MosFETHighSide);
			// The larger of the high-side resistances calculated at VinMin and VinMax is used,
			// which gives the larger resistor.
			Double ResistanceValueMax = DesignCalculations.GetLarger(FinalCalculatedSockets.ActualCalulatedWithVinMax.Resistance, FinalCalculatedSockets.ActualCalulatedWithVinMin.Resistance);
			Double UserSpecIoutMax = _DesignSpecToUse.GetChannel(ChannelNum).IoutMax;

			// R = 3 × IoutMax × Rds / 15 µA; e.g. 10 A and 0.01 Ω give 0.3 / 15e-6 = 20000 Ω,
			// which is then rounded to the closest standard value.
			Double currentLimitResistance = (3 * UserSpecIoutMax * ResistanceValueMax) / 15.0E-6;

			Double limitCurrent;
			// This current is used only for the wattage target: 11 µA when VinMax is above 3 V,
			// otherwise 9.5 µA. E.g. 20 kΩ at 11 µA gives 1.21e-10 × 2e4 ≈ 2.42 µW.
			if (_DesignSpecToUse.GetChannel(ChannelNum).VinMax > 3)
			{ limitCurrent = 11E-6; }
			else
			{ limitCurrent = 9.5E-6; }

			currentLimitResistance = DesignCalculations.FindStandardValueResistor(currentLimitResistance, StandardValueOptions.FindClosest);

			Channels.getSocket(ChannelNum, ElementRoles.ResistorCurrentLimit).Target.ValueMax = currentLimitResistance;
			Channels.getSocket(ChannelNum, ElementRoles.ResistorCurrentLimit).Target.WattageMax = (limitCurrent*limitCurrent) * currentLimitResistance;

			return new OperationResult(true, "Current Limit Resistor Spec Calculated.");
		}
	}
}
