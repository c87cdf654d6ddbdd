/*
 * Specializes the current-mode gain/phase calculator for a type 3 compensator. FindPhaseCrossover
 * and FindGainCrossover scan a range in 500 steps for the first sign change of the compensation
 * plus power-stage value. The margin methods narrow that interval repeatedly until it is narrower
 * than 10, then sum the other quantity at its midpoint. CalcType3CompensationValuesForNewDesign
 * redesigns the compensator at falling target frequencies until the phase margin beats its target.
 * It then stores the crossover in the shared crossover fields.
 */
using System;
using SwitcherPro.BusinessLayer.Mathematics;
using SwitcherPro.BusinessLayer.Design;

namespace SwitcherPro.BusinessLayer.GainPhaseCalculators
{
	public class GainPhaseCalculatorCmtCurrentModeWithType3Comp : GainPhaseCalculatorCmtCurrentMode
	{
		public override double CalculateGainMargin(out double phaseXoverPoint)
		{
			double startHighFrequency;

			startHighFrequency = freqSwitching;

			// The phase-crossover search runs from 1000 up to the switching frequency.
			return CalculateGainMargin(1000d, startHighFrequency, out phaseXoverPoint);
		}

		protected override OperationResult CalcPhaseCompensation(double freq, out double phase)
		{
			Complex s;

			s = new Complex(0, -1);

			// s is (0, -1), so the response is evaluated at 2πf·s.
			phase = CmtGeBlock.CalculateResponseClosedLoop(2 * System.Math.PI * freq * s).phase;

			// make sign same as in document.
			if (phase < 0)
				phase = -phase;
			else
				phase = 360d - phase;

			return new OperationResult(true, "Phase CMT calculated");
		}

		protected override double CalculateGainMargin(double startLowFrequency, double startHighFrequency, out double phaseXoverPoint)
		{
			double phaseXover;
			double gainMargin;

			phaseXover = -1d;
			bool ok = false;
			double stopLowFrequency;
			double stopHighFrequency;

			stopLowFrequency = startLowFrequency;
			stopHighFrequency = startHighFrequency;
			do
			{
				// Each pass shrinks the interval to one step of the previous scan. For example,
				// 1000 to 500000 gives a width of 998 after the first pass and about 2 after the
				// second, which is below 10, so the midpoint is taken.
				ok = FindPhaseCrossover(stopLowFrequency, stopHighFrequency, out stopLowFrequency, out stopHighFrequency);

				if (!ok)
					break;
				if (stopHighFrequency - stopLowFrequency < 10)
				{
					phaseXover = (stopHighFrequency + stopLowFrequency) / 2;
					break;
				}
			}
			while (ok);

			if (ok)
			{
				double gainCompensate;
				double phasePowerStage;

				// Gain margin is the sum of the compensation and power-stage amplitudes at the
				// phase crossover.
				CalcAmplitudeCompensation(phaseXover, out gainCompensate);
				CalcAmplitudePowerStage(phaseXover, out phasePowerStage);
				gainMargin = gainCompensate + phasePowerStage;
			}
			else
			{
				// When no sign change is found, -1 is returned for the margin and also for the
				// crossover point.
				gainMargin = -1d;
			}
			phaseXoverPoint = phaseXover;

			return gainMargin;
		}

		protected override double CalculatePhaseMargin(double startLowFrequency, double startHighFrequency, out double gainXoverPoint)
		{
			double gainXover = -1d;
			double phaseMargin;

			bool ok = false;
			double stopLowFrequency;
			double stopHighFrequency;

			stopLowFrequency = startLowFrequency;
			stopHighFrequency = startHighFrequency;
			do
			{
				ok = FindGainCrossover(stopLowFrequency, stopHighFrequency, out stopLowFrequency, out stopHighFrequency);

				if (!ok)
					break;
				if (stopHighFrequency - stopLowFrequency < 10)
				{
					gainXover = (stopHighFrequency + stopLowFrequency) / 2;
					break;
				}
			}
			while (ok);

			if (ok)
			{
				double gainCompensate;
				double gainPowerStage;

				// Phase margin is the sum of the compensation and power-stage phases at the gain
				// crossover.
				CalcPhaseCompensation(gainXover, out gainCompensate);
				CalcPhasePowerStage(gainXover, out gainPowerStage);
				phaseMargin = gainCompensate + gainPowerStage;
			}
			else
			{
				phaseMargin = -1d;
			}

			gainXoverPoint = gainXover;

			return phaseMargin;
		}

		protected override void calcFreqCrossover()
		{
			// The crossover target is _kAgressive times the switching frequency.
			_freqCrossOverTarget = _kAgressive * freqSwitching;
		}

		protected virtual bool FindPhaseCrossover(double startFrequency, double stopFrequency,
													out double crossoverFrequencyLow, out double crossoverFrequencyHigh)
		{
			crossoverFrequencyLow = startFrequency;
			crossoverFrequencyHigh = stopFrequency;

			bool isCrossover = false;

			if (stopFrequency >= startFrequency)
			{
				// The step is 1/500 of the range, so the scan takes at most 500 samples.
				const double fractionOfAngularFreqToMoveEachStep_divesor = 500;	// larger number to increase resolution

				double frequency = startFrequency;
				double deltaFrequency = (stopFrequency - startFrequency) / fractionOfAngularFreqToMoveEachStep_divesor;
				double phaseOfCompensation;

				CalcPhaseCompensation(frequency, out phaseOfCompensation);

				double phaseCompensation;
				double phaseReal;

				CalcPhasePowerStage(frequency, out phaseReal);

				double total = phaseReal + phaseOfCompensation;

				frequency += deltaFrequency;
				// Samples stay below stopFrequency. crossoverFrequencyLow tracks the last sample
				// before a sign change, and a reversed range returns false without scanning.
				while (frequency < stopFrequency)
				{
					CalcPhaseCompensation(frequency, out phaseOfCompensation);
					CalcPhasePowerStage(frequency, out phaseReal);
					phaseCompensation = phaseOfCompensation;

					double newTotal = phaseReal + phaseCompensation;

					// A crossing is a move from negative to zero or above, or from positive to
					// zero or below.
					bool crossover = ((newTotal >= 0) && (total < 0)) || ((newTotal <= 0) && (total > 0));
					if (crossover)
					{
						crossoverFrequencyHigh = frequency;
						isCrossover = true;
						break;
					}

					total = newTotal;

					crossoverFrequencyLow = frequency;
					frequency += deltaFrequency;
				}
			}
			return isCrossover;
		}

		protected virtual bool FindGainCrossover(double startFrequency, double stopFrequency,
												out double crossoverFrequencyLow, out double crossoverFrequencyHigh)
		{
			crossoverFrequencyLow = startFrequency;
			crossoverFrequencyHigh = stopFrequency;

			bool isCrossover = false;

			if (stopFrequency >= startFrequency)
			{
				const double fractionOfAngularFreqToMoveEachStep_divesor = 500;	// larger number to increase resolution

				double frequency = startFrequency;
				double deltaFrequency = (stopFrequency - startFrequency) / fractionOfAngularFreqToMoveEachStep_divesor;
				double gainOfCompensation;

				CalcAmplitudeCompensation(frequency, out gainOfCompensation);

				double gainComp;
				double gainReal;
				CalcAmplitudePowerStage(frequency, out gainReal);

				double total = gainReal + gainOfCompensation;

				frequency += deltaFrequency;
				while (frequency < stopFrequency)
				{
					CalcAmplitudeCompensation(frequency, out gainOfCompensation);
					CalcAmplitudePowerStage(frequency, out gainReal);
					gainComp = gainOfCompensation;

					double newTotal = gainReal + gainComp;

					bool crossover = ((newTotal >= 0) && (total < 0)) || ((newTotal <= 0) && (total > 0));
					if (crossover)
					{
						crossoverFrequencyHigh = frequency;
						isCrossover = true;
						break;
					}

					total = newTotal;

					crossoverFrequencyLow = frequency;
					frequency += deltaFrequency;
				}
			}
			return isCrossover;
		}

		/// <summary>
		/// Redesigns the compensator and lowers the crossover by 10% each pass until the phase
		/// margin beats _phaseMarginTarget. If the target is never met before the crossover reaches
		/// zero, the result reports failure.
		/// </summary>
		public override OperationResult CalcType3CompensationValuesForNewDesign()
		{
			// The first design targets _kAgressive times the switching frequency.
			double f2PhaseMarginTarget = this._freqSwitching * this._kAgressive;
			double currentPhaseMargin;

			do
			{
				DesignType3Compensation(f2PhaseMarginTarget);
				double gainMarginPhaseMarginCheck;
				CalcPhaseCompensation(f2PhaseMarginTarget, out gainMarginPhaseMarginCheck);
				double realPhaseMarginForCrossoverFrequency;
				CalcPhasePowerStage(f2PhaseMarginTarget, out realPhaseMarginForCrossoverFrequency);

				currentPhaseMargin = gainMarginPhaseMarginCheck + realPhaseMarginForCrossoverFrequency;
				// After each check the target drops by 10%; for example, 50000 becomes 45000, then
				// 40500.
				f2PhaseMarginTarget = .9 * f2PhaseMarginTarget;
			}
			while (currentPhaseMargin <= this._phaseMarginTarget && f2PhaseMarginTarget > 0);

			// On failure the crossover fields are left unchanged.
			if (currentPhaseMargin <= this._phaseMarginTarget)
				return new OperationResult(false, "Phase margin target not reached");

			// Dividing by 0.9 recovers the frequency used in the last design pass, which is the
			// one the compensator now holds; for example, 40500 / 0.9 = 45000.
			this._freqCrossOverTarget = f2PhaseMarginTarget / .9;
			_freqCrossOverCalculated = _freqCrossOverTarget;


			IsUsingType3Comp = true;
			return new OperationResult(true, "Compensation Spec Calculated");
		}
	}
}
