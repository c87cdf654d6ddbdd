namespace JalroBex.ProTools.PartsLibrary
{
    /// <summary>
    /// Library File Format or version of the library agains a perticular application.
    /// usefull for cross compatibility checks.
    /// </summary>
    public enum LibraryFileFormatCompatibilityStatus
    {
        /// <summary>
        /// Unknown is the first member and so the default value, meaning compatibility has not been
        /// determined.
        /// </summary>
        Unknown,

        CurrentReadWrite,

        OlderReadWrite,

        NewerReadWrite,

        OlderUnSupported,

        NewerUnSupported
    }
}
