using System;
using System.Collections.Generic;

namespace JalroBex.ProTools.PartsLibrary
{
    internal partial class LibraryManagerWeb
    {
        /// <summary>
        /// Not implemented for the web edition, as for the desktop one.
        /// </summary>
        public List<string> GetLibraryPathOrderedByPreferenceLevels()
        {
            throw new NotImplementedException();
        }
    }
}
