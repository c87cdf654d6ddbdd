/*
 * Builds the bulk output capacitor specification for one channel. A per-cap ESR limit comes from
 * output ripple divided by the inductor's peak-to-peak ripple current. A per-cap minimum
 * capacitance comes from ripple and switching frequency. Both limits are then tightened by the
 * transient step and crossover target, and clamped to the controller's capacitance limits. The
 * capacitor type is chosen from ESR, capacitance, cap count and design priority, and the user's
 * preferred type is reapplied after each choice. The results are written into the socket's Target,
 * which is returned with a message.
 */
using System;
using SwitcherPro.BusinessLayer.Design;
using SwitcherPro.BusinessLayer.Enumerations;


namespace SwitcherPro.BusinessLayer.PartSpecification.CapacitorSpec
{
	public class PartSpecificationOutputCapacitorCurrentModeSWIFT : IPartSpecificationCapacitor
	{
		#region IPartSpecificationCapacitor Members
		/// <summary>
		/// Output Capacitor Specification for SWIFT designs.
		/// NOTE: There is no capacitance specification.
		///       Cout needs to be large enough to handle the current ripple (via ESR)
		///       ESR spec is between 3m and 4mohms for typical pwm switcher. 2m for 
		///       microregulators like the SWIFT.
		/// </summary>
		/// <param name="elementSpec"></param>
		/// <returns></returns>
		public OperationResult CalculateSpecForOutputCapacitor(out ElementSpecification elementSpec, Design.Controller _Controller, int targetNumOutCaps, DesignInput inputs,
			DesignCalculations designCalc, ElementChannels elChannels, int ChannelNum, ElementRoles theRole)
		{
			// The out parameter is assigned first so the early return for an invalid count still
			// compiles and leaves it null.
			elementSpec = null;
			Socket s = elChannels.getSocket(ChannelNum, ElementRoles.CapacitorOutBulk);
			ElementTypes oc = s.Target.TargetType;
			DesignInput spec = inputs;
			DesignInputChannel specCh = spec.GetChannel(ChannelNum);
			ElementCalculation r = elChannels.getSocket(ChannelNum, ElementRoles.Inductor).ActualCalulatedWithVinMax;
			double current = r.PeakToPeakCurrent;
			double CapacitanceUnitValue = ((Inductor)elChannels.getSocketComponent(ChannelNum, ElementRoles.Inductor)).Value;
			// Zero or negative counts are rejected here because the count is used as a divisor
			// below.
			if (targetNumOutCaps <= 0) { return new OperationResult(false, string.Format("Invalid Value {0} for TargetNumberOfOutputCaps", targetNumOutCaps)); }
			double ESRMax = specCh.VoRipple / current;
			// Caps in parallel divide their ESR, so each cap may have the count times the total
			// limit: 0.03 ohm across 2 caps allows 0.06 ohm each.
			double ESRMaxTarget = ESRMax * targetNumOutCaps;
			oc = OutputCapSelectionUtilities.SetUserSpecifiedTargetOutputCapType(oc, inputs);
			//calculate bulk ESR value here for the TransientResponseSpec
			//using the spec'd value.
			double CapacitanceMax = (current) / (8 * inputs.FrequencySwitching * specCh.VoRipple);
			// Example: 1 A ripple at 1 MHz with 0.01 V ripple needs 1/(8*1e6*0.01) = 12.5 uF in
			// total, or 6.25 uF per cap for 2 caps, which is then rounded up to a standard value.
			double CapacitanceMax_Reducted = CapacitanceMax / targetNumOutCaps;
			CapacitanceMax_Reducted = DesignCalculations.FindStandardValueCapacitor(CapacitanceMax_Reducted, StandardValueOptions.FindLarger);
			if (oc != ElementTypes.CapPolymerAluminum)
			{
				// Aluminum is chosen only when per-cap ESR is at least 50 mohm, per-cap
				// capacitance exceeds 100 uF and there are at most 2 caps. Otherwise, up to 4 caps
				// gives ceramic, and more caps leave the type unchanged.
				if ((ESRMaxTarget >= .05) & (CapacitanceMax_Reducted > .0001) & (targetNumOutCaps <= 2))
				{
					oc = ElementTypes.CapAluminum;
				}
				else if (targetNumOutCaps <= 4)
				{
					oc = ElementTypes.CapCeramic;
				}
			}
			oc = OutputCapSelectionUtilities.SetUserSpecifiedTargetOutputCapType(oc, inputs);
			double MAXStep = inputs.GetChannel(0).TransientStepVoltageMax;
			double calculatedTransientStep = inputs.GetChannel(0).WorstCaseTransientStep;
			bool doChecks = true;
			if (doChecks)
			{
				// Both transient inputs are percentages: 3% of 3.3 V is 0.099 V, and 50% of 2 A is
				// 1 A, giving an ESR limit of 0.099 ohm.
				double MAXStep2 = (specCh.TransientStepVoltageMax / 100.0) * specCh.Vout;
				double calculatedTransientStep2 = (specCh.WorstCaseTransientStep / 100.0) * specCh.IoutMax;

				double ESR_Based_On_Trans_Spec = MAXStep2 / calculatedTransientStep2;

				DesignChannelCalculation calculations = elChannels.getCalculation(ChannelNum);
				// This places the ESR zero at the crossover frequency: 50 kHz with 0.1 ohm gives
				// about 31.8 uF.
				double CapValue1stCad = 1 / (2F * Math.PI * calculations.FreqCrossOverTarget * ESR_Based_On_Trans_Spec);
				double CapValue1stCadReducted = CapValue1stCad / targetNumOutCaps;
				CapValue1stCadReducted = DesignCalculations.FindStandardValueCapacitor(CapValue1stCadReducted, StandardValueOptions.FindLarger);

				//if all conditions are met then the cap trans needs to be larger.
				if (CapValue1stCadReducted > CapacitanceMax_Reducted)
				{
					CapacitanceMax_Reducted = CapValue1stCadReducted;
					CapacitanceMax = CapacitanceMax_Reducted * targetNumOutCaps;
				}
				// The ESR limit and the type rules that follow apply only when the transient limit
				// is stricter than the ripple limit.
				if (ESR_Based_On_Trans_Spec < ESRMax)
				{
					//calculated by VO ripple spec used.
					//This is overwriting the ESR Max spec
					ESRMax = ESR_Based_On_Trans_Spec;
					ESRMaxTarget = ESR_Based_On_Trans_Spec * targetNumOutCaps;

					if (oc != ElementTypes.CapPolymerAluminum)
					{
						if ((CapacitanceMax_Reducted > .0001) & (ESRMaxTarget < .05))
						{
							oc = ElementTypes.CapPolymerAluminum;
						}
						else if (ESRMaxTarget <= .05)
						{
							oc = ElementTypes.CapCeramic;
						}
					}
					oc = OutputCapSelectionUtilities.SetUserSpecifiedTargetOutputCapType(oc, inputs);
				}
			}

			// A controller maximum of zero or less means no limit, so three times the per-cap
			// minimum is used instead.
			double InvestigateCapacitanceMax = _Controller.CapacitanceOutputMax / targetNumOutCaps;
			if (InvestigateCapacitanceMax <= 0)
			{
				InvestigateCapacitanceMax = CapacitanceMax_Reducted * 3;  //some flexibility in upper range
			}

			if (_Controller.CapacitanceOutputMax > 0 && _Controller.CapacitanceOutputMax < CapacitanceMax_Reducted * targetNumOutCaps)
			{
				CapacitanceMax_Reducted = _Controller.CapacitanceOutputMax / targetNumOutCaps;
			}
			// The controller minimum is checked after the maximum, so it wins when the two
			// conflict.
			if (_Controller.CapacitanceOutputMin > CapacitanceMax_Reducted * targetNumOutCaps)
			{
				CapacitanceMax_Reducted = _Controller.CapacitanceOutputMin / targetNumOutCaps;
			}
			if (oc == ElementTypes.CapCeramic)
			{
				// Large per-cap values move away from ceramic: above 200 uF always, and above 100
				// uF when size (part count) has priority.
				if (CapacitanceMax_Reducted > 200e-6)
				{
					oc = ElementTypes.CapPolymerAluminum;
				}
				else if (CapacitanceMax_Reducted > 100e-6 & spec.DesignPriority == DesignPriorities.Size)
				{
					oc = ElementTypes.CapPolymerAluminum;
				}
			}
			else if (oc == ElementTypes.CapAluminum)
			{
				if (CapacitanceMax_Reducted > 100e-6 & !(spec.DesignPriority == DesignPriorities.Cost))
				{
					oc = ElementTypes.CapPolymerAluminum;
				}
			}
			oc = OutputCapSelectionUtilities.SetUserSpecifiedTargetOutputCapType(oc, inputs);


			//set socket parameteres.
			s.Target.TargetType = oc;
			s.Target.ValueMin = CapacitanceMax_Reducted;
			s.Target.ValueMax = InvestigateCapacitanceMax;
			s.Target.QtyMax = targetNumOutCaps;
			s.Target.ResistanceMax = ESRMaxTarget;

			// The worse RMS current of the VinMax and VinMin cases is split evenly across the
			// caps.
			double Ripple = DesignCalculations.GetLarger(
				s.ActualCalulatedWithVinMax.RMSCurrent,
				s.ActualCalulatedWithVinMin.RMSCurrent);

			s.Target.CurrentRmsMax = Ripple / targetNumOutCaps;

			elementSpec = s.Target;

			string userMessage = OutputCapSelectionUtilities.GetCapacitorSelectionUserMessage(CapacitanceMax_Reducted, elChannels.getSocket(ChannelNum, ElementRoles.CapacitorOutBulk).Target.VoltageMax, elChannels.getSocket(ChannelNum, ElementRoles.CapacitorOutBulk).Target.CurrentRmsMax, targetNumOutCaps, ESRMaxTarget, oc);

			return new OperationResult(true, userMessage);
		}

		#endregion
	}
}
