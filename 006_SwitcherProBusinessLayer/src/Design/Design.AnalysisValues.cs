/*
 * Computes the analysis figures for a switching-regulator design: undervoltage thresholds, output
 * and input voltage limits, ripple, frequency and soft-start ranges, board area, part height and
 * efficiency at a chosen load. The methods read shared state: `_Controller` for the part's limits,
 * `_DesignSpecToUse` for the per-channel spec, `Channels` for the fitted parts and their
 * precomputed worst-case socket results, and `_DesignCalcs` for derived values such as minimum
 * switching frequency. Many methods return -1 to mark a result that cannot be computed.
 * `AnalysisCalculateEfficiencyAtLoad` briefly overwrites the shared spec, reruns the basic
 * calculations and restores the spec in a finally block, so calls into it must not overlap with
 * other work on the same design. `DesignInputChecks` validates the spec against the controller,
 * and `DesignInputAdjustments` fills defaults from raw user input.
 */
namespace SwitcherPro.BusinessLayer.Design
{
	using SwitcherPro.BusinessLayer.AnalogCalculations.DutyCycle;
	using SwitcherPro.BusinessLayer.AnalogCalculations.OutputVoltageRipple;
	using SwitcherPro.BusinessLayer.Enumerations;
	using System;
	using System.ComponentModel;

	public partial class Design
	{
		#region Analysis Methods

		/// <summary>
		/// The undervoltage start and stop figures come straight from the controller's internal
		/// thresholds; nothing from the channels or fitted parts affects them.
		/// </summary>
		protected virtual double AnalysisCalculateUVLOVinStartMax()
		{
			return _Controller.UVLOInternalMaxStart;
		}

		protected virtual double AnalysisCalculateUVLOVinStartNom()
		{
			return _Controller.UVLOInternalNomStart;
		}

		protected virtual double AnalysisCalculateUVLOVinStartMin()
		{
			return _Controller.UVLOInternalMinStart;
		}

		protected virtual double AnalysisCalculateUVLOVinStopMax()
		{
			return _Controller.UVLOInternalMaxStop;
		}

		protected virtual double AnalysisCalculateUVLOVinStopNom()
		{
			return _Controller.UVLOInternalNomStop;
		}

		protected virtual double AnalysisCalculateUVLOVinStopMin()
		{
			return _Controller.UVLOInternalMinStop;
		}



		/// <summary>
		/// Calculates the maximum output voltage from the feedback divider and the reference tolerance.
		/// </summary>
		/// <param name="ChannelNum"></param>
		/// <returns></returns>
		protected virtual double AnalysisCalculateVoutMax(int ChannelNum)
		{
			// A missing or empty-placeholder resistor leaves its value at 0. The branches below
			// use that 0 to choose between a divider, a direct reference and the spec's own Vout.
			double RTopDivider = 0d;
			double RBotDivider = 0d;
			double vrefMax = 0d;
			double voutMaxVal = 0d;
			if (Channels.getSocketComponent(ChannelNum, ElementRoles.ResistorCompTopDivider) != null && Channels.getSocketComponent(ChannelNum, ElementRoles.ResistorCompTopDivider).ElementType != ElementTypes.EmptyResistor)
			{
				RTopDivider = ((Resistor)Channels.getSocketComponent(ChannelNum, ElementRoles.ResistorCompTopDivider)).Value;
			}

			if (Channels.getSocketComponent(ChannelNum, ElementRoles.ResistorCompBotDivider) != null && Channels.getSocketComponent(ChannelNum, ElementRoles.ResistorCompBotDivider).ElementType != ElementTypes.EmptyResistor)
			{
				RBotDivider = ((Resistor)Channels.getSocketComponent(ChannelNum, ElementRoles.ResistorCompBotDivider)).Value;
			}

			// Raises Vref by its fractional tolerance. For example, 0.8 V with a tolerance of 0.01
			// gives 0.808 V.
			vrefMax = (_Controller.Vref + (_Controller.Vref * _Controller.VrefTolerance));
			if (RTopDivider != 0 && RBotDivider != 0)
			{
				// This is the worst-case high corner: the top resistor is taken 1% high and the
				// bottom 1% low. With 10k/10k and 0.808 V this is 0.808 × (10100 + 9900) / 9900 ≈
				// 1.632 V.
				voutMaxVal = vrefMax * ((RTopDivider + (RTopDivider * 0.01)) + (RBotDivider - (RBotDivider * 0.01))) / (RBotDivider - (RBotDivider * 0.01));
			}
			else if (RTopDivider != 0 && RBotDivider == 0)
			{
				// With only a top resistor, the output is taken to sit at the reference itself.
				voutMaxVal = vrefMax;
			}
			else if (RTopDivider == 0 && RBotDivider == 0)
			{
				// With no divider fitted, the spec's Vout is used, widened by the absolute
				// reference error. For example, 1.2 + 0.8 × 0.01 = 1.208 V.
				voutMaxVal = _DesignSpecToUse.GetChannel(ChannelNum).Vout + (_Controller.Vref * _Controller.VrefTolerance);
			}
			else
			{
				// A bottom resistor without a top one gives -1, which marks the result as not
				// computable.
				voutMaxVal = -1d;
			}

			return voutMaxVal;
		}

		protected virtual double AnalysisCalculateVoutMin(int ChannelNum)
		{
			double RTopDivider = 0d;
			double RBotDivider = 0d;
			double vrefMin = 0d;
			double voutMinVal = 0d;

			if (Channels.getSocketComponent(ChannelNum, ElementRoles.ResistorCompTopDivider) != null && Channels.getSocketComponent(ChannelNum, ElementRoles.ResistorCompTopDivider).ElementType != ElementTypes.EmptyResistor)
			{
				RTopDivider = ((Resistor)Channels.getSocketComponent(ChannelNum, ElementRoles.ResistorCompTopDivider)).Value;
			}

			if (Channels.getSocketComponent(ChannelNum, ElementRoles.ResistorCompBotDivider) != null && Channels.getSocketComponent(ChannelNum, ElementRoles.ResistorCompBotDivider).ElementType != ElementTypes.EmptyResistor)
			{
				RBotDivider = ((Resistor)Channels.getSocketComponent(ChannelNum, ElementRoles.ResistorCompBotDivider)).Value;
			}

			// Lowers Vref by its tolerance. For example, 0.8 V at 0.01 gives 0.792 V.
			vrefMin = _Controller.Vref - (_Controller.Vref * _Controller.VrefTolerance);

			if (RTopDivider != 0 && RBotDivider != 0)
			{
				// This is the low corner, the mirror of the maximum: the top resistor is taken 1%
				// low and the bottom 1% high. With 10k/10k this is 0.792 × (9900 + 10100) / 10100
				// ≈ 1.568 V.
				voutMinVal = vrefMin * ((RTopDivider - (RTopDivider * 0.01)) + (RBotDivider + (RBotDivider * 0.01))) / (RBotDivider + (RBotDivider * 0.01));
			}
			else if (RTopDivider != 0 && RBotDivider == 0)
			{
				voutMinVal = vrefMin;
			}
			else if (RTopDivider == 0 && RBotDivider == 0)
			{
				voutMinVal = _DesignSpecToUse.GetChannel(ChannelNum).Vout - (_Controller.Vref * _Controller.VrefTolerance);
			}
			else
			{
				voutMinVal = -1d;
			}

			return voutMinVal;
		}



		protected virtual double AnalysisCalculateVinMin(int ChannelNum)
		{
			double returnVal;

			var channel = _DesignSpecToUse.GetChannel(ChannelNum);

			var MosActual = Channels.getSocket(ChannelNum, ElementRoles.MosFETHighSide);

			Socket socket = Channels.getSocket(ChannelNum, ElementRoles.Inductor);

			Inductor relatedInductor = (Inductor)Channels.getSocketComponent(ChannelNum, ElementRoles.Inductor);

			// The lowest usable input is the output divided by the largest duty cycle, plus the
			// drop across the high-side FET resistance and the inductor DCR at peak current. For
			// example, 1.2/0.8 + (0.01 + 0.005) × (10 + 2/2) = 1.665 V. The high-side, inductor
			// socket and inductor part are dereferenced without checks, so they must be present.
			returnVal = ((channel.Vout) / _Controller.DutyCycleMax) + ((MosActual.ActualCalulatedWithVinMin.Resistance + relatedInductor.DCR) * (channel.IoutMax + (socket.ActualCalulatedWithVinMin.PeakToPeakCurrent / 2)));

			// The result never goes below the controller's own minimum input. For example, 1.665 V
			// with a controller minimum of 4.5 V returns 4.5 V.
			if (returnVal < _Controller.VinMin)
			{
				returnVal = _Controller.VinMin;
			}

			return returnVal;
		}



		protected virtual double AnalysisCalculateVinMax(int ChannelNum)
		{
			var channel = _DesignSpecToUse.GetChannel(ChannelNum);
			return channel.VinMax;
		}



		protected virtual double AnalysisCalculatePCBArea()
		{
			// Sums, over every channel and every role, each fitted part's area times its quantity
			// times 1.875. A role counts only when `GetPartPositionByRole` returns a position
			// other than -1. The base version returns -1 for every role, so the total stays 0
			// unless a subclass overrides it.
			double totalArea = 0;

			Element element;
			double multiplier = 1.875;

			int pos, numCh;

			numCh = Channels.Count;

			Array EnumerationArray = Enum.GetValues(typeof(ElementRoles));
			for (int i = 0; i < numCh; i++)
			{
				foreach (ElementRoles role in EnumerationArray)
				{
					pos = GetPartPositionByRole(i, role);
					if (pos != -1)
					{
						element = Channels.getSocketComponent(i, role);
						if (element != null) totalArea += (double)(element.Area) * (double)element.Quantity * multiplier;
					}
				}
			}

			return totalArea;
		}

		/// <summary>
		/// Calculates the minimum switching frequency from the nominal value, using the
		/// controller's frequency tolerance as a fraction (for example, 10 percent is 0.1 and not 10).
		/// </summary>
		/// <returns></returns>
		protected double AnalysisCalculateFreqSwitchingMin()
		{
			// The tolerance must lie in [0, 1) and the nominal frequency must not be negative;
			// otherwise the result is -1. For example, 500 kHz with 0.1 gives 450 kHz.
			double percent = _Controller.FreqTolerance;
			double currentMin = -1;
			double currentNom = _DesignSpecToUse.FrequencySwitching;

			if (percent >= 1) return -1;
			if (percent < 0) return -1;
			if (currentNom < 0) return -1;

			currentMin = currentNom * (1 - percent);
			return currentMin;
		}

		/// <summary>
		/// Calculates the maximum switching frequency from the nominal value, using the
		/// controller's frequency tolerance as a fraction (for example, 10 percent is 0.1 and not 10).
		/// </summary>
		/// <returns></returns>
		protected double AnalysisCalculateFreqSwitchingMax()
		{
			// This uses the same range checks as the minimum. For example, 500 kHz with 0.1 gives
			// 550 kHz.
			double percent = _Controller.FreqTolerance;
			double currentMax = -1;
			double currentNom = _DesignSpecToUse.FrequencySwitching;

			if (percent >= 1) return -1;//Invalid Range
			if (percent < 0) return -1;
			if (currentNom < 0) return -1;

			currentMax = currentNom * (1 + percent);
			return currentMax;
		}

		protected virtual double AnalysisCalculateFreqSwitchingNom()
		{
			return _DesignSpecToUse.FrequencySwitching;
		}


		/// <summary>
		/// Calculates the maximum component height of the design.
		/// </summary>
		/// <returns></returns>
		protected virtual double AnalysisCalculateMaxHeight()
		{
			// Keeps the largest single part height across all channels and roles. Quantity is
			// ignored, and the same position filter as the area calculation applies, so the result
			// is 0 when no role has a position.
			double height = 0;
			Element element;
			int pos, numCh;
			numCh = this.Channels.Count;
			Array EnumerationArray = Enum.GetValues(typeof(ElementRoles));
			for (int i = 0; i < numCh; i++)
			{
				foreach (ElementRoles role in EnumerationArray)
				{
					pos = GetPartPositionByRole(i, role);
					if (pos != -1)
					{
						element = Channels.getSocketComponent(i, role);
						if (element != null && ((double)element.Height > height))
						{
							//1) Get Max height
							height = (double)element.Height;
						}
					}
				}
			}

			return height;
		}


		protected virtual double AnalysisCalculateVoRippleMin(int ChannelNum)
		{
			// Both ripple figures are delegated to the output-ripple calculation, which is given
			// the spec, the derived calculations, the sockets and the channel.
			return OutputRippleVoltageCalculation.CalculateOutputRippleVoltageVinMin(_DesignSpecToUse, _DesignCalcs, Channels, ChannelNum);

		}


		protected virtual double AnalysisCalculateVoRippleMax(int ChannelNum)
		{
			return OutputRippleVoltageCalculation.CalculateOutputRippleVoltageVinMax(_DesignSpecToUse, _DesignCalcs, Channels, ChannelNum);
		}


		protected virtual double AnalysisCalculateVinRippleMin()
		{
			// The minimum input ripple is fixed at 0 and is not computed from the parts.
			return 0.0;
		}

        protected virtual double AnalysisCalculateVinRippleMax()
		{
			// Only channel 0 is used. Input voltage, duty cycle and ripple current come from the
			// high-frequency input capacitor socket's worst-case RMS results, so that socket must
			// exist.
			var socket = Channels.getSocket(0, ElementRoles.CapacitorInHighFreq);
			var vin = socket.WorstCaseRMS.Vin;
			var dtyRMS = socket.WorstCaseRMS.DutyCycle;
			var peakToPeakCurrent = socket.WorstCaseRMS.PeakToPeakCurrent;

			var fsMin = _DesignCalcs.FrequencySwitchingMin;
			double C = 0;
			double wCesr = 0;
			double ESR = 0;
			double normalCesr = 0;

			Socket bulkSocket;
			Socket hFreqSocket;

			Capacitor capacitor = null;
			Capacitor capacitor2 = null;

			bulkSocket = Channels.getSocket(0, ElementRoles.CapacitorInBulk);
			hFreqSocket = Channels.getSocket(0, ElementRoles.CapacitorInHighFreq);

			if (bulkSocket != null)
			{
				if (bulkSocket.Component != null)
				{
					capacitor = (Capacitor)bulkSocket.Component;
					if (capacitor != null)
					{
						if (capacitor.ElementType != ElementTypes.EmptyCapacitor)
						{
							// Total capacitance is the derated value of each fitted capacitor
							// times its quantity, summed over the bulk and high-frequency sockets.
							// Each socket's effective ESR is its maximum ESR divided by its
							// quantity, because identical parts sit in parallel.
							C = C + (bulkSocket.ValueDerated * capacitor.Quantity);
							normalCesr = (capacitor.MaxESR / capacitor.Quantity);
						}
					}
				}
			}

			if (hFreqSocket != null)
			{
				if (hFreqSocket.Component != null)
				{
					capacitor2 = (Capacitor)hFreqSocket.Component;
					if (capacitor2 != null)
					{
						if (capacitor2.ElementType != ElementTypes.EmptyCapacitor)
						{
							C = C + (hFreqSocket.ValueDerated * capacitor2.Quantity);
							wCesr = (capacitor2.MaxESR / capacitor2.Quantity);

						}
					}
				}
			}

			// With no capacitance the method returns 0, which also keeps fsMin × C in the ripple
			// formula from dividing by zero.
			if (C <= 0) return 0;

			if (wCesr > 0 && normalCesr > 0)
			{
				// The two banks are in parallel, so their ESRs combine as a product over a sum.
				// For example, 0.01 and 0.01 give 0.005 Ω.
				ESR = (wCesr * normalCesr) / (wCesr + normalCesr);
			}
			else if (wCesr > 0)
			{
				ESR = wCesr;
			}
			else
			{
				ESR = normalCesr;
			}

			var Iout = _DesignSpecToUse.GetChannel(0).IoutMax;
			// The first term is the charge ripple, Iout × D × (1 − D) / (fsMin × C). The second is
			// the ESR drop at peak current. For example, with 10 A, D = 0.5, 450 kHz, 20 µF and
			// 0.005 Ω with 2 A ripple: 2.5 / 9 + 0.005 × 11 ≈ 0.333 V.
			return (Iout * dtyRMS * (1 - dtyRMS) / (fsMin * C)) + (ESR * (Iout + (peakToPeakCurrent / 2)));
		}


		protected virtual double AnalysisCalculateCurrentLimitMin()
		{
			// The current-limit figures are the controller's fixed thresholds. The nominal version
			// takes a channel number but does not use it.
			return _Controller.CurrentLimitThresholdMin;

		}

		protected virtual double AnalysisCalculateCurrentLimitNom(int ChannelNum)
		{
			return _Controller.CurrentLimitThresholdNom;
		}

		protected virtual double AnalysisCalculateCurrentLimitMax()
		{
			return _Controller.CurrentLimitThresholdMax;
		}

		protected virtual double AnalysisCalculateSoftStartMin()
		{
			return _Controller.SoftStartInternalTimeMin;
		}

		protected virtual double AnalysisCalculateSoftStartMax()
		{
			return _Controller.SoftStartInternalTimeMax;

		}

		protected virtual double AnalysisCalculateSoftStartNom()
		{
			// The nominal soft-start time is the midpoint of the controller's range. For example,
			// 1 ms and 3 ms give 2 ms.
			return (_Controller.SoftStartInternalTimeMax + _Controller.SoftStartInternalTimeMin) / 2;
		}

		protected double AnalysisCalculateEfficiencyPeak(int ChannelNum)
		{
			// The peak efficiency is read from the channel's efficiency curve rather than computed
			// here.
			var curve = GetEfficiencyCurve(ChannelNum);
			return curve.PeakEfficiency;
		}

        protected virtual double AnalysisCalculateEfficiencyAtLoad(int ChannelNum, double LoadCondition, double VinCondition, double VoutCondition)
		{
			// Saves the channel's spec values so the finally block can put them back. The
			// overrides below set both VinMax and VinMin to the test input, and both IoutMax and
			// IoutMin to the test load, so every worst case collapses to the single operating
			// point being measured.
			var VinMaxDefault = _DesignSpecToUse.GetChannel(ChannelNum).VinMax;
			var VinMinDefault = _DesignSpecToUse.GetChannel(ChannelNum).VinMin;
			var VoutDefault = _DesignSpecToUse.GetChannel(ChannelNum).Vout;
			var IoutMaxDefault = _DesignSpecToUse.GetChannel(ChannelNum).IoutMax;
			var IoutMinDefault = _DesignSpecToUse.GetChannel(ChannelNum).IoutMin;

			_DesignSpecToUse.GetChannel(ChannelNum).OverrideVinMax(VinCondition);
			_DesignSpecToUse.GetChannel(ChannelNum).OverrideVinMin(VinCondition);
			_DesignSpecToUse.GetChannel(ChannelNum).OverridedVout(VoutCondition);
			_DesignSpecToUse.GetChannel(ChannelNum).OverrideIoutMax(LoadCondition);
			_DesignSpecToUse.GetChannel(ChannelNum).OverrideIoutMin(LoadCondition);

			try
			{

			// In multi-phase mode each phase carries the load divided by the number of phases. For
			// example, 40 A over 4 phases sets 10 A per phase before the recalculation.
			if (_DesignMode == DesignOperationMode.MultiPhase)
			{
				_DesignSpecToUse.GetChannel(ChannelNum).OverrideIoutMax(LoadCondition / _DesignSpecToUse.NumberOfPhases);
				_DesignSpecToUse.GetChannel(ChannelNum).OverrideIoutMin(LoadCondition / _DesignSpecToUse.NumberOfPhases);
			}

			//Dangerous function called, now we need to recalculate
			Update_Basic_Design_Calculations(ChannelNum, false, true);

			double TotalLoss = 0;

			double TempLoss = 0;


			//Controller Loss - It uses the value of Vin only
			TempLoss = this.AnalysisCalculateControllerLoss(VinCondition);
			if (TempLoss >= 0)
			{
				TotalLoss += TempLoss;
			}
			else
			{
				return -1;
			}

			//Upper FET Loss - Using the condition of VinMax
			TempLoss = Channels.getSocket(ChannelNum, ElementRoles.MosFETHighSide).ActualCalulatedWithVinMax.Loss;
			if (TempLoss >= 0)
			{
				if (this._DesignMode == DesignOperationMode.MultiPhase)
				{
					// Losses taken per phase are scaled up by the number of phases. This applies
					// to the high-side FET, the low-side FET, the input capacitors and the
					// inductor. Output capacitors and sense resistors are added only once.
					TempLoss = TempLoss * this._DesignSpecToUse.NumberOfPhases;
				}

				TotalLoss += TempLoss;
			}
			else
			{
				return -1;
			}

			//Lower FET Loss or Diode Loss
			Socket socket = Channels.getSocket(ChannelNum, ElementRoles.MosFETLowSide);
			// The low-side FET is preferred. The rectifier diode is only considered when the
			// low-side socket is missing or empty.
			if (socket != null && !socket.Component.isEmpty())
			{
				TempLoss = socket.ActualCalulatedWithVinMax.Loss;

				if (TempLoss >= 0)
				{
					if (this._DesignMode == DesignOperationMode.MultiPhase)
					{
						TempLoss = TempLoss * this._DesignSpecToUse.NumberOfPhases;
					}

					TotalLoss += TempLoss;
				}
				else
				{
					return -1;
				}
			}
			else if (Channels.getSocket(ChannelNum, ElementRoles.DiodeRectifier) != null)
			{
				socket = Channels.getSocket(ChannelNum, ElementRoles.DiodeRectifier);
				if (socket != null && socket.Component != null && !socket.Component.isEmpty())
				{
					TempLoss = socket.ActualCalulatedWithVinMax.Loss;

					if (TempLoss >= 0)
					{
						var diode = (Diode)socket.Component;
						// Diode loss is scaled by the part's quantity and its channel count
						// instead of by the number of phases.
						TotalLoss += TempLoss * diode.Quantity * diode.NumChannels;
					}
					else
					{
						return -1;
					}
				}
			}

			//Input Capacitors Loss (Bulk)
			socket = Channels.getSocket(ChannelNum, ElementRoles.CapacitorInBulk);
			if (socket != null && !socket.Component.isEmpty())
			{
				TempLoss = socket.ActualCalulatedWithVinMax.Loss;
				if (TempLoss >= 0)
				{
					if (this._DesignMode == DesignOperationMode.MultiPhase)
					{
						TempLoss = TempLoss * this._DesignSpecToUse.NumberOfPhases;
					}

					TotalLoss += TempLoss;
				}
				else
				{
					return -1;
				}
			}

			//Input Capacitors Loss (High Freq)
			socket = Channels.getSocket(ChannelNum, ElementRoles.CapacitorInHighFreq);
			if (socket != null && !socket.Component.isEmpty())
			{
				TempLoss = socket.ActualCalulatedWithVinMax.Loss;
				if (TempLoss >= 0)
				{
					if (this._DesignMode == DesignOperationMode.MultiPhase)
					{
						TempLoss = TempLoss * this._DesignSpecToUse.NumberOfPhases;
					}

					TotalLoss += TempLoss;
				}
				else
				{
					return -1;
				}
			}

			//Output Capacitor Loss Bulk
			socket = Channels.getSocket(ChannelNum, ElementRoles.CapacitorOutBulk);
			if (socket != null && !socket.Component.isEmpty())
			{
				TempLoss = socket.ActualCalulatedWithVinMax.Loss;

				if (TempLoss >= 0)
				{
					//No matter which design Topology we are using. Non Isolated Buck, IsolatedSync, or Multiphase we need to Add this loss
					TotalLoss += TempLoss;
				}
				else
				{
					return -1;
				}
			}

			//Output Capacitor Loss
			socket = Channels.getSocket(ChannelNum, ElementRoles.CapacitorOutHighFreq);
			if (socket != null && !socket.Component.isEmpty())
			{
				TempLoss = socket.ActualCalulatedWithVinMax.Loss;

				if (TempLoss >= 0)
				{
					//No matter which design Topology we are using. Non Isolated Buck, IsolatedSync, or Multiphase we need to Add this loss
					TotalLoss += TempLoss;
				}
				else
				{
					return -1;
				}
			}

			socket = Channels.getSocket(ChannelNum, ElementRoles.CapacitorOutBulkExtra);
			if (socket != null && !socket.Component.isEmpty())
			{
				TempLoss = socket.ActualCalulatedWithVinMax.Loss;

				if (TempLoss >= 0)
				{
					//No matter which design Topology we are using. Non Isolated Buck, IsolatedSync, or Multiphase we need to Add this loss
					TotalLoss += TempLoss;
				}
				else
				{
					return -1;
				}
			}

			//Inductor Loss
			socket = Channels.getSocket(ChannelNum, ElementRoles.Inductor);
			if (socket != null && !socket.Component.isEmpty())
			{
				TempLoss = socket.ActualCalulatedWithVinMax.Loss;

				if (TempLoss >= 0)
				{
					if (this._DesignMode == DesignOperationMode.MultiPhase)
					{
						TempLoss = TempLoss * this._DesignSpecToUse.NumberOfPhases;
					}

					TotalLoss += TempLoss;
				}
				else
				{
					return -1;
				}
			}

			socket = Channels.getSocket(ChannelNum, ElementRoles.ResistorCurrentSense);
			if (socket != null && !socket.Component.isEmpty())
			{
				TempLoss = socket.ActualCalulatedWithVinMax.Loss;

				if (TempLoss >= 0)
				{
					TotalLoss += TempLoss;
				}
				else
				{
					return -1;
				}
			}

			// The internal sense resistor socket is held by the design rather than the channel
			// list. Its loss is added once when it is present and not empty.
			socket = _InternalRsenseResistor;
			if (socket != null && !socket.Component.isEmpty())
			{
				TempLoss = socket.ActualCalulatedWithVinMax.Loss;

				if (TempLoss >= 0)
				{
					//No matter which design Topology we are using. Non Isolated Buck, IsolatedSync, or Multiphase we need to Add this loss
					TotalLoss = TotalLoss + TempLoss;
				}
				else
				{
					return -1;
				}
			}

			//Calculate Output Power
			var OutputPower = VoutCondition * LoadCondition;

			if (_DesignMode == DesignOperationMode.MultiPhase)
			{
				//OutputPower = Vout * (Iout / NumPhases)
				OutputPower = (VoutCondition * LoadCondition) / _DesignSpecToUse.NumberOfPhases;
			}

			var totalPower = OutputPower + TotalLoss;
			// Efficiency is output power over output power plus losses. For example, 1.2 V × 10 A
			// = 12 W with 1.5 W of loss gives 12 / 13.5 ≈ 0.889.
			return (OutputPower / totalPower);
			}
			finally
			{
				//Setting the User's data back
				_DesignSpecToUse.GetChannel(ChannelNum).OverrideVinMax(VinMaxDefault);
				// These restores run on every exit path, including the early -1 returns and
				// exceptions, so the user's spec is never left overridden.
				_DesignSpecToUse.GetChannel(ChannelNum).OverrideVinMin(VinMinDefault);
				_DesignSpecToUse.GetChannel(ChannelNum).OverridedVout(VoutDefault);
				_DesignSpecToUse.GetChannel(ChannelNum).OverrideIoutMax(IoutMaxDefault);
				_DesignSpecToUse.GetChannel(ChannelNum).OverrideIoutMin(IoutMinDefault);
			}
		}

		#endregion

		#region Support Methods

        protected virtual double CalculateGainOfPWM(double VinMax, double VinMin)
		{
			// The gain is the sum of the input extremes over the sum of the ramp extremes, which
			// is the same as the average input over the average ramp. For example, (12 + 5) / (1 +
			// 1) = 8.5.
			return (VinMax + VinMin) / (_Controller.OscillatorVoltageRampMax + _Controller.OscillatorVoltageRampMin);
		}

        protected static double EstimateInductorPeakPeakCurrent(double _Vout, double _VoltagedropLowerFet, double _FreqSwitchingMin, double _InductorValue, double _DutyCycleMin)
		{
			// Both the frequency and the inductance must be positive, otherwise the result is -1.
			if ((_FreqSwitchingMin > 0 & _InductorValue > 0))
			{
				// The ripple is the off-time volt-seconds over L. For example, (1.2 + 0.05) × (1 −
				// 0.1) / 450 kHz / 1 µH = 2.5 A.
				return ((_Vout + _VoltagedropLowerFet) * ((1 - _DutyCycleMin) / _FreqSwitchingMin) / _InductorValue);
			}
			else
			{
				return -1;
			}
		}


		protected double EstimateDutyCycleMax(double _Vout, double _VinMin, double _VoltageDropUpperFET, double _VoltageDropLowerFet)
		{
			return DutyCycleCalculation.EstimateDutyCycleMax(_Vout, _VinMin, _VoltageDropUpperFET, _VoltageDropLowerFet);
		}


		protected double EstimateDutyCycleMin(double _Vout, double _VinMax, double _VoltageDropUpperFET, double _VoltageDropLowerFet)
		{
			return DutyCycleCalculation.EstimateDutyCycleMin(_Vout, _VinMax, _VoltageDropUpperFET, _VoltageDropLowerFet);
		}

		protected double EstimateDutyCycleNominal(double _Vout, double _VinMax, double _VinMin, double _VoltageDropUpperFET, double _VoltageDropLowerFet)
		{
			// The nominal duty cycle passes the input midpoint to the minimum-duty estimator. For
			// example, 12 V and 5 V give 8.5 V.
			return DutyCycleCalculation.EstimateDutyCycleMin(_Vout, (_VinMax + _VinMin) / 2d, _VoltageDropUpperFET, _VoltageDropLowerFet);
		}


		/// <summary>
		/// On-time is duty cycle over frequency. For example, 0.5 at 500 kHz gives 1 µs. A zero
		/// frequency returns -1.
		/// </summary>
		private static double CalculateOnTime(double DutyCycle, double FrequencySwitching)
		{
			if (FrequencySwitching != 0)
			{
				return DutyCycle / FrequencySwitching;
			}
			else
			{
				return -1;
			}
		}

		/// <summary>
		/// Calculates the controller loss from its bias current at the given input voltage.
		/// </summary>
		/// <param name="Vin"></param>
		/// <returns></returns>
		protected virtual double AnalysisCalculateControllerLoss(double Vin)
		{
			// Controller loss is bias current times input voltage. For example, 5 mA × 12 V = 0.06
			// W.
			return (_Controller.BiasCurrent * Vin);
		}

		#endregion

		protected virtual OperationResult DesignInputChecks()
		{
			//Check the design input against the controller limits
			var tmpSpecToUse = _DesignSpecToUse;
			// The checks run in a fixed order and return at the first failure with a user message.
			// A spec with zero outputs skips the loop and succeeds.
			var opResult = new OperationResult(false, "");


			for (var i = 0; i < tmpSpecToUse.NumberOfOutputs; i++)
			{
				//Getting the specific DesignInputChannel
				var tmpChannel = tmpSpecToUse.GetChannel(i);

				// The frequency and output-count checks do not depend on the channel, so they
				// decide the result on the first pass. The message shows frequencies divided by
				// 1000 so they read in kHz.
				if (tmpSpecToUse.FrequencySwitching > _Controller.FreqSwitchingMax || tmpSpecToUse.FrequencySwitching < _Controller.FreqSwitchingMin)
				{
					opResult.Success = false;
					opResult.UserMessage = "Switching Frequency = " + tmpSpecToUse.FrequencySwitching / 1000 + "Khz does not fit the range for " + _Controller.PartNumber + ", it must be between " + (_Controller.FreqSwitchingMin / 1000.0) + "Khz and " + _Controller.FreqSwitchingMax / 1000.0 + "Khz.";
					return opResult;
				}

				if (tmpSpecToUse.NumberOfOutputs > _Controller.NumOutputs)
				{
					opResult.Success = false;
					opResult.UserMessage = _Controller.PartNumber + " does not allow " + tmpSpecToUse.NumberOfOutputs + " Outputs! ";
					return opResult;
				}


				// `&&` binds tighter than `||`. A single phase is compared with the controller's
				// current limit, while more than one phase is allowed that limit times the phase
				// count. For example, a 20 A controller with 2 phases accepts up to 40 A.
				if (tmpChannel.IoutMax > _Controller.IoutMax && _DesignSpecToUse.NumberOfPhases == 1 || (_DesignSpecToUse.NumberOfPhases > 1 && tmpChannel.IoutMax > (_Controller.IoutMax * _DesignSpecToUse.NumberOfPhases)))
				{
					opResult.Success = false;
					opResult.UserMessage = "IoutMax = " + tmpChannel.IoutMax + " Amp(s) does not fit the range for " + _Controller.PartNumber + ", it must be less than or equal to " + _Controller.IoutMax + " Amp(s).";
					return opResult;
				}

				if (tmpChannel.VinMax > _Controller.VinMax)
				{
					opResult.Success = false;
					opResult.UserMessage = "VinMax = " + tmpChannel.VinMax + " Volt(s) does not fit the range for " + _Controller.PartNumber + ", it must be between " + _Controller.VinMin + " and " + _Controller.VinMax + " Volt(s).";
					return opResult;
				}

				if (_Controller.VinMin > tmpChannel.VinMin)
				{
					opResult.Success = false;
					opResult.UserMessage = "VinMin = " + tmpChannel.VinMin + " Volt(s) does not fit the range for " + _Controller.PartNumber + ", it must be between " + _Controller.VinMin + " and " + _Controller.VinMax + " Volt(s).";
					return opResult;
				}

				// This ordering check runs only after both ends have passed the controller-range
				// checks above.
				if (tmpChannel.VinMax < tmpChannel.VinMin)
				{
					opResult.Success = false;
					opResult.UserMessage = "VinMin must be less than or equal to VinMax. ";
					return opResult;
				}

				if (tmpChannel.Vout > _Controller.VoutMax || tmpChannel.Vout < _Controller.VoutMin)
				{
					opResult.Success = false;
					opResult.UserMessage = "Vout = " + tmpChannel.Vout + " Volt(s) does not fit the range for " + _Controller.PartNumber + ", it must be between " + _Controller.VoutMin + " and " + _Controller.VoutMax + " Volt(s).";
					return opResult;
				}


			}

			opResult.Success = true;
			return opResult;
		}


		/// <summary>
		/// Derives default ripple and current limit values from the user's input.
		/// </summary>
		/// <param name="ChannelNum"></param>
		/// <param name="UsersInputSpec"></param>
		protected virtual void DesignInputAdjustments(int ChannelNum, DesignInputNullable UsersInputSpec)
		{
			var inputSpecRaw = UsersInputSpec.GetChannel(ChannelNum);
			var inputSpecToUse = this._DesignSpecDefaults.GetChannel(ChannelNum);

			if ((inputSpecRaw != null) && (inputSpecToUse != null))
			{
				// The default ripple targets are 2% of the user's VinMax and Vout. For example, 12
				// V gives 0.24 V of input ripple. Each target is set only when that raw value was
				// given.
				if (inputSpecRaw.VinMax != null) inputSpecToUse.VinRipple = (inputSpecRaw.VinMax.Value) * 0.02;

				if (UsersInputSpec.GetChannel(ChannelNum).Vout != null) inputSpecToUse.VoRipple = (inputSpecRaw.Vout.Value) * 0.02;

				// A default current limit is set at 130% of IoutMax, rounded up to a whole amp. It
				// applies when the user's limit is below IoutMax or the default limit is still 0.
				// Comparisons with a null nullable are false. For example, 7 A gives 9.1, which
				// rounds to 9 and is then raised to 10.
				if ((((inputSpecRaw.IoutCurrentLimit < inputSpecRaw.IoutMax) && (inputSpecRaw.IoutCurrentLimit != null)) || _DesignSpecDefaults.GetChannel(ChannelNum).IoutCurrentLimit == 0) && (inputSpecRaw.IoutMax != null))
				{
					var iOutILim = (inputSpecRaw.IoutMax.Value) * (1.30);
					var tmpVal = Math.Round(iOutILim, 0);//Channel Value is in Amps
					// `Math.Round` can round down, so a rounded value below the target is raised
					// by one step. This keeps the limit at or above 130%.
					if (tmpVal < iOutILim) tmpVal++;
					_DesignSpecDefaults.GetChannel(ChannelNum).IoutCurrentLimit = tmpVal;
				}

				if (inputSpecRaw.IoutCurrentLimit == null)
				{
					// When the user gave no limit, a default above 150% of IoutMax is capped at
					// 150%, rounded up to the nearest milliamp. For example, an 8 A IoutMax caps a
					// 13 A default at 12 A.
					if (_DesignSpecDefaults.GetChannel(ChannelNum).IoutCurrentLimit > (inputSpecRaw.IoutMax * 1.5) && inputSpecRaw.IoutMax != null)
					{
						var iOutILim = (inputSpecRaw.IoutMax.Value) * (1.50);
						var tmpVal = Math.Round(iOutILim, 3);//Channel Value is in Amps
						if (tmpVal < iOutILim) tmpVal += 0.001;
						_DesignSpecDefaults.GetChannel(ChannelNum).IoutCurrentLimit = tmpVal;
					}
				}
			}
		}

		/// <param name="ChannelNum"></param>
		/// <param name="Role"></param>
		/// <returns>Returns the Part Position to be used by Position property in PartSelection</returns>
		public virtual int GetPartPositionByRole(int ChannelNum, ElementRoles Role)
		{
			// The base version returns -1 for every role, which the area and height calculations
			// read as no part at that role. The other position hooks below also return neutral
			// defaults.
			return -1;
		}

		public virtual ElementRoles GetRoleByPartPosition(int Pos)
		{
			return ElementRoles.RoleNotDefined;
		}

		public virtual string GetDefaultRefDesByPosition(int Position)
		{
			return "NoRefDes";
		}

		public virtual Array GetElementPositionsEnumerationArray()
		{
			return new int[] { };
		}

		public virtual SocketTypes GetSocketTypeByPosition(int Position)
		{
			return SocketTypes.Normal;
		}

		public virtual bool GetSocketReadOnlyInfoByPosition(int Pos)
		{
			return false;
		}

		public string ControllerPartNumber
		{
			// Both properties read straight through to the controller, so a controller must be set
			// before they are used.
			get { return _Controller.PartNumber; }
		}

		public bool IsControllerNotRecommendedForNewDesign
		{
			get { return _Controller.NotRecommendForNewDesign; }
		}
	}
}
