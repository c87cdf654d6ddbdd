using System;
using SwitcherPro.BusinessLayer.Design;
using SwitcherPro.BusinessLayer.Enumerations;

namespace SwitcherPro.BusinessLayer.PartSpecification.CapacitorSpec
{
	public class PartSpecificationOutputCapacitorTPS6300x : IPartSpecificationCapacitor
	{
		#region IPartSpecificationCapacitor Members

		/// <summary>
		/// Output Capacitor Specification for TPS63000, TPS63001, TPS63002 designs.
		/// ESR is clamped below 10 mohm.
		/// </summary>
		/// <param name="elementSpec"></param>
		/// <returns></returns>
		public OperationResult CalculateSpecForOutputCapacitor(out ElementSpecification elementSpec, SwitcherPro.BusinessLayer.Design.Controller _Controller, int targetNumOutCaps, DesignInput inputs, DesignCalculations designCalc, ElementChannels elChannels, int ChannelNum, ElementRoles theRole)
		{
			// The specs are written straight into the socket Target object, so elementSpec aliases
			// it.
			Socket s = elChannels.getSocket(ChannelNum, ElementRoles.CapacitorOutBulk);
			ElementTypes oc = ElementTypes.CapCeramic;  //should support ceramics for SWIFT converters.
			DesignInput spec = inputs;
			DesignInputChannel specCh = spec.GetChannel(ChannelNum);
			double outputCurrent = elChannels.getSocket(ChannelNum, ElementRoles.Inductor).ActualCalulatedWithVinMax.PeakToPeakCurrent;
			double CapacitanceUnitValue = ((Inductor)elChannels.getSocketComponent(ChannelNum, ElementRoles.Inductor)).Value;
			const double ESR_CAP = 0.01;

			double CapacitanceMax;
			// Minimum capacitance is 5 times the inductor value, split per cap, then raised 50%.
			// For example, 10 uH with 2 caps gives 25, then 37.5, before rounding up to a standard
			// value.
			double CapacitanceMin = CapacitanceUnitValue * 5;  //force 5 x the required inductance.
			CapacitanceMin = CapacitanceMin / targetNumOutCaps;
			CapacitanceMin *= 1.5; //some flexibility in upper range. //using Range by DC Bias as a guide because you can go +50% and be fine.
			CapacitanceMin = DesignCalculations.FindStandardValueCapacitor(CapacitanceMin, StandardValueOptions.FindLarger);
			// The maximum is always twice the rounded minimum.
			CapacitanceMax = CapacitanceMin * 2.0;

			//set socket parameteres.
			s.Target.TargetType = oc;
			s.Target.ValueMin = CapacitanceMin;
			s.Target.ValueMax = CapacitanceMax;
			s.Target.QtyMax = targetNumOutCaps;
			// ESR is fixed at 10 mOhm regardless of the ripple current.
			s.Target.ResistanceMax = ESR_CAP;  //for now we are shooting at ceramics which have very low ESR.

			double Ripple = DesignCalculations.GetLarger(
				s.ActualCalulatedWithVinMax.RMSCurrent,
				s.ActualCalulatedWithVinMin.RMSCurrent);

			// The larger RMS current of the VinMax and VinMin cases is shared evenly across the
			// caps.
			s.Target.CurrentRmsMax = Ripple / targetNumOutCaps;

			elementSpec = s.Target;  //Should be a direct pointer to the Socket Spec.
			string userMessage = OutputCapSelectionUtilities.GetCapacitorSelectionUserMessage(CapacitanceMin, elChannels.getSocket(ChannelNum, ElementRoles.CapacitorOutBulk).Target.VoltageMax, elChannels.getSocket(ChannelNum, ElementRoles.CapacitorOutBulk).Target.CurrentRmsMax, targetNumOutCaps, ESR_CAP, oc);
			return new OperationResult(true, userMessage);
		}

		#endregion
	}
}
