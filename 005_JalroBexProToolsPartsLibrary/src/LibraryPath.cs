namespace JalroBex.ProTools.PartsLibrary
{
    /// <summary>
    /// Class name:		JalroBex.ProTools.PartsLibrary.LibraryPath
    /// </summary>
    public class LibraryPath
    {
    }
}
