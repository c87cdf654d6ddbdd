using System;

namespace SwitcherPro.CustomExceptions
{
    /// <summary>
    /// Thrown when a value is outside the range its rule allows.
    /// </summary>
    public class ValidationException : Exception
    {
        public ValidationException(string message) : base(message) { }
    }

    /// <summary>
    /// Thrown when an enumeration value has no case in the code that handles it.
    /// </summary>
    public class UnknownEnumException : Exception
    {
        public UnknownEnumException(string message) : base(message) { }
    }

    /// <summary>
    /// Thrown when the business layer meets a state it cannot go on from.
    /// </summary>
    public class BusinessLayerException : Exception
    {
        public BusinessLayerException(string message) : base(message) { }
    }

    /// <summary>
    /// Thrown when the power stage holds neither or both of a low-side MOSFET and a diode.
    /// </summary>
    public class IncompleteLowSideComponentInfoException : Exception
    {
        public IncompleteLowSideComponentInfoException(string message) : base(message) { }
    }
}
