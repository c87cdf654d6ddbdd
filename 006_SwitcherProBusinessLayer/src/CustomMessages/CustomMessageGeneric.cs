using System;
using System.Collections.Generic;
using SwitcherPro.BusinessLayer.Design;

namespace SwitcherPro.BusinessLayer.CustomMessages
{
    /// <summary>
    /// Carries a fixed set of design messages keyed by message category and adds them to a
    /// channel's message list on request. Each constructor fills the map in its own way: adopting a
    /// caller's dictionary, adding one category and message pair, or keying one message by its own
    /// Category. GetCustomMessages then copies every entry into the DesignMessages list, tagged
    /// with the given channel number. Only one message can exist per category.
    /// </summary>
    public class CustomMessageGeneric : ICustomMessages
    {
        IDictionary<DesignMessage.DesignMesssageCategory, DesignMessage> messageDictionary =
            new Dictionary<DesignMessage.DesignMesssageCategory, DesignMessage>();

        /// <summary>
        /// The field ends up referring to the caller's dictionary instance rather than a copy, so
        /// later changes the caller makes to it are seen by GetCustomMessages.
        /// </summary>
        public CustomMessageGeneric(IDictionary<DesignMessage.DesignMesssageCategory, DesignMessage> messageDictionary)
        {
            this.messageDictionary.Clear();
            this.messageDictionary = messageDictionary;
        }

        public CustomMessageGeneric(DesignMessage.DesignMesssageCategory messageCategory, DesignMessage designMessage)
        {
            if (!messageDictionary.ContainsKey(messageCategory))
            {
                messageDictionary.Add(messageCategory, designMessage);
            }
            else
            {
                throw new ArgumentException(
                    "Custom message dictionary already contains a key with message category " + messageCategory);
            }
        }

        /// <summary>
        /// The key is taken from the message's own Category, so this is the single-message form
        /// that needs no separate category.
        /// </summary>
        public CustomMessageGeneric(DesignMessage designMessage)
        {
            if (!messageDictionary.ContainsKey(designMessage.Category))
            {
                messageDictionary.Add(designMessage.Category, designMessage);
            }
            else
            {
                throw new ArgumentException("Custom message dictionary already contains a key with message category " +
                                            designMessage.Category);
            }
        }

        /// <summary>
        /// Adds each entry's text and type under its category for channelNum, in the dictionary's
        /// enumeration order; the list is changed only through Add.
        /// </summary>
        public void GetCustomMessages(DesignInput inputs, ElementChannels elChannels, int channelNum,
            ref DesignMessages _DesignMessageList)
        {
            foreach (KeyValuePair<DesignMessage.DesignMesssageCategory, DesignMessage> pair in messageDictionary)
            {
                _DesignMessageList.Add(pair.Value.Text, pair.Value.Type, pair.Key, channelNum);
            }
        }
    }
}
