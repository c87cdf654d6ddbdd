/*
 * Carries the outcome of an operation as a success flag and a message. Only code in this assembly
 * can create one or change either value, while any caller may read them.
 */
namespace JalroBex.ProTools.PartsLibrary
{
    /// <summary>
    /// Class definition for Operational Result
    /// </summary>
    public class OperationalResult
    {
        private bool _success;
        private string _message;

        internal OperationalResult(bool success, string message)
        {
            _success = success;
            _message = message;
        }

        public bool IsSuccess
        {
            get
            {
                return _success;
            }
            internal set
            {
                _success = value;
            }
        }

        public string Message
        {
            get
            {
                return _message;
            }
            internal set
            {
                _message = value;
            }
        }

    }
}
