/*
 * Computes a specification for the ceramic capacitor that sits in parallel with one channel's
 * output bulk capacitor, and writes it onto that channel's high-frequency output capacitor socket.
 * The constructor stores the channel set, the channel index, the design input and two selection
 * limits. selectHighFrequencyOutputCap reads switching frequency, voltages and ripple from the
 * design input, plus the inductor and bulk capacitor already placed in the channel's sockets, so
 * those must be selected before it runs. It divides ripple voltage by ripple current to get the
 * allowed ESR, compares that with the bulk capacitor's impedance at the switching frequency, and
 * then either marks the socket empty or sizes a parallel capacitor. Every check feeds one
 * OperationResult: once Success is false the later steps are skipped and their reasons pile up in
 * its user message.
 */
using System;
using SwitcherPro.BusinessLayer.Design;
using SwitcherPro.BusinessLayer.Enumerations;
using SwitcherPro.CustomExceptions;
using SwitcherPro.BusinessLayer.AnalogCalculations.CapacitorCalculations;

namespace SwitcherPro.BusinessLayer.PartSpecification.CapacitorSpec
{

	internal class PartSpecificationHighFrequencyOutputCapacitor
	{
		private ElementChannels _channels;
		private int _channelNumber = 0;
		private DesignInput _inputSpec;
		/// <summary>
		/// Lower ESR bound copied into the spec's ResistanceMin when a capacitor is needed.
		/// </summary>
		private double _minCapEsr;
		/// <summary>
		/// Factor applied to the required capacitance to get the spec's ValueMax, so it should be
		/// at least 1 for ValueMax not to fall below ValueMin.
		/// </summary>
		private double _maxCapValueMultiplier;

		/// <summary>
		/// Assumed ESR of the added ceramic part, in ohms. It is used in the parallel-impedance
		/// search and becomes the spec's ResistanceMax.
		/// </summary>
		private const double HF_CAP_ESR = 0.005;
		private const double CAP_VOLTAGE_SAFETY_MARGIN = 2.0;
		private const double CAP_AC_CURRENT_SAFETY_MARGIN = 1.5;

		public PartSpecificationHighFrequencyOutputCapacitor(ElementChannels channels, int channelNumber, DesignInput inputSpec,
			double minCapEsr, double maxCapValueMultiplier)
		{
			_channels = channels;
			_channelNumber = channelNumber;
			_inputSpec = inputSpec;
			_minCapEsr = minCapEsr;
			_maxCapValueMultiplier = maxCapValueMultiplier;
		}

		/// <summary>
		/// Starts true and is only ever cleared in selectHighFrequencyOutputCap, never set back. A
		/// reused instance therefore keeps reporting false once one call found the bulk capacitor
		/// sufficient.
		/// </summary>
		private bool needHighFrequencyCap = true;
		public bool NeedHighFrequencyCap
		{
			get
			{
				return needHighFrequencyCap;
			}
		}
		// Select the high-frequency parallel output capacitor
		public OperationResult selectHighFrequencyOutputCap()
		{
			var result = new OperationResult(true, "");

			var inputSpecChannel = _inputSpec.GetChannel(_channelNumber);
			double vout = inputSpecChannel.Vout;
			double VinMax = inputSpecChannel.VinMax;
			// some boundary check
			double vRipple = inputSpecChannel.VoRipple;
			double loadMax = inputSpecChannel.IoutMax;
			double fs = _inputSpec.FrequencySwitching;

			// These guards run before the ripple formula, which divides by both fs and VinMax.
			if (fs <= 0)
			{
				result.Success = false;
				result.AddToUserMessage("Unable to calculate the high-frequency output capacitor because the switching frequency is <= zero.");
			}
			if (result.Success && VinMax <= 0)
			{
				result.Success = false;
				result.AddToUserMessage("Unable to calculate the high-frequency output capacitor because the maximum input voltage <= zero.");
			}

			double inductance = 0;
			Socket socket = null;
			if (result.Success)
			{
				// The inductor and bulk cap are read from _channelNumber, and the result is written
				// to _channelNumber.
				socket = _channels.getSocket(_channelNumber, ElementRoles.Inductor);
				// A missing socket or empty component leaves inductance at 0, which the next check
				// reports as a failure.
				if (socket != null && socket.Component != null)
				{
					Inductor aInductor = (Inductor)socket.Component;
					inductance = aInductor.Value;
				}
				if (inductance <= 0)
				{
					result.Success = false;
					result.AddToUserMessage("Unable to calculate the high-frequency output capacitor because the inductance is <= zero.");
				}
			}

			double iRipple = 0;
			if (result.Success)
			{
				// Buck peak-to-peak ripple current, (Vin−Vout)·Vout/(L·Vin·fs). For example,
				// VinMax 12 V, Vout 1.05 V, 2.2 µH and 700 kHz give 10.95·1.05/18.48 ≈ 0.622 A.
				iRipple = (VinMax - vout) * vout / (inductance * VinMax * fs);
				if (iRipple == 0)
				{
					result.Success = false;
					result.AddToUserMessage("Unable to calculate the high-frequency output capacitor because the output ripple current is zero.");
				}
			}

			double maxOutCapEsr = 0;
			if (result.Success)
			{
				// This is the largest total output impedance that keeps ripple within VoRipple.
				// For example, 0.021 V / 0.622 A ≈ 0.034 Ω.
				maxOutCapEsr = vRipple / iRipple;
			}

			double capImpedanceAtFs = 0;
			Capacitor aCapacitor = null;
			if (result.Success)
			{
				socket = _channels.getSocket(_channelNumber, ElementRoles.CapacitorOutBulk);
				if (socket != null)
				{
					if (socket.Component != null)
					{
						aCapacitor = (Capacitor)socket.Component;
						// Impedance is only evaluated for a positive capacitance. Its magnitude at
						// fs is what gets compared with the allowed ESR.
						if (aCapacitor.Value > 0)
							capImpedanceAtFs = aCapacitor.Impedance(fs).mag;
						else
						{
							result.Success = false;
							result.AddToUserMessage("Unable to calculate the high-frequency output capacitor because the bulk capacitor capacitance is <=zero or the quantity is zero.");
						}
					}
					else
					{
						result.Success = false;
						result.AddToUserMessage("Unable to calculate the high-frequency output capacitor because the bulk capacitor is missing.");
					}
				}
				else
				{
					result.Success = false;
					result.AddToUserMessage("Unable to calculate the high-frequency output capacitor because the bulk capacitor socket is empty.");
				}
			}


			double targetCapImpedanceAtStf = 0;
			// If the bulk capacitor alone is already at or below the allowed impedance at fs, no
			// parallel part is sized. The socket is still written with an empty-capacitor target
			// further down.
			if (result.Success && maxOutCapEsr >= capImpedanceAtFs)
			{
				needHighFrequencyCap = false;
			}

			// Starts at HF_CAP_ESR and is reduced by 1 mΩ only when the equality test below holds.
			// Whatever value it ends with becomes the spec's ResistanceMax.
			double capAdditionalEsr = HF_CAP_ESR;

			double requiredParallelCapacitance = 0;
			double requiredParallelCapacitorImpedance = 0;
			double requiredParallelCapESR = 0;

			if (result.Success && needHighFrequencyCap)
			{
				if (targetCapImpedanceAtStf == capAdditionalEsr)
					capAdditionalEsr = capAdditionalEsr - 0.001;

				if (capAdditionalEsr <= 0)
				{
					result.Success = false;
					result.AddToUserMessage("Unable to calculate the high-frequency output capacitor because the high-frequency capacitor ESR and the required parallel capacitor ESR are equal and the high-frequency cap ESR cannot be smaller than 1 mOhm.");
				}
				else
				{
					try
					{
						// Finds the capacitance which, with ESR capAdditionalEsr and placed in
						// parallel with the bulk capacitor (its MaxESR and Value), brings the
						// combined impedance magnitude at fs down to maxOutCapEsr. A
						// ValidationException from the search is turned into a failed result.
						requiredParallelCapacitance = CapacitorCalculationUtilities.FindCapacitanceForImpedanceMagnitudeOfTwoParallelCapsWithESR(
							aCapacitor.MaxESR, aCapacitor.Value, capAdditionalEsr, maxOutCapEsr, fs);

						// Set up the computed cap
						Capacitor requiredCapacitor = new Capacitor(requiredParallelCapacitance, 0, 0, capAdditionalEsr, capAdditionalEsr, 0, 0, 0, 1);

						// Calculate the impedance of the high-frequency cap
						requiredParallelCapacitorImpedance = requiredCapacitor.Impedance(fs).mag;

						// Calculate the ripple output current in the required high-frequency cap
						double oRMSCurrent = vout * (VinMax - vout) / (System.Math.Sqrt(12) * VinMax * inductance * fs);

						// RMS ripple current is peak-to-peak over √12. Multiplying by
						// Zbulk/(Zhf+Zbulk) gives the share of that current taken by the new
						// capacitor, and this value later becomes the RMS current limit.
						requiredParallelCapESR = oRMSCurrent * (1 - (requiredParallelCapacitorImpedance / (requiredParallelCapacitorImpedance + capImpedanceAtFs)));
					}
					catch (ValidationException e)
					{
						result.Success = false;
						result.AddToUserMessage(e.Message);
					}
				}
			}

			if (result.Success)
			{
				if (_channels.getSocket(_channelNumber, ElementRoles.CapacitorOutHighFreq) != null)
				{
					ElementSpecification capSpec = new ElementSpecification();
					if (!needHighFrequencyCap)
					{
						capSpec.TargetType = ElementTypes.EmptyCapacitor;
						result.AddToUserMessage("A high-frequency parallel ceramic capacitor is not needed for this design.");
					}
					else
					{
						// The required capacitance is the minimum, and the configured multiplier
						// sets how far above it a selected part may go.
						capSpec.ValueMax = requiredParallelCapacitance * _maxCapValueMultiplier;
						capSpec.ValueMin = requiredParallelCapacitance;
						capSpec.ResistanceMax = capAdditionalEsr;
						capSpec.ResistanceMin = _minCapEsr;
						capSpec.QtyMax = 1;
						capSpec.TargetType = ElementTypes.CapCeramic;
						// Voltage rating is twice Vout, rounded up to a standard working voltage.
						// For example, 1.05 V becomes 2.1 V and then the next standard rating at
						// or above that.
						capSpec.VoltageMax = DesignCalculations.FindStandardValueWorkingVoltage(vout * CAP_VOLTAGE_SAFETY_MARGIN,
							StandardValueOptions.FindLargerOrEqual);
						// The parallel capacitor's ripple current share with a 1.5× margin.
						capSpec.CurrentRmsMax = requiredParallelCapESR * CAP_AC_CURRENT_SAFETY_MARGIN;
						capSpec.Tolerance = ToleranceSpecifications.TwentyPercent;
						string msg = OutputCapSelectionUtilities.GetCapacitorSelectionUserMessage(requiredParallelCapacitance, capSpec.VoltageMax,
																				   capSpec.CurrentRmsMax, capSpec.QtyMax,
																				   capSpec.ResistanceMax, capSpec.TargetType);
						result.AddToUserMessage(msg);
					}
					// The target is written only when every earlier step succeeded. When no
					// capacitor is needed it is an EmptyCapacitor spec.
					_channels.getSocket(_channelNumber, ElementRoles.CapacitorOutHighFreq).Target = capSpec;
				}
				else
				{
					result.Success = false;
					result.AddToUserMessage("Unable to calculate the high-frequency output capacitor because the high-frequency socket is empty.");
				}
			}
			return result;
		}

	}
}
