using System;

namespace SwitcherPro.BusinessLayer.Design
{
    /// <summary>
    /// This Class is used to create Design Advisor messages. This class also provides 
    /// methods so that the messages can be sorted by their Type.
    /// </summary>
    [Serializable()]
    public class DesignMessage : IComparable
    {
        #region Fields

        /// <summary>
        /// Stores the Message Text.
        /// This field is set at the time the object is created and is a public
        /// getter and setter.
        /// </summary>
        private String _text;

        /// <summary>
        /// Stores the Message Type.
        /// This field is set at the time the object is created and is a public
        /// getter and setter.
        /// </summary>
        private DesignMessageTypes _type;

        /// <summary>
        /// Store the Category of the Message.
        /// This is used to better determine what the message is for 
        /// when parsing through a list of messages.
        /// </summary>
        private DesignMesssageCategory _category;

        /// <summary>
        /// Store the Channel Number that the Message pertains to.
        /// Channel Numbers are base zero value, and should match
        ///  the channel of the given design.
        /// </summary>
        private Int32 _channelNum;

        #endregion

        #region Public Properties

        /// <summary>
        /// Use this to Get or Set the ChannelNumber.
        /// This value should be zero based.
        /// Negative values are ignored.
        /// </summary>
        public Int32 ChannelNum
        {
            get { return _channelNum; }
            set 
            { 
                // A negative value leaves the previous channel unchanged instead of raising an
                // error, so a bad channel number silently keeps the old one, or zero on a new
                // message.
                if (value >= 0)
                {
                    _channelNum = value; 
                }
            }
        }

        /// <summary>
        /// Use this to Get or Set the Message Text.
        /// The Setter will clear the previous Text if given a NULL value.
        /// </summary>
        public String Text
        {
            get { return _text; }
            set 
            {
                // Text is never null after the setter runs, so callers can concatenate or compare
                // it without a null check.
                if (value == null)
                {
                    _text = "";
                }
                else
                {
                    _text = value; 
                }
            }
        }

        /// <summary>
        /// Use this to Get Or Set the Message Type.
        /// </summary>
        public DesignMessageTypes Type
        {
            get { return _type; }
            set { _type = value; }
        }

        /// <summary>
        /// Use this to Get or Set the Message Category.
        /// </summary>
        public DesignMesssageCategory Category
        {
            get { return _category; }
            set { _category = value; }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Create a Simple Design Messages.
        /// To create a completed message use other Constructors 
        /// or specfify all properties.
        /// </summary>
        public DesignMessage()
        {
            _text = "";
            _type = DesignMessageTypes.None;
            _category = DesignMesssageCategory.General;
            _channelNum = 0;
        }

        /// <summary>
        /// Create a Message with the Specified Parameters.
        /// </summary>
        /// <param name="MessageText">The Message Text.</param>
        /// <param name="Type">The Message Type.</param>
        /// <param name="Category">The Message Category.</param>
        /// <param name="ChannelNum">The Channel Number the Message Pertains.</param>
        public DesignMessage(String MessageText, DesignMessageTypes Type, 
            DesignMesssageCategory Category, Int32 ChannelNum)
        {
            // Assigning through the properties applies the same rules as the setters: a null text
            // becomes empty and a negative channel is dropped, leaving the field at its default of
            // zero.
            this.Type = Type;
            this.Text = MessageText;
            this.Category = Category;
            this.ChannelNum = ChannelNum;
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// This Creates a new DesignMessage object with the same Values as THIS object.
        /// </summary>
        /// <returns>DesignMessageObject.</returns>
        public DesignMessage Clone()
        {
            // Going through the constructor keeps every rule of the setters. All four fields are
            // strings, enums or integers, so the copy shares nothing that can be changed.
            return new DesignMessage(this.Text, this.Type, this.Category, this.ChannelNum);
        }

        #endregion
        
        #region Implement IComparable

        /// <summary>
        /// This Method Compares the TypeValue of another DesignMessage with the 
        /// Current Instance, and Returns -1, 0, or 1 depending on what the relationship is.
        /// </summary>
        /// <param name="obj">The DesignMessage to compare to.</param>
        /// <returns>-1, 0, or 1 Depending on the Comparisons</returns>
        public Int32 CompareTo(Object obj)
        {
            // Anything that is not a DesignMessage, null included, compares as equal, so a sort
            // over a mixed list leaves those items where the sort puts them.
            if (!(obj is DesignMessage))
            {
                return 0;
            }
            DesignMessage dm = (DesignMessage)obj;

            // The order runs by severity and not by the numeric enum values: Error first, then
            // Warning, then Info, then None. A sort using this comparison places an Error ahead of
            // a Warning even though Error is 2 and Warning is 3.
            if (Type == dm.Type)
            {
                return 0;
            }
            else
            {
                //Compare
                if (dm.Type == DesignMessageTypes.Error)
                {
                    return 1;
                }
                else if (Type == DesignMessageTypes.Error)
                {
                    return -1;
                }
                else if (dm.Type == DesignMessageTypes.Warning)
                {
                    return 1;
                }
                else if (Type == DesignMessageTypes.Warning)
                {
                    return -1;
                }
                else if (dm.Type == DesignMessageTypes.Info)
                {
                    return 1;
                }
                else if (Type == DesignMessageTypes.Info)
                {
                    return -1;
                }
            }
            // This is reached only when neither type is Error, Warning or Info, meaning both are
            // None or both are values outside the enum, and it treats them as equal.
            return 0;
        }
        #endregion

        #region Messages Types and Categories
        /// <summary>
        /// This Enumeration defines the DesignMessage Types.
        /// </summary>
        public enum DesignMessageTypes
        {
            /// <summary>
            /// This is the Default Value for a Message Type, and indicates that it has not been 
            /// categorized.
            /// </summary>
            None = -1,
            /// <summary>
            /// Indicates an Information Type Message.
            /// </summary>
            Info = 1,
            /// <summary>
            /// Indicates an Error Type Message.
            /// </summary>
            Error = 2,
            /// <summary>
            /// Indicates a Warning Type Message.
            /// </summary>
            Warning = 3
        }


        /// <summary>
        /// This Enumeration Defines the DesignMessage Categories.
        /// </summary>
        public enum DesignMesssageCategory
        {
            /// <summary>
            /// General is zero, so it is the default for a category field that was never set.
            /// Inserting a member anywhere but the end shifts the values of every member after it.
            /// </summary>
            General = 0,
            DiodeRectifierVoltageDrop,
            DutyCycle,
            MosFETHighSideJunctTemp,
            MosFETLowSideJunctTemp,
            DiodeRectifierJunctTemp,
            GainMargin,
            GainCross,
            PhaseMargin,
            PhaseMarginIntComp,
            WhatIf,
            RMSCurrent,
            CompensationExceedsErrorAmplifier,
            CompensationFailure,
            VoltageRating,
            Inductor,
            Capacitor,
            IncompatibleComponent,
            InputCheck,
            Efficiency,
            NRND,
            Resistor,
            ControllerNRND
        }

        /// <summary>
        /// Message ids; Default is channel 0, the channel a message without one belongs to.
        /// </summary>
        public enum MessageIds
        {
            Default = 0
        }

        #endregion
    }
}
