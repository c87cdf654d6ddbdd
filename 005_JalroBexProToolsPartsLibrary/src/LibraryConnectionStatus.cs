namespace JalroBex.ProTools.PartsLibrary
{
    /// <summary>
    /// Librart Connection Status
    /// </summary>
    public enum LibraryConnectionStatus
    {
        DataBaseDoesNotExist,

        CannotOpenDatabase,

        ConnectedToTheDatabase,

        IncompatibleLibrary
    }
}
