/*
 * Carries a success flag and a user message held in a StringBuilder, so later steps can append
 * lines to it. Results from a chain of operations are merged with the + operator.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace SwitcherPro.BusinessLayer.Design
{

    /// <summary>
    /// Class to indicate results of an operation (i.e. design an element) and provide
    /// a failure message when appropriate.
    /// </summary>
    public class OperationResult
    {

        private bool _Successful;
        protected StringBuilder _MessageToUser ;


        public OperationResult(bool _Success, String _UserMessage)
        {
            _MessageToUser = new StringBuilder(_UserMessage);
            this.Success = _Success;
        }
        /// <summary>
        /// With no arguments the result starts as a failure carrying "Operation Failed".
        /// </summary>
        public OperationResult()
        {
            _MessageToUser = new StringBuilder("Operation Failed");
            this._Successful = false;
        }
        public void AddToUserMessage(string AdditionalMsg)
        {
            this._MessageToUser.Append("\n" + AdditionalMsg);

        }

        public void AddToUserMessageNoLineBreak(string AdditionalMsg)
        {
            this._MessageToUser.Append(AdditionalMsg );

        }


        /// <summary>
        /// To be used to convey any messages to the user about a particular design result.
        /// </summary>
        public string UserMessage
        {
            get
            {
                return this._MessageToUser.ToString();
            }
            set
            {
                // Null is ignored and the old text is kept. Any other value replaces the whole
                // message rather than appending to it.
                if (value != null)
                {
                    if (this._MessageToUser.Length > 0)
                    {
                        this._MessageToUser.Remove(0, this._MessageToUser.Length);
                    }
                    this._MessageToUser.Append(value);
                        
                }
            }
        }

        public bool Success
        {
            get
            {
                return this._Successful;
            }
            set
            {
                this._Successful = value;
            }
        }


        /// <summary>
        /// Mutates and returns lhs itself. Its flag is overwritten by rhs's flag, not combined with
        /// it, and rhs's message follows on a new line. So (true, "A") + (false, "B") leaves lhs
        /// false with "A\nB".
        /// </summary>
        public static OperationResult operator +(OperationResult lhs, OperationResult rhs)
        {
            lhs.Success = rhs.Success;
            lhs.AddToUserMessage(rhs.UserMessage);
            return lhs;
        }
    }
}
