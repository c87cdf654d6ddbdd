/*
 * Holds one message text and its DesignMessageTypes category. Both constructors store an empty
 * string in place of a null or empty text, so Message is non-null right after construction.
 */
using System;

namespace SwitcherPro.BusinessLayer.Design
{
    /// <summary>
    /// Class that is used to create User Messages
    /// </summary>
    public class UserMessage
    {
        public string Message;
        public DesignMessageTypes Type;

        public UserMessage(string _Message, DesignMessageTypes _Type)
        {
            if (string.IsNullOrEmpty(_Message) == false)
                this.Message = _Message;
            else this.Message = "";
            this.Type = _Type;
        }

        /// <summary>
        /// Defaults the category to GeneralMessage.
        /// </summary>
        public UserMessage(string _Message)
        {
            if (string.IsNullOrEmpty(_Message) == false)
                this.Message = _Message;
            else this.Message = "";
            this.Type = DesignMessageTypes.GeneralMessage;
        }

        /// <summary>
        /// Copies through the two-argument constructor, so the empty-text rule is applied again.
        /// </summary>
        public UserMessage Clone()
        {
            return new UserMessage(this.Message, this.Type);

        }
    }
}
