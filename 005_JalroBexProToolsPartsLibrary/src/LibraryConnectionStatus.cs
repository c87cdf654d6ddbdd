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

        IncompatibleLibrary,

        /// <summary>
        /// The user library has no file yet; it is made from the parts template on the first write.
        /// </summary>
        NoDatabaseFilePath = DataBaseDoesNotExist
    }
}
