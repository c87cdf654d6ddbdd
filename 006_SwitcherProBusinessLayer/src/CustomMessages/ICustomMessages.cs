using SwitcherPro.BusinessLayer.Design;

namespace SwitcherPro.BusinessLayer.CustomMessages
{
    /// <summary>
    /// Interface to retrieve messages assocaited with a particular valuedevice.
    /// </summary>
    public interface ICustomMessages
    {
        /// <summary>
        /// gets the error and warning messages.
        /// </summary>
        /// <param name="inputs">Defines the design inputs</param>
        /// <param name="elChannels">Defines the element channels</param>
        /// <param name="channelNum">Unique identifier for the channel.</param>
        /// <param name="_DesignMessageList">List of the design messages.</param>
	    void GetCustomMessages(DesignInput inputs , ElementChannels elChannels , int channelNum,
            ref DesignMessages _DesignMessageList);
		
    }
}
