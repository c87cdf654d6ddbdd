/*
 * Exposes library paths ordered by preference level, plus the backing LibraryManager instance.
 */
using System;
using System.Collections.Generic;

namespace JalroBex.ProTools.PartsLibrary
{
    internal interface ILibraryManager
    {
        List<String> GetLibraryPathOrderedByPreferenceLevels();

        LibraryManager LibraryManger
        {
            get;
        }
        
    }
}
