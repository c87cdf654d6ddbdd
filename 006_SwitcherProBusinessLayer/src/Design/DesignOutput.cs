/*
 * Holds the outcome of a design run: a design ID, where -1 marks failure, and an ordered list of
 * user messages. Constructors set the ID and optionally a first message. The + operator merges
 * another output into the left one, taking its ID and appending its messages. Text properties
 * render the list whole, or split by message type with primary and secondary messages placed ahead
 * of the full trace.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using SwitcherPro.BusinessLayer.Design;

namespace SwitcherPro.BusinessLayer.Design
{
	public class DesignOutput
	{
		private Int32 _designID = -1;
		public Int32 DesignId
		{
			get { return _designID; }
			set
			{
				// Any negative value is stored as -1, so ErrorOccurred is true for every negative
				// ID; e.g. -5 is kept as -1.
				if (value >= 0)
				{
					_designID = value;
				}
				else
				{
					_designID = -1;
				}
			}
		}

		public Boolean ErrorOccurred
		{
			get
			{
				if (_designID == -1)
				{ return true; }
				else
				{ return false; }
			}
		}

		List<UserMessage> MessageList;
		/// <summary>
		/// The message list starts with room for 30 entries and grows beyond that as needed.
		/// </summary>
		public DesignOutput(Int32 ID)
		{
			MessageList = new List<UserMessage>(30);
			this.DesignId = ID;
		}

		public DesignOutput(Int32 ID, String SingleMessage)
		{
			this.DesignId = ID;
			MessageList = new List<UserMessage>(30);
			MessageList.Add(new UserMessage(SingleMessage, DesignMessageTypes.GeneralMessage));
		}

		/// <summary>
		/// An output built from a message alone always carries ID -1 and so reports an error.
		/// </summary>
		public DesignOutput(String SingleMessage)
		{
			this.DesignId = -1;
			MessageList = new List<UserMessage>(30);
			MessageList.Add(new UserMessage(SingleMessage, DesignMessageTypes.GeneralMessage));
		}

		public DesignOutput(Int32 ID, UserMessage Message)
		{
			this.DesignId = ID;
			MessageList = new List<UserMessage>(30);
			MessageList.Add(Message);
		}

		/// <summary>
		/// This changes and returns lhs itself rather than a new object, so a + b alters a. The ID
		/// of rhs, including -1, overwrites the ID of lhs, and the message objects of rhs are added
		/// by reference.
		/// </summary>
		public static DesignOutput operator +(DesignOutput lhs, DesignOutput rhs)
		{
			lhs.DesignId = rhs.DesignId;
			for (int n = 0; n < rhs.MessageList.Count; n++)
			{ lhs.AddUserMessage(rhs.MessageList[n]); }
			return lhs;
		}

		/// <summary>
		/// Null strings are ignored. This overload leaves the message type to the single-argument
		/// UserMessage constructor.
		/// </summary>
		public void AddUserMessage(String SingleMessage)
		{
			if (SingleMessage != null)
			{
				this.MessageList.Add(new UserMessage(SingleMessage));
			}
		}

		public void AddUserMessage(String SingleMessage, DesignMessageTypes messageType)
		{
			if (SingleMessage != null)
			{
				this.MessageList.Add(new UserMessage(SingleMessage, messageType));
			}
		}

		public void AddUserMessage(UserMessage Message)
		{
			if (Message != null)
			{
				this.MessageList.Add(Message);
			}
		}

		public String AllMessages
		{
			get
			{
				System.Text.StringBuilder ReturnMessage = new StringBuilder();
				for (int n = 0; n < MessageList.Count; n++)
				{
					ReturnMessage.AppendLine(MessageList[n].Message);
				}
				return ReturnMessage.ToString();
			}
		}

		/// <summary>
		/// Returns a new list built from each message's Clone(), so adding or removing entries in
		/// it leaves this output's list unchanged.
		/// </summary>
		public List<UserMessage> ListOfAllMessages()
		{
			return CopyMessages();
		}

		private List<UserMessage> CopyMessages()
		{
			List<UserMessage> NewList = new List<UserMessage>(this.MessageList.Count);
			for (int MN = 0; MN < this.MessageList.Count; MN++)
			{
				NewList.Add(this.MessageList[MN].Clone());
			}
			return NewList;
		}

		public String AllMessagesWithPrimaryOnTop
		{
			get
			{
				System.Text.StringBuilder ReturnMessage = new StringBuilder();

				// The primary and secondary summaries come first, followed by a banner and then
				// every message in insertion order.
				ReturnMessage.AppendLine(PrimaryMessages);
				ReturnMessage.AppendLine(SecondaryMessages);
				ReturnMessage.AppendLine("************Detailed Design Event Trace************");
				ReturnMessage.AppendLine("");
				ReturnMessage.AppendLine(AllMessages);
				return ReturnMessage.ToString();
			}
		}

		public String PrimaryMessages
		{
			get
			{
				System.Text.StringBuilder ReturnMessage = new StringBuilder();

				// With no messages the result is empty. With messages but none of them primary, it
				// reports "Design Halted!".
				if (this.MessageList.Count <= 0)
				{ 
					return ""; 
				}
				for (int i = 0; i < this.MessageList.Count; i++)
				{
					if (this.MessageList[i].Type == DesignMessageTypes.PrimaryMessage)
					{ 
						ReturnMessage.AppendLine(this.MessageList[i].Message);
					}
				}
				if (String.IsNullOrEmpty(ReturnMessage.ToString()))
				{
					ReturnMessage.AppendLine("Design Halted!");
				}
				return ReturnMessage.ToString();
			}
		}

		public String SecondaryMessages
		{
			get
			{
                System.Text.StringBuilder ReturnMessage = new StringBuilder();
                // Unlike PrimaryMessages, this has no fallback text and returns an empty string
                // when there are no secondary messages.
                if (this.MessageList.Count <= 0)
				{ 
					return ""; 
				}
				for (int i = 0; i < this.MessageList.Count; i++)
				{
					if (this.MessageList[i].Type == DesignMessageTypes.SecondaryMessage)
					{
                        ReturnMessage.AppendLine(this.MessageList[i].Message); 
					}
				}
                
                return ReturnMessage.ToString();
			}
		}
		
		public void ClearUserMessages()
		{
			if (this.MessageList.Count > 0)
			{ this.MessageList.Clear(); }
		}
	}
}
