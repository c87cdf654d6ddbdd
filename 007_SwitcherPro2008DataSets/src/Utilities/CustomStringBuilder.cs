using System.Collections.Generic;

namespace SwitcherPro2008.DataSets.Utilities
{
    /// <summary>
    /// Builds a DataTable.Select filter: each appended term is one condition and ToString joins
    /// them with AND. With no terms the filter is empty, which selects every row.
    /// </summary>
    public class CustomStringBuilder
    {
        private readonly List<string> terms = new List<string>();

        public void Append(string term)
        {
            terms.Add(term);
        }

        public override string ToString()
        {
            return string.Join(" AND ", terms.ToArray());
        }
    }
}
