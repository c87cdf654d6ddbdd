namespace JalroBex.ProTools.PartsLibrary
{
    /// <summary>
    /// Indicate what kind of library it should be for
    /// </summary>
    public enum LibraryType
    {
        /// <summary>
        /// The values are set explicitly, so these numbers must not change if they are stored or
        /// compared as integers.
        /// </summary>
        NotSet = 0,

        SystemPartsLibrary = 1,

        TIVendorpartsLibrary = 2,

        UserPartsLibrary = 3
    }
}
