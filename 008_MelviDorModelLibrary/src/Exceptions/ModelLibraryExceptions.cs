using System;

namespace MelviDor.ModelLibrary.Exceptions
{
    /// <summary>
    /// Thrown when Model.ModelLibraryPath is read before it was set.
    /// </summary>
    public class ModelLibraryPathNotSetException : Exception
    {
        public ModelLibraryPathNotSetException(string message) : base(message) { }
    }

    /// <summary>
    /// Thrown when a part number, simulator or model type name is missing.
    /// </summary>
    public class MissingDataException : Exception
    {
        public MissingDataException(string message) : base(message) { }
    }

    /// <summary>
    /// Thrown when no model file exists for a part, simulator and model type.
    /// </summary>
    public class ModelNotFoundException : Exception
    {
        public ModelNotFoundException(string message) : base(message) { }
    }

    /// <summary>
    /// Thrown when a simulator or model type name matches no enumeration value.
    /// </summary>
    public class UnableToConvertEnumNameException : Exception
    {
        public UnableToConvertEnumNameException(string message) : base(message) { }
    }

    /// <summary>
    /// Thrown when a model file holds no .SUBCKT line.
    /// </summary>
    public class NoSubCircuitFoundInModelFileException : Exception
    {
        public NoSubCircuitFoundInModelFileException(string message) : base(message) { }
    }
}
