/*
 * Appends two fixed informational messages to the design's message collection, one under the
 * GainCross category and one under Efficiency.
 */
using SwitcherPro.BusinessLayer.Design;

namespace SwitcherPro.BusinessLayer.CustomMessages
{
    public class CustomMessagesPfmModeBase : ICustomMessages
    {
        #region Methods

        /// <summary>
        /// Ignores inputs, elChannels and channelNum and checks nothing already present, so each
        /// call appends both messages; CustomMessagesTPS61240 calls it after rewriting its
        /// duty-cycle message.
        /// </summary>
        public void GetCustomMessages(DesignInput inputs, ElementChannels elChannels, int channelNum, ref DesignMessages _DesignMessages)
        {
            _DesignMessages.Add(("This application currently does not support simulation in PFM mode."), DesignMessage.DesignMessageTypes.Info, DesignMessage.DesignMesssageCategory.GainCross, 0);
            _DesignMessages.Add("Higher efficiencies are possible on the device in the PFM mode at light loads.", DesignMessage.DesignMessageTypes.Info, DesignMessage.DesignMesssageCategory.Efficiency, 0);
        }

        #endregion
    }
}
