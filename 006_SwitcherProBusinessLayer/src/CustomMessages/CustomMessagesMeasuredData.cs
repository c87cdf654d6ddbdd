/*
 * Adds informational notices saying that the efficiency graph, and optionally the loop graph, are
 * valid only for the EVM named at construction. The efficiency notice is always added. The loop
 * notice is added only when the constructor's flag was true. The design inputs, channels and
 * channel number are not read.
 */
using SwitcherPro.BusinessLayer.Design;
using SwitcherPro.BusinessLayer.Enumerations;
using SwitcherPro.BusinessLayer.Mathematics;

namespace SwitcherPro.BusinessLayer.CustomMessages
{
	public class CustomMessagesMeasuredData : ICustomMessages
	{
		string _evmName = string.Empty;
		bool _showLoopMessage;

		public CustomMessagesMeasuredData(string evmName, bool showLoopMessage)
		{
			_evmName = evmName;
			_showLoopMessage = showLoopMessage;
		}

		public void GetCustomMessages(DesignInput inputs, ElementChannels elChannels, int channelNum, ref DesignMessages _DesignMessages)
		{
			_DesignMessages.Add("The displayed efficiency graph is only valid for the " + _evmName + ".  Modifications to the EVM design will affect this efficiency data.", DesignMessage.DesignMessageTypes.Info, DesignMessage.DesignMesssageCategory.Efficiency);
			if (_showLoopMessage)
			{
				_DesignMessages.Add("The displayed loop graph is only valid for the " + _evmName + ".  Modifications to the EVM design will affect this loop data.", DesignMessage.DesignMessageTypes.Info, DesignMessage.DesignMesssageCategory.General);
			}
		}
	}
}
