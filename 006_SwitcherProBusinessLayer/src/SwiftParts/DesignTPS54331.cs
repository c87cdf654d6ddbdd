using System;
using SwitcherPro2008.DataSets;
using SwitcherPro2008.DataSets.Core;
using SwitcherPro.BusinessLayer.Enumerations;
using SwitcherPro.BusinessLayer;
using SwitcherPro.BusinessLayer.Design;
using System.Data;
using JalroBex.ProTools;
using System.Globalization;
using SwitcherPro.BusinessLayer.GainPhaseCalculators;
using SwitcherPro.BusinessLayer.PartSpecification.CapacitorSpec;
using SwitcherPro.BusinessLayer.AnalogCalculations.GateVoltage;
using SwitcherPro.BusinessLayer.CustomMessages;

namespace SwitcherPro.BusinessLayer.SwiftParts
{
	/// <summary>
	/// This class for TPS54331 including:
	/// 1)Loading of the design spec defaults.
	/// 2)Loading of the schematic
	/// 3) Specific part selection routines (decouple, UVLO, Comp, etc.)
	/// </summary>
	public class DesignTPS54331 : DesignSWIFT
	{
		public DesignTPS54331()
		{
			//base Contructor has been called.  Then further initialize the correct schematic and default specs for this design type.
			this.PartSpecificationCapacitorOutputBulk = new PartSpecificationOutputCapacitorCurrentModeSWIFT();
			this.GateVoltageBehaviorHighSide = new GateVoltageClamped(0.0, 6.0, -0.5, 1.0);
			this.GateVoltageBehaviorLowSide = new GateVoltageNotAvailable();
			this.CustomMessagesBehavior = new CustomMessagesTPS54331();

			//Loads the schematicXAML into the class.
            SwitcherPro2008.DataSets.DesignDataSetTableAdapters.SchematicsTableAdapter theSchematicsTableAdapter = new SwitcherPro2008.DataSets.DesignDataSetTableAdapters.SchematicsTableAdapter();
			int? schemID = 0;
			theSchematicsTableAdapter.GetDataByBasePartReference("TPS54331", ref schemID);
			// The cast of the nullable throws if no schematic row matches the part reference.
			this._SchematicID = (int) schemID;
			this.LoadSchematicXamlFile();

			//Loads the design spec defaults. (The master default specification for the design created.)
			this._DesignSpecDefaults = new DesignInput(1,  DesignPriorities.Efficiency,
				ElementTypes.CapCeramic, false, false, false, false, 
				0.006, false, 25, 570000,
                ControllerApplicationTypes.Simple, 3.5); //Design Parameters

			DesignInputChannel DSChannel1 = new DesignInputChannel(3.3, 7.0, 28.0, 3.0, 0.1, 5.8, 0.756, 0.35,
				TRANSIENT_SWIFT_CURRENT_STEP, TRANSIENT_SWIFT_VOLTAGE_STEP, 10, 60, 0); //Channel 1

			this._DesignSpecDefaults.SetChannel(0, DSChannel1);

			this._NetListSupported = false;
			this._KagrSpec = 0.044;

			//*********   KFACTOR For Controller * Channel Adjustments **********
			Channels.getCalculation(0).Kfactor = 0.3;

		}// END-constructor

		//Get the part position by role
		public override int GetPartPositionByRole(int ChannelNum, ElementRoles Role)
		{
			int position = -1;
			switch (Role)
			{
				case ElementRoles.Controller:
					position = (int)ElementPositions.Controller;
					break;
				case ElementRoles.CapacitorInBulk:
					position = (int)ElementPositions.CapInputBulk;
					break;
				case ElementRoles.CapacitorInHighFreq:
					position = (int)ElementPositions.CapInputHighFreq;
					break;
				case ElementRoles.ResistorUVLOTopDivider:
					position = (int)ElementPositions.ResUVLOTop;
					break;
				case ElementRoles.ResistorUVLOBotDivider:
					position = (int)ElementPositions.ResUVLOBottom;
					break;
				case ElementRoles.CapacitorBoot:
					position = (int)ElementPositions.CapBoot;
					break;
				case ElementRoles.CapacitorSlowStart:
					position = (int)ElementPositions.CapSlowStart;
					break;
				case ElementRoles.DiodeRectifier:
					position = (int)ElementPositions.DiodeRectifier;
					break;
				case ElementRoles.Inductor:
					position = (int)ElementPositions.Inductor;
					break;
				case ElementRoles.CapacitorOutHighFreq:
					position = (int)ElementPositions.CapOutputHighFreq;
					break;
				case ElementRoles.CapacitorOutBulk:
					position = (int)ElementPositions.CapOutputBulk;
					break;
				case ElementRoles.CapacitorCompC7:
					position = (int)ElementPositions.CapCompC7;
					break;
				case ElementRoles.CapacitorCompC6:
					position = (int)ElementPositions.CapCompC6;
					break;
				case ElementRoles.ResistorCompR3:
					position = (int)ElementPositions.ResCompR3;
					break;
				case ElementRoles.ResistorCompTopDivider:
					position = (int)ElementPositions.ResDividerOutputTop;
					break;
				case ElementRoles.ResistorCompBotDivider:
					position = (int)ElementPositions.ResDividerOutputBottom;
					break;
				default:
					position = -1;
					break;
			}			

			return position;
		}

		//This routine returns the element role based on what position the part is
		//This is necessary because sometimes design logic is based on the role,
		//but the part must be retrieved as a method of a table
		public override ElementRoles GetRoleByPartPosition(int Pos)
		{
			ElementPositions thisPos;
			try
			{
				// Casting an int to an enum does not throw for undefined numbers; such values
				// reach the default branch and return RoleNotDefined.
				thisPos = (ElementPositions)Pos;
			}
			catch (Exception)
			{ 
				//return null role 
				return ElementRoles.RoleNotDefined;
				
			}

			ElementRoles role = ElementRoles.RoleNotDefined;

			switch (thisPos)
			{
				case ElementPositions.Controller:
					role = ElementRoles.Controller;
					break;
				case ElementPositions.CapInputBulk:
					role = ElementRoles.CapacitorInBulk;
					break;
				case ElementPositions.CapInputHighFreq:
					role = ElementRoles.CapacitorInHighFreq;
					break;
				case ElementPositions.ResUVLOTop:
					role = ElementRoles.ResistorUVLOTopDivider;
					break;
				case ElementPositions.ResUVLOBottom:
					role = ElementRoles.ResistorUVLOBotDivider;
					break;
				case ElementPositions.CapBoot:
					role = ElementRoles.CapacitorBoot;
					break;
				case ElementPositions.CapSlowStart:
					role = ElementRoles.CapacitorSlowStart;
					break;
				case ElementPositions.DiodeRectifier:
					role = ElementRoles.DiodeRectifier;
					break;
				case ElementPositions.Inductor:
					role = ElementRoles.Inductor;
					break;
				case ElementPositions.CapOutputHighFreq:
					role = ElementRoles.CapacitorOutHighFreq;
					break;
				case ElementPositions.CapOutputBulk:
					role = ElementRoles.CapacitorOutBulk;
					break;
				case ElementPositions.CapCompC7:
					role = ElementRoles.CapacitorCompC7;
					break;
				case ElementPositions.CapCompC6:
					role = ElementRoles.CapacitorCompC6;
					break;
				case ElementPositions.ResCompR3:
					role = ElementRoles.ResistorCompR3;
					break;
				case ElementPositions.ResDividerOutputTop:
					role = ElementRoles.ResistorCompTopDivider;
					break;
				case ElementPositions.ResDividerOutputBottom:
					role = ElementRoles.ResistorCompBotDivider;
					break;
				default:
					role = ElementRoles.RoleNotDefined;
					break;
			}

			return role;

		}

		public override string GetDefaultRefDesByPosition(int Position)
		{
			// An undefined number would otherwise format as digits, so out-of-range positions get
			// "NoRefDes".
			if (Enum.IsDefined(typeof(DefaultRefDes), Position))        // <-- This is the test for out-of-range Pos values.
			{
				return ((DefaultRefDes)Position).ToString(CultureInfo.InvariantCulture);
			}
			return "NoRefDes";
		}// END-method

		/// <summary>
		/// The order must match ElementPositions, because a position number is cast straight into
		/// this enum to get the reference designator.
		/// </summary>
		public enum DefaultRefDes
		{
			U1,
			C1,
			C9,
			R6,
			R7,
			C3,
			C5,
			D1,
			L1,
			C10,
			C2,
			C7,
			C6,
			R3,
			R1,
			R2
		};

		public enum ElementPositions
		{
			Controller,
			CapInputBulk,
			CapInputHighFreq,
			ResUVLOTop,
			ResUVLOBottom,
			CapBoot,
			CapSlowStart,
			DiodeRectifier,
			Inductor,
			CapOutputHighFreq,
			CapOutputBulk,
			CapCompC7,
			CapCompC6,
			ResCompR3,
			ResDividerOutputTop,
			ResDividerOutputBottom
		};

		public override System.Array GetElementPositionsEnumerationArray()
		{
			return Enum.GetValues(typeof(ElementPositions));
		}

		public override bool GetSocketReadOnlyInfoByPosition(int Pos)
		{
			bool boolValue = false;
			// Undefined positions are not rejected here; they fall to default and report as not
			// read-only.
			ElementPositions thisPos = (ElementPositions)Pos;
			switch (thisPos)
			{
				case ElementPositions.Controller:
					boolValue = true;
					break;
				default:
					boolValue = false;
					break;
			}//end switch
			return boolValue;
		}//END-Method

		/// <summary>
		/// Only the controller is read-only; the UVLO, boot and slow-start parts allow only the
		/// label to change, because their values come from the routines below.
		/// </summary>
		public override SocketTypes GetSocketTypeByPosition(int Pos)
		{
			ElementPositions thisPos;
			try
			{
				thisPos = (ElementPositions)Pos;
			}
			catch (Exception)
			{ 
				//return null role 
				return SocketTypes.NotDefined;
				
			}

			SocketTypes socketType = SocketTypes.NotDefined;

			switch (thisPos)
			{
				case ElementPositions.ResUVLOTop:
				case ElementPositions.ResUVLOBottom:
				case ElementPositions.CapBoot:
				case ElementPositions.CapSlowStart:
					socketType = SocketTypes.OnlyLabelCanBeChanged;
					break;
				case ElementPositions.ResDividerOutputBottom:
					socketType = SocketTypes.OuputVoltageDivider;
					break;
				case ElementPositions.CapCompC7:
				case ElementPositions.CapCompC6:
				case ElementPositions.ResCompR3:
				case ElementPositions.ResDividerOutputTop:
					socketType = SocketTypes.Compensation;
					break;

				default:
					socketType = SocketTypes.Normal;
					break;
			}

			return socketType;
		}


		protected override OperationResult UpdateVoltageCalculations(int ChannelNum)
		{
				Socket theSocket = Channels.getSocket(ChannelNum, ElementRoles.MosFETHighSide);
				if (theSocket != null)
				{
					if (theSocket.Component != null)
					{
						MosFET theComponent = (MosFET)Channels.getSocketComponent(ChannelNum, ElementRoles.MosFETHighSide);
						// The high-side slope must be set before the base voltage calculations
						// read it.
						theComponent.RdsonSlope25to125degC = 0.002; //From specs
					}

				}
			return base.UpdateVoltageCalculations(ChannelNum);
		}

        protected override double CalculateInductorTargetValue(int ChannelNum, double IoutToUse)
		{
			double targetValue;

			DesignInputChannel channelDesignInput = this._DesignSpecToUse.GetChannel(ChannelNum);

			// The inductor target is L = Vout × (VinMax − Vout) / (VinMax × fsw_min × Iout ×
			// Kfactor). For example, Vout 3.3, VinMax 28, fsw 570 kHz, Iout 3 and K 0.3 give 3.3 ×
			// 24.7 / (28 × 570000 × 3 × 0.3) ≈ 5.67 µH.
			targetValue = channelDesignInput.Vout *
				(channelDesignInput.VinMax - channelDesignInput.Vout) / 
				(channelDesignInput.VinMax * this._DesignCalcs.FrequencySwitchingMin * IoutToUse
                * Channels.getCalculation(ChannelNum).Kfactor);

			if (this._Controller.InductanceMin > targetValue)
			{
				targetValue = this._Controller.InductanceMin;
			}

			// The maximum clamp is checked after the minimum clamp, so it wins if the controller
			// limits overlap.
			if (this._Controller.InductanceMax < targetValue)
			{
				targetValue = this._Controller.InductanceMax;
			}

			// Rounding down happens after clamping, so the returned value can fall below
			// InductanceMin.
			targetValue = DesignCalculations.FindStandardValueInductor(targetValue, StandardValueOptions.FindSmallerOrEqual);

			return targetValue;
		}


		public override OperationResult SetDesignCompensationComponentsFromFrequenciesTable(int ChannelNum, DesignEngine.FrequencyTable FreqTable)
		{
			//First create the Gain/Phase Calculator for Type 2 Compensation
			DesignEngine.FrequencyTypes freqType;
			double value;

			GainPhaseCalculator GPCalculator = this.RetrievePopulatedGainPhaseCalculator(this._Controller.ControllerType, ChannelNum);
            double PeakOutputVoltage = CalculatePeakOutputVoltage(ChannelNum);
            double Voltage1 = Capacitor.FindReasonableVoltageRatingForVoltage(PeakOutputVoltage); //Get the reasonable cap voltage rating

			//Then, for each table row, put that value in the correct GainPhase Table Value.
			for (int Row = 0; Row < FreqTable.Rows.Count; ++Row)
			{
				// Row values are parsed with the invariant culture, matching how this class writes
				// them. Hidden rows and unrecognised frequency types leave the calculator
				// unchanged.
				freqType = (DesignEngine.FrequencyTypes)int.Parse(FreqTable.Rows[Row]["FrequencyType"].ToString(), CultureInfo.InvariantCulture);
				value = double.Parse(Convert.ToString(FreqTable.Rows[Row]["Value"], CultureInfo.InvariantCulture), CultureInfo.InvariantCulture);
				if (freqType != DesignEngine.FrequencyTypes.NotDefined)
				{
					if (freqType == DesignEngine.FrequencyTypes.FirstPole)
					{
						GPCalculator.Fp1 = value;
					}
					else
						if (freqType == DesignEngine.FrequencyTypes.FirstZero)
						{
							GPCalculator.Fz1 = value;
						}
						else
							if (freqType == DesignEngine.FrequencyTypes.SecondPole)
							{
								GPCalculator.Fp2 = value;
							}
							else
								if (freqType == DesignEngine.FrequencyTypes.FreqCrossOver)
								{
									GPCalculator.FcrossOver = value;
								}
				}
			}

			//Then calculate the Type2 compensation values
			GPCalculator.CalcType2CompensationValuesForWhatIfCaseBasedOnFreq();

			//Then supply the Comp sockets with the new calculator values
			Socket sock = this.Channels.getSocket(ChannelNum, ElementRoles.ResistorCompTopDivider);
			// R1 is taken unrounded, while R2, R3, C6 and C7 are snapped to standard values.
			sock.Target.ValueMax = GPCalculator.R1;
			sock.Target.WattageMax = Resistor.SixteenthWatt;

			sock = this.Channels.getSocket(ChannelNum, ElementRoles.ResistorCompBotDivider);
			sock.Target.ValueMax = GPCalculator.R2;
			// R2 rounds down; R3, C6 and C7 round to the closest value.
			sock.Target.ValueMax = DesignCalculations.FindStandardValueResistor(sock.Target.ValueMax, StandardValueOptions.FindSmallerOrEqual);
			sock.Target.WattageMax = Resistor.SixteenthWatt;

			sock = this.Channels.getSocket(ChannelNum, ElementRoles.ResistorCompR3);
			sock.Target.ValueMax = GPCalculator.R3;
			sock.Target.ValueMax = DesignCalculations.FindStandardValueResistor(sock.Target.ValueMax, StandardValueOptions.FindClosest);
			sock.Target.WattageMax = Resistor.SixteenthWatt;

			sock = this.Channels.getSocket(ChannelNum, ElementRoles.CapacitorCompC6);
			sock.Target.ValueMax = GPCalculator.C6;
			sock.Target.ValueMax = DesignCalculations.FindStandardValueCapacitor(sock.Target.ValueMax, StandardValueOptions.FindClosest);
			sock.Target.VoltageMax = PeakOutputVoltage;
            sock.Target.VoltageRatingTarget = Voltage1;

			sock = this.Channels.getSocket(ChannelNum, ElementRoles.CapacitorCompC7);
			sock.Target.ValueMax = GPCalculator.C7;
			sock.Target.ValueMax = DesignCalculations.FindStandardValueCapacitor(sock.Target.ValueMax, StandardValueOptions.FindClosest);
			sock.Target.VoltageMax = PeakOutputVoltage;
			sock.Target.VoltageRatingTarget = Voltage1;

			// Selection must run after all the socket targets above are written, because it picks
			// parts against them.
			this.SelectCompensationComponents(this._DesignSpecToUse, ChannelNum, this._DesignCalcs);

			return new OperationResult(true, "Frequency Values Loaded into design.");

		}//END-method
       
		/// <summary>
		/// This is in addition to the basic setting of the design spec.
		/// The default current limit for the tps54331 is set to 5.8.
		/// </summary>
		/// <param name="ChannelNum"></param>
		/// <param name="UsersInputSpec"></param>
		protected override void DesignInputAdjustments(int ChannelNum, DesignInputNullable UsersInputSpec)
		{
			base.DesignInputAdjustments(ChannelNum, UsersInputSpec);
			
			// This always writes to the channel 0 defaults, whatever ChannelNum is, and runs after
			// the base adjustments so that it overrides them.
			this._DesignSpecDefaults.GetChannel(0).IoutCurrentLimit = 5.8;

		}//END-method



		/// <summary>
		/// This method loads the compensation frequencies so that a user could
		/// manually adjust them.  For this design type, only some of the frequencies are visible
		/// to the user.  This was done because only the frequencies which are visible on
		/// the schematic's GUI should be available to the user to adjust.
		/// 
		/// The units are Hz for this design type.
		/// The table is filled with the values derived from the current components.  The user can then
		/// pick the "frequency" that they want and put that value into the table.
		/// </summary>
		/// <param name="ChannelNum"></param>
		/// <param name="FreqTable"></param>
		public override OperationResult RetrieveDesignCompensationFrequenciesTable(int ChannelNum, ref DesignEngine.FrequencyTable FreqTable)
		{
			System.Data.DataRow thisRow;
			// Clearing first keeps repeated calls from piling up rows; the table is passed by ref
			// and refilled in place.
			FreqTable.Rows.Clear(); //Clear the table.

			//get the gainphaseCalculator.
			GainPhaseCalculatorTPS54331 GPCalc = (GainPhaseCalculatorTPS54331)this.RetrievePopulatedGainPhaseCalculator(this._Controller.ControllerType, ChannelNum);

			//-First we have to load the component values into the Gain/Phase calculator, in case they have changed
			//since the design was last created.
			if (Channels.getSocketComponent(ChannelNum, ElementRoles.ResistorCompTopDivider) != null)
			{
				GPCalc.R1 = ((Resistor)(Channels.getSocketComponent(ChannelNum, ElementRoles.ResistorCompTopDivider))).Value;
			}
			if (Channels.getSocketComponent(ChannelNum, ElementRoles.ResistorCompBotDivider) != null)
			{
				GPCalc.R2 = ((Resistor)(Channels.getSocketComponent(ChannelNum, ElementRoles.ResistorCompBotDivider))).Value;
			}
			if (Channels.getSocketComponent(ChannelNum, ElementRoles.ResistorCompR3) != null)
			{
				GPCalc.R3 = ((Resistor)(Channels.getSocketComponent(ChannelNum, ElementRoles.ResistorCompR3))).Value;
			}
			if (Channels.getSocketComponent(ChannelNum, ElementRoles.CapacitorCompC6) != null)
			{
				GPCalc.C6 = ((Capacitor)(Channels.getSocketComponent(ChannelNum, ElementRoles.CapacitorCompC6))).Value;
			}
			if (Channels.getSocketComponent(ChannelNum, ElementRoles.CapacitorCompC7) != null)
			{
				GPCalc.C7 = ((Capacitor)(Channels.getSocketComponent(ChannelNum, ElementRoles.CapacitorCompC7))).Value;
			}
			// Component values replace calculator values only for sockets that hold a part; empty
			// sockets keep the calculator's populated values.
			GPCalc.CalcPolesNZeroesType2BasedOnComponents(); //Calculate the poles and zeroes based on those values.  Don't care about crossover.

			//Populate the variables.
			//Note: Only these variables are visible because only these are adjustable by the user.
			double firstPole;
			// Pole values below 1 Hz are shown as 1 Hz.
			if (GPCalc.Fp1 < 1)
			{
				firstPole = 1; //  To keep GUI from breaking.
			}
			else
			{
				firstPole = GPCalc.Fp1;
			}

			thisRow = FreqTable.NewRow();
			thisRow["FrequencyType"] = (int)DesignEngine.FrequencyTypes.FirstPole;
			thisRow["Name"] = "First Pole";
			thisRow["Value"] = Math.Round(firstPole);
			thisRow["Units"] = "Hz";
			FreqTable.Rows.Add(thisRow);

			thisRow = FreqTable.NewRow();
			thisRow["FrequencyType"] = (int)DesignEngine.FrequencyTypes.FirstZero;
			thisRow["Name"] = "First Zero";
			thisRow["Value"] = Math.Round(GPCalc.Fz1);
			thisRow["Units"] = "Hz";
			FreqTable.Rows.Add(thisRow);

			thisRow = FreqTable.NewRow();
			thisRow["FrequencyType"] = (int)DesignEngine.FrequencyTypes.SecondPole;
			thisRow["Name"] = "Second Pole";
			thisRow["Value"] = Math.Round(GPCalc.Fp2);
			thisRow["Units"] = "Hz";
			FreqTable.Rows.Add(thisRow);

			// Only Value stays editable, so the type column read back by the table-loading method
			// keeps matching its row.
			FreqTable.Columns["FrequencyType"].ReadOnly = true;
			FreqTable.Columns["Name"].ReadOnly = true;
			FreqTable.Columns["Units"].ReadOnly = true;

			return new OperationResult(true, "Compensation Frequencies Loaded.");

		}//END-method

		protected override OperationResult CalculateSpecForSlowStartComponentSelection(int ChannelNum)
		{

			double SoftStartTime = this._DesignSpecDefaults.SoftStartTime;

			if (this._DesignSpecUserInput.SoftStartTime != null && (double)this._DesignSpecUserInput.SoftStartTime > 0)
			{
				// User input is taken in microseconds and converted to seconds; a null or
				// non-positive user value falls back to the spec in use, then to the defaults.
				SoftStartTime = ((double)this._DesignSpecUserInput.SoftStartTime) * Math.Pow(10, -6);
			}
			else
				if (this._DesignSpecToUse.SoftStartTime > 0)
				{
					SoftStartTime = this._DesignSpecToUse.SoftStartTime;
				}

			Socket SocketCSoftStart = this.Channels.getSocket(ChannelNum, ElementRoles.CapacitorSlowStart);
			// The soft-start capacitor is 2e-6 × t_ss / Vref; the time must already be in seconds
			// here. For example, t_ss = 4 ms with a Vref of 0.8 V gives 2e-6 × 4e-3 / 0.8 = 10 nF
			// before rounding.
			SocketCSoftStart.Target.ValueMax = (2 * Math.Pow(10, -6) * SoftStartTime) / this._Controller.Vref;

			//get the closest standard cap
			SocketCSoftStart.Target.ValueMax = DesignCalculations.FindStandardValueCapacitor(SocketCSoftStart.Target.ValueMax, StandardValueOptions.FindClosest);
			// The cap limit is applied after rounding to a standard value, so the target never
			// exceeds 27 nF even if rounding went up.
			if (SocketCSoftStart.Target.ValueMax > 27 * Math.Pow(10, -9))
			{
				SocketCSoftStart.Target.ValueMax = 27 * Math.Pow(10, -9);
			}
			// The slow-start cap voltage is fixed at 6.3 V, not derived from the design.
			SocketCSoftStart.Target.VoltageMax = 6.3; //Default


			return new OperationResult(true, "Slow Start Component values Calculated.");

		}//END-method



		protected override double AnalysisCalculateSoftStartNom()
		{
			//t-ss = CSS * VREF / (2x10^-6);  
			double CapValue = ((Capacitor)this.Channels.getSocketComponent(0, ElementRoles.CapacitorSlowStart)).Value;

			// This is the inverse of the sizing formula, so t_ss = C × Vref / 2e-6. A 10 nF cap
			// with a Vref of 0.8 V gives 4 ms. It always reads channel 0.
			return CapValue * this._Controller.Vref / (2 * Math.Pow(10, -6));

		}//END-method


		//Calculate the values for UVLO.
		protected override OperationResult CalculateSpecForUVLOComponentSelection(int ChannelNum)
		{
			DesignInputChannel SpecToUse = this._DesignSpecToUse.GetChannel(ChannelNum);

            double VinMinOrig = 0;

			// The minimum input is derived from Vout rather than from the user's VinMin. For
			// example, Vout 3.3 V gives 3.667 V; anything below 3.5 V is raised to 3.5 V.
			VinMinOrig = SpecToUse.Vout / 0.9; //Assign new Vin Min to use in calculations.  The 0.9 is from the TPS54331 specs.
			double VinMin = VinMinOrig;
			if (VinMin < 3.5)
			{
				VinMin = 3.5;
			}
			double VinStart;

			// The start threshold sits exactly 1.0 V above VinMin, so the top-resistor value below
			// is fixed for every output voltage.
			VinStart = VinMin + 1.0;
			double VinStopMin = 1.25; // Vref = 1.25 in the tps54331

			// This variable holds the top divider resistance in ohms: 1.0 V /
			// 2.9 µA ≈ 344.8 kΩ before rounding to a standard value.
			double uvloTopResistance = (VinStart - VinMin) / (2.9 * Math.Pow(10, -6));

			this.Channels.getSocket(ChannelNum, ElementRoles.ResistorUVLOTopDivider).Target.ValueMax =
				DesignCalculations.FindStandardValueResistor(uvloTopResistance, StandardValueOptions.FindClosest);

			//Now lets recalculate uvloTopResistance, using the found standard resistor in place of theoretical.
			uvloTopResistance = this.Channels.getSocket(ChannelNum, ElementRoles.ResistorUVLOTopDivider).Target.ValueMax;
			// The UVLO resistors use 1/16 W, as do the compensation resistors.
			this.Channels.getSocket(ChannelNum, ElementRoles.ResistorUVLOTopDivider).Target.WattageMax = Resistor.SixteenthWatt; //default res wattage for TPS54331
			//Calculate R6 based on Top Part of UVLO
			double R6 = VinStopMin / ((VinStart - VinStopMin) / uvloTopResistance + (0.9 * Math.Pow(10, -6)));

			this.Channels.getSocket(ChannelNum, ElementRoles.ResistorUVLOBotDivider).Target.ValueMax =
				DesignCalculations.FindStandardValueResistor(R6, StandardValueOptions.FindClosest);

			this.Channels.getSocket(ChannelNum, ElementRoles.ResistorUVLOBotDivider).Target.WattageMax = Resistor.SixteenthWatt; //default res wattage for TPS54331
			return new OperationResult(true, "UVLO Component values Calculated.");

		}//END-method

		protected override double AnalysisCalculateUVLOVinStartNom()
		{
			Resistor R5 = (Resistor)this.Channels.getSocketComponent(0, ElementRoles.ResistorUVLOTopDivider);
			Resistor R6 = (Resistor)this.Channels.getSocketComponent(0, ElementRoles.ResistorUVLOBotDivider);

			double VinStopMin = 1.25; // Vref = 1.25 in the tps54331
			//.9 is the 900nA Icpin behavior for TPS54331

			return ((R5.Value*VinStopMin)/R6.Value) - (0.9 * Math.Pow(10, -6) * R5.Value) + VinStopMin;
		}//end-method

		protected override double AnalysisCalculateUVLOVinStopNom()
		{
			Resistor R5 = (Resistor)this.Channels.getSocketComponent(0, ElementRoles.ResistorUVLOTopDivider);

			double VinStart = this.AnalysisCalculateUVLOVinStartNom();

			// The stop threshold is the start threshold minus R5 × 2.9e-6. With about 344.8 kΩ
			// this gives the 1.0 V window used in sizing.
			return VinStart - R5.Value * (2.9 * Math.Pow(10, -6)); //(2.9 * Math.Pow(10, -6)) = Vref * Ihystersis
		}//end-method

		protected override OperationResult Decouple(int ChannelNum)
		{
			OperationResult result = new OperationResult(true, "\nDecouple Routine Started.");
			// The boot capacitor is a fixed 0.1 µF, 16 V, 10% part rather than a calculated one.
			this.SelectVirtualCapacitorForRole(ChannelNum, ElementRoles.CapacitorBoot, Math.Pow(10, -7), 16, ToleranceSpecifications.TenPercent);
            result.AddToUserMessage("Standard Parts Selection Complete.");
			return result;
		}

		protected override OperationResult CalculateSpecForCompensationSelection(DesignInput theInputsSpec, int ChannelNum,
			DesignPreference thePrefs)
		{
			OperationResult result; //resulting return of calculation.
			// This flag is never set to true, so only the else branch runs and the C8/R5 targets
			// are zeroed when those sockets exist.
			bool UseType3Comp = false;

            double PeakOutputVoltage = CalculatePeakOutputVoltage(ChannelNum);
            double Voltage1 = Capacitor.FindReasonableVoltageRatingForVoltage(PeakOutputVoltage); //Get the reasonable cap voltage rating

			//Actual calculations to be performed.
			//Information to be used Vout
			//Get the GainPhaseCalculator and use it to calc our values.
			GainPhaseCalculatorTPS54331 thisGainPhaseCalculator = (GainPhaseCalculatorTPS54331)this.RetrievePopulatedGainPhaseCalculator(this._Controller.ControllerType,
				ChannelNum);

			result = thisGainPhaseCalculator.CalcType2CompensationValuesForNewDesign();

			// On failure, all compensation sockets keep their previous targets.
			if (result.Success == false)
			{
				return result; //exit
			}

			Socket Sock;
			double roundedValue;
			//Get the values from the calculator now.
			roundedValue = DesignCalculations.FindStandardValueResistor(thisGainPhaseCalculator.R3,
				StandardValueOptions.FindSmaller);
			Sock = this.Channels.getSocket(ChannelNum, ElementRoles.ResistorCompR3);
			Sock.Target.ValueMax = roundedValue;
			Sock.Target.WattageMax = Resistor.SixteenthWatt;

			Sock = this.Channels.getSocket(ChannelNum, ElementRoles.CapacitorCompC6);
			Sock.Target.ValueMax = thisGainPhaseCalculator.C6;
			Sock.Target.ValueMax = DesignCalculations.FindStandardValueCapacitor(Sock.Target.ValueMax, StandardValueOptions.FindSmaller);
			Sock.Target.VoltageMax = PeakOutputVoltage;
			Sock.Target.VoltageRatingTarget = Voltage1;


			Sock = this.Channels.getSocket(ChannelNum, ElementRoles.CapacitorCompC7);
			Sock.Target.ValueMax = thisGainPhaseCalculator.C7;
			Sock.Target.ValueMax = DesignCalculations.FindStandardValueCapacitor(Sock.Target.ValueMax, StandardValueOptions.FindSmaller);
			Sock.Target.VoltageMax = PeakOutputVoltage;
			Sock.Target.VoltageRatingTarget = Voltage1;

			if (UseType3Comp)
			{
				roundedValue = DesignCalculations.FindStandardValueCapacitor(thisGainPhaseCalculator.C8, StandardValueOptions.FindClosest);
				Sock = this.Channels.getSocket(ChannelNum, ElementRoles.CapacitorCompC8);
				Sock.Target.ValueMax = roundedValue;
				Sock.Target.VoltageMax = PeakOutputVoltage;
				Sock.Target.VoltageRatingTarget = Voltage1;

				roundedValue = DesignCalculations.FindStandardValueResistor(thisGainPhaseCalculator.R5,
					StandardValueOptions.FindSmaller);
				Sock = this.Channels.getSocket(ChannelNum, ElementRoles.ResistorCompR5);
				Sock.Target.ValueMax = roundedValue;
				Sock.Target.WattageMax = Resistor.SixteenthWatt;
			}
			else
			{
				Sock = this.Channels.getSocket(ChannelNum, ElementRoles.CapacitorCompC8);
				// These sockets may not exist in this schematic, hence the null checks.
				if (Sock != null)
				{
					Sock.Target.ValueMax = 0;
				}

				Sock = this.Channels.getSocket(ChannelNum, ElementRoles.ResistorCompR5);
				if (Sock != null)
				{
					Sock.Target.ValueMax = 0;
				}
			}//end-if-else

			//Good result, return with result true.
			return new OperationResult(true, "\nCompensation Calculation Complete.");
		}//END-method

	}//END-subclass
}
