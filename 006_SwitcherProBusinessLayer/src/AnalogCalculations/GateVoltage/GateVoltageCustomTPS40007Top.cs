/*
 * Returns a fixed gate drive voltage chosen from the input voltage: 4.5 below 8, 8 from 8 upward,
 * and -1 for zero or negative input.
 */
using System;

namespace SwitcherPro.BusinessLayer.AnalogCalculations.GateVoltage
{
	public class GateVoltageCustomTPS40007Top : IGateVoltageCalculation
	{
		public Double CaclulateGateVoltage(Double InputVoltage)
		{
			if (GateVoltageHelper.IsInputVoltageLessThanOrEqualZero(InputVoltage))
			{ return -1; }
			if (InputVoltage < 8)
			{ return 4.5; }
			else
			{ return 8; }
		}
	}
}
