/*
 * Gathers warnings, errors and notes for a channel. It checks the inductor and output capacitance
 * against the controller's min/max limits and requires ceramic input and output capacitors. It
 * also limits maximum output current within input-voltage bands for certain controller types.
 * GetCustomMessages runs its own checks, then GenerateUserInputCheckMessage, then the base class's
 * checks, so messages are added in that order. The inductor and controller come from the given
 * channel, but the capacitors and the voltage/current inputs come from channel 0.
 */
using System;
using SwitcherPro.BusinessLayer.Design;
using SwitcherPro.BusinessLayer.Enumerations;
using SwitcherPro.BusinessLayer.Mathematics;

namespace SwitcherPro.BusinessLayer.CustomMessages
{
	public class   CustomMessagesTPS6224x: CustomMessagesPfmModeBase, ICustomMessages
	{
		/// <summary>
		/// This method gathers custom messages and errors for Switcher-Pro and places them into the _DesignMessages collection parameter.
		/// </summary>
		/// <param name="inputs">Initialized inputs.  The application calls this method after the final set of calculations.</param>
		/// <param name="channelNum"></param>
		/// <param name="_DesignMessages">This object is where you place errors, warnings, and general information about design</param>
		public void GetCustomMessages(SwitcherPro.BusinessLayer.Design.DesignInput inputs, ElementChannels elChannels, int channelNum, ref DesignMessages _DesignMessages)
		{
			// The controller supplies the allowed inductance and output-capacitance ranges used by
			// the checks below.
			Inductor inductor = (Inductor)elChannels.getSocketComponent(channelNum, ElementRoles.Inductor);
			SwitcherPro.BusinessLayer.Design.Controller controller = (SwitcherPro.BusinessLayer.Design.Controller)elChannels.getSocketComponent(channelNum, ElementRoles.Controller);

			if (inductor != null)
			{
				// At most one of the larger/smaller warnings fires. A value exactly equal to a
				// limit passes. Both messages show the full min–max range, formatted by Formatter.
				if (inductor.Value > controller.InductanceMax)
				{
					string message = "Inductor value is larger than specified range for this device. According to data sheet it should be between {0} and {1}.";
					_DesignMessages.Add(String.Format(message, Formatter.FormatInductorValueUserFriendly(controller.InductanceMin.ToString()), Formatter.FormatInductorValueUserFriendly(controller.InductanceMax.ToString())), DesignMessage.DesignMessageTypes.Warning, DesignMessage.DesignMesssageCategory.Inductor);

				}
				else if (inductor.Value < controller.InductanceMin)
				{
					string message = "Inductor value is smaller than specified range for this device. According to data sheet it should be between {0} and {1}.";
					_DesignMessages.Add(String.Format(message, Formatter.FormatInductorValueUserFriendly(controller.InductanceMin.ToString()), Formatter.FormatInductorValueUserFriendly(controller.InductanceMax.ToString())), DesignMessage.DesignMessageTypes.Warning, DesignMessage.DesignMesssageCategory.Inductor);
				}
			}


			// Capacitors are read from channel 0 regardless of channelNum. An empty socket skips
			// its checks.
			Capacitor capacitorInHighFreq = (Capacitor)elChannels.getSocketComponent(0, ElementRoles.CapacitorInHighFreq);

			if (capacitorInHighFreq != null && capacitorInHighFreq.ElementType != ElementTypes.CapCeramic)
			{
				string capacitorInHighFreqTypeError = "Only ceramic input capacitors are recommended for this design.";
				_DesignMessages.Add(capacitorInHighFreqTypeError, DesignMessage.DesignMessageTypes.Error, DesignMessage.DesignMesssageCategory.IncompatibleComponent);
			}

			Capacitor capacitorOutBulk = (Capacitor)elChannels.getSocketComponent(0, ElementRoles.CapacitorOutBulk);

			if (capacitorOutBulk != null)
			{
				// The type check and the range check are independent, so a non-ceramic,
				// out-of-range capacitor yields both an error and a warning.
				if (capacitorOutBulk.ElementType != ElementTypes.CapCeramic)
				{
					string capacitorOutBoostTypeError = "Only ceramic output capacitors are recommended for this design.";
					_DesignMessages.Add(capacitorOutBoostTypeError, DesignMessage.DesignMessageTypes.Error, DesignMessage.DesignMesssageCategory.IncompatibleComponent);
				}

				if (capacitorOutBulk.Value > controller.CapacitanceOutputMax)
				{
					string message = "Output Capacitance value is larger than specified range for this device. According to data sheet it should be between {0} and {1}.";
					_DesignMessages.Add(String.Format(message, Formatter.FormatCapacitorValueUserFriendly(controller.CapacitanceOutputMin.ToString()), Formatter.FormatCapacitorValueUserFriendly(controller.CapacitanceOutputMax.ToString())), DesignMessage.DesignMessageTypes.Warning, DesignMessage.DesignMesssageCategory.Capacitor);
				}
				else if (capacitorOutBulk.Value < controller.CapacitanceOutputMin)
				{
					string message = "Output Capacitance value is smaller than specified range for this device. According to data sheet it should be between {0} and {1}.";
					_DesignMessages.Add(String.Format(message, Formatter.FormatCapacitorValueUserFriendly(controller.CapacitanceOutputMin.ToString()), Formatter.FormatCapacitorValueUserFriendly(controller.CapacitanceOutputMax.ToString())), DesignMessage.DesignMessageTypes.Warning, DesignMessage.DesignMesssageCategory.Capacitor);
				}
			}

			// This PFM note is added on every call, whatever the parts.
			_DesignMessages.Add("This application currently does not support simulation in PFM mode.", DesignMessage.DesignMessageTypes.Info, DesignMessage.DesignMesssageCategory.GainCross);

			// Runs the current-limit checks before the base class adds its messages.
			this.GenerateUserInputCheckMessage(inputs, elChannels, channelNum, ref _DesignMessages);

			base.GetCustomMessages(inputs, elChannels, channelNum, ref _DesignMessages);
		}
		
		public void GenerateUserInputCheckMessage(DesignInput inputs, ElementChannels elChannels, int channelNum, ref DesignMessages _DesignMessages)
		{
			// Voltages and current come from channel 0 while the controller comes from channelNum.
			DesignInputChannel channel = inputs.GetChannel(0);
			double vin_min = channel.VinMin;
			double Iout_max = channel.IoutMax;
			double vin_max = channel.VinMax;
			SwitcherPro.BusinessLayer.Design.Controller ctrlr = (SwitcherPro.BusinessLayer.Design.Controller)elChannels.getSocketComponent(channelNum, ElementRoles.Controller);

			// Each band is half-open, for example [2.5, 2.7). It matches when either VinMin or
			// VinMax lies inside it; only these two endpoints are tested. For example, a TPS62290
			// with VinMin 2.6, VinMax 5.0 and IoutMax 0.8 matches through VinMin, and since 0.8 >
			// 0.6 it adds the error.
			if (ctrlr.ControllerType == ControllerTypes.TPS62290 || ctrlr.ControllerType == ControllerTypes.TPS62291 || ctrlr.ControllerType == ControllerTypes.TPS62293)
			{
				if ((vin_max >= 2.5 && vin_max < 2.7) || (vin_min >= 2.5 && vin_min < 2.7))
				{
					if (Iout_max > 0.6)
					{
						_DesignMessages.Add("As per the data sheet Iout should be less than or equal to 0.6A for input voltages between 2.5 to 2.69V.", DesignMessage.DesignMessageTypes.Error, DesignMessage.DesignMesssageCategory.General);
					}

				}

				// The bands are checked separately, so VinMin 2.4, VinMax 2.6 and IoutMax 0.7 adds
				// both the 0.6 A and the 0.3 A errors.
				if ((vin_max >= 2.3 && vin_max < 2.5) || (vin_min >= 2.3 && vin_min < 2.5))
				{
					if (Iout_max > 0.3)
					{
						_DesignMessages.Add("As per the data sheet Iout should be less than or equal to 0.3A for input voltages between 2.3 to 2.49V.", DesignMessage.DesignMessageTypes.Error, DesignMessage.DesignMesssageCategory.General);
					}
				}
			}

			// This group checks only the lowest band, [2, 2.3), with a 0.15 A limit.
			if (ctrlr.ControllerType == ControllerTypes.TPS62240 || ctrlr.ControllerType == ControllerTypes.TPS62242 || ctrlr.ControllerType == ControllerTypes.TPS62243)
			{
				if ((vin_max >= 2 && vin_max < 2.3) || (vin_min >= 2 && vin_min < 2.3))
				{
					if (Iout_max > 0.15)
					{
						_DesignMessages.Add("As per the data sheet Iout should be less than or equal to 0.15A for input voltages between 2 to 2.29V.", DesignMessage.DesignMessageTypes.Error, DesignMessage.DesignMesssageCategory.General);
					}
				}
				
			}

			// This group checks the [2.3, 2.5) and [2, 2.3) bands. Controller types outside the
			// three listed groups get no current-limit messages.
			if (ctrlr.ControllerType == ControllerTypes.TPS62260 || ctrlr.ControllerType == ControllerTypes.TPS62262 || ctrlr.ControllerType == ControllerTypes.TPS62263)
			{
				if ((vin_max >= 2.3 && vin_max < 2.5) || (vin_min >= 2.3 && vin_min < 2.5))
				{
					if (Iout_max > 0.3)
					{
						_DesignMessages.Add("As per the data sheet Iout should be less than or equal to 0.3A for input voltages between 2.3 to 2.49V.", DesignMessage.DesignMessageTypes.Error, DesignMessage.DesignMesssageCategory.General);
					}
				}

				if ((vin_max >= 2 && vin_max < 2.3) || (vin_min >= 2 && vin_min < 2.3))
				{
					if (Iout_max > 0.15)
					{
						_DesignMessages.Add("As per the data sheet Iout should be less than or equal to 0.15A for input voltages between 2 to 2.29V.", DesignMessage.DesignMessageTypes.Error, DesignMessage.DesignMesssageCategory.General);
					}
				}

			}
		}

	}
}
