/*
 * Exposes four placeholder GUIDs held by the parts library's repository as static read-only
 * properties. Each property reads LibraryManager.Instance on every access and returns the matching
 * repository value without caching it here.
 */
using System;

using JalroBex.ProTools.PartsLibrary;

namespace SwitcherPro.BusinessLayer.Enumerations
{
    /// <summary>
    /// This is a static class host for returning emptyelement GUIDs
    /// off a thread-safe library instance
    /// </summary>
    public static class EmptyElementGUIDs
    {
        public static Guid EmptyResistor
        {
            get
            {
                // Fetching the singleton inside each getter keeps this class stateless, so callers
                // get whatever the repository holds at the time of the read.
                LibraryManager iLM = LibraryManager.Instance;
                return iLM.ElementRepository.EmptyResistor;
            }
        }

        public static Guid EmptyCapacitor
        {
            get
            {
                LibraryManager iLM = LibraryManager.Instance;
                return iLM.ElementRepository.EmptyCapacitor;
            }
        }

        public static Guid OptionalLine
        { 
            get
            {
                LibraryManager iLM = LibraryManager.Instance;
                return iLM.ElementRepository.OptionalLine;
            }
        }
        
        public static Guid OpenResistor
        {
            get
            {
                LibraryManager iLM = LibraryManager.Instance;
                return iLM.ElementRepository.OpenResistor;
            }
        }
    }
}
