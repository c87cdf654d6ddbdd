/*
 * Holds nine static string-to-integer dictionaries shared across the assembly. None is created
 * here, so each stays null until other code assigns it, and every thread sees the same instances.
 */
using System;
using System.Collections.Generic;

namespace JalroBex.ProTools.PartsLibrary
{
    internal class SQLParameters
    {
        internal static Dictionary<String, int> ParameterMap1;
        internal static Dictionary<String, int> ParameterMap2;
        internal static Dictionary<String, int> ParameterMap3;
        internal static Dictionary<String, int> ParameterMap4;
        internal static Dictionary<String, int> ParameterMap5;
        internal static Dictionary<String, int> ParameterMap6;
        internal static Dictionary<String, int> ParameterMap7;
        internal static Dictionary<String, int> ParameterMap8;
        internal static Dictionary<String, int> ParameterMap9;
    }
}
