/*
 * Reads controller range tables through the LibraryManager singleton: GetData returns the full
 * table, and GetDataByID returns the table for one ID.
 */
using System;
using JalroBex.ProTools.PartsLibrary;
using ControllerSimpleDataTable = SwitcherPro2008.DataSets.Core.ControllerSimpleDataSet.ControllerSimpleDataTable;

namespace SwitcherPro2008.DataSets.ControllerSimpleDataSetTableAdapters
{
    /// <summary>
    /// The controllers' input and output ranges, read from the parts library.
    /// </summary>
    public class ControllerSimpleTableAdapter
    {
        public ControllerSimpleDataTable GetData()
        {
            return LibraryManager.Instance.SimpleControllerRepository.GetData();
        }

        /// <summary>
        /// GUID.Value throws InvalidOperationException when GUID is null, so a caller must pass an
        /// ID.
        /// </summary>
        public ControllerSimpleDataTable GetDataByID(Nullable<Guid> GUID)
        {
            return LibraryManager.Instance.SimpleControllerRepository.GetDataByID(GUID.Value);
        }
    }
}
