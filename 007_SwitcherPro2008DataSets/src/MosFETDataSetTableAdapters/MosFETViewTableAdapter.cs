/*
 * Copies MosFET element lists from a parts-library repository into typed MosFETView data tables.
 * Each public query method creates a new empty table and gets a list from a MosFETRepository,
 * either through the LibraryManager singleton or through a Library the caller passes in. It then
 * hands the table and list to the private fill method and returns the table. The fill method adds
 * one row per list item in list order, and it chooses which item value to copy by walking the
 * table's columns, so the dataset schema decides what gets copied. DeleteMosfet is the one write
 * path: it deletes through a given library and clears the elements table adapter's cache only when
 * the delete succeeds.
 */
using System;

namespace SwitcherPro2008.DataSets.MosFETDataSetTableAdapters
{
public class MosFETViewTableAdapter
{
    	/// <summary>
    	/// Fills the table in place: clears it, then builds one row per item and adds that row only
    	/// after every column has been set. The list must not be null, because the foreach would
    	/// throw NullReferenceException. With an empty list the table is cleared and left with zero
    	/// rows. In that case the column loop never runs, so no unmapped-column exception can occur
    	/// even if the schema has a column without a case.
    	/// </summary>
    	private void FillDataTableWithJalroBexMosFETList(ref MosFETDataSet.MosFETViewDataTable dataTable, System.Collections.Generic.List<JalroBex.ProTools.Elements.MosFET> mosfetList)
    	{

		// Clearing first means the table holds only the current list, even if a caller passes a
		// table that already has rows.
		dataTable.Rows.Clear();

                // Rows are added in the order the repository returned them; nothing here sorts or
                // removes duplicates.
                foreach (var item in mosfetList)
                {
                    // NewMosFETViewRow creates a detached row with the table's schema and column
                    // defaults; it is not part of the table until Rows.Add below.
                    MosFETDataSet.MosFETViewRow drow = dataTable.NewMosFETViewRow();

                    // The copy is driven by the table's columns rather than by the item's
                    // properties. For example, a 40-column schema means 40 switch lookups per
                    // item, and every one of them must hit a case.
                    foreach (System.Data.DataColumn dataColumn in dataTable.Columns)
                    {
                        string fieldName = dataColumn.ColumnName;
                        // The string switch compares ordinally and is case-sensitive, so each
                        // label must match ColumnName exactly. For example, "MosFETRDSon2_5" uses
                        // a capital S, while "MosFETRDson4_5" and "MosFETRDson10" do not.
                        switch (fieldName)
                        {
                            case "GUID" :
                                
                                drow.GUID = item.GUID;
                                break;
                            
                            // The column and item names differ here: ElementManufacturerID takes
                            // ManufacturerID. ElementType below takes TypeID, and ElementPackageID
                            // takes PackageID.
                            case "ElementManufacturerID" :
                                
                                drow.ElementManufacturerID = item.ManufacturerID;
                                break;
                            
                            case "ElementPartNumber" :
                                
                                drow.ElementPartNumber = item.ElementPartNumber;
                                break;
                            
                            case "ElementSimpleDescription" :
                                
                                drow.ElementSimpleDescription = item.ElementSimpleDescription;
                                break;
                            
                            case "ElementNotRecommendForNewDesign" :
                                
                                drow.ElementNotRecommendForNewDesign = item.ElementNotRecommendForNewDesign;
                                break;
                            
                            case "ElementType" :
                                
                                drow.ElementType = item.TypeID;
                                break;
                            
                            // ElementValue on the item is nullable. When it has no value, the
                            // assignment is skipped, and the column keeps whatever
                            // NewMosFETViewRow gave it (DBNull unless the schema sets a default).
                            // No explicit null is written.
                            case "ElementValue" :
                                
                                if (item.ElementValue.HasValue)
                                    drow.ElementValue = item.ElementValue.Value;
                                break;
                            
                            // PackageID is copied directly, while the package dimensions further
                            // down are nullable and guarded. A package ID is therefore always
                            // written, but package sizes may be left unset.
                            case "ElementPackageID" :
                                
                                drow.ElementPackageID = item.PackageID;
                                break;
                            
                            case "MosFETIsNType" :
                                
                                drow.MosFETIsNType = item.MosFETIsNType;
                                break;
                            
                            case "MosFETNumChannels" :
                                
                                drow.MosFETNumChannels = item.MosFETNumChannels;
                                break;
                            
                            case "MosFETBreakDownVoltage" :
                                
                                drow.MosFETBreakDownVoltage = item.MosFETBreakDownVoltage;
                                break;
                            
                            case "MosFETForwardCurrentRating" :
                                
                                drow.MosFETForwardCurrentRating = item.MosFETForwardCurrentRating;
                                break;
                            
                            // This label is spelled "RDSon" to match its column. Renaming either
                            // the column or the label without the other sends this column to the
                            // default case, which throws.
                            case "MosFETRDSon2_5" :
                                drow.MosFETRDSon2_5 = item.MosFETRDSon2_5;
                                break;
                            
                            case "MosFETRDson4_5" :
                                
                                drow.MosFETRDson4_5 = item.MosFETRDson4_5;
                                break;
                            
                            case "MosFETRDson10" :
                                
                                drow.MosFETRDson10 = item.MosFETRDson10;
                                break;
                            
                            case "MosFETRJunctionAmbient" :
                                
                                drow.MosFETRJunctionAmbient = item.MosFETRJunctionAmbient;
                                break;
                            
                            case "MosFETRJunctionCase" :
                                
                                drow.MosFETRJunctionCase = item.MosFETRJunctionCase;
                                break;
                            
                            case "MosFETPowerDissipationMax" :
                                
                                drow.MosFETPowerDissipationMax = item.MosFETPowerDissipationMax;
                                break;
                            
                            case "MosFETGateCharge" :
                                
                                drow.MosFETGateCharge = item.MosFETGateCharge;
                                break;
                            
                            case "MosFETGateDrainCharge" :
                                
                                drow.MosFETGateDrainCharge = item.MosFETGateDrainCharge;
                                break;
                            
                            case "MosFETGateSourceCharge" :
                                
                                drow.MosFETGateSourceCharge = item.MosFETGateSourceCharge;
                                break;
                            
                            case "MosFETSwitchCharge" :
                                
                                drow.MosFETSwitchCharge = item.MosFETSwitchCharge;
                                break;
                            
                            case "MosFETThresholdVoltage" :
                                
                                drow.MosFETThresholdVoltage = item.MosFETThresholdVoltage;
                                break;
                            
                            case "MosFETGateResistance" :
                                
                                drow.MosFETGateResistance = item.MosFETGateResistance;
                                break;
                            
                            case "MosFETCapacitanceOutput" :
                                
                                drow.MosFETCapacitanceOutput = item.MosFETCapacitanceOutput;
                                break;
                            
                            case "MosFETReverseRecoveryCharge" :
                                
                                drow.MosFETReverseRecoveryCharge = item.MosFETReverseRecoveryCharge;
                                break;
                            
                            case "MosFETForwardTransconductance" :
                                
                                drow.MosFETForwardTransconductance = item.MosFETForwardTransconductance;
                                break;
                            
                            case "ManufacturerName" :
                                
                                drow.ManufacturerName = item.ManufacturerName;
                                break;
                            
                            case "PackageName" :
                                
                                drow.PackageName = item.PackageName;
                                break;
                            
                            case "MountTypeID" :
                                
                                drow.MountTypeID = item.MountTypeID;
                                break;
                            
                            case "MountTypeName" :
                                
                                drow.MountTypeName = item.MountTypeName;
                                break;
                            
                            case "RegionID" :
                                
                                drow.RegionID = item.RegionID;
                                break;
                            
                            // Area, Height, Length and Width come from the item's Package-prefixed
                            // nullable properties. Each is copied only when it has a value,
                            // otherwise the column stays at its row default.
                            case "Area" :
                                
                                if (item.PackageArea.HasValue)
                                    drow.Area = item.PackageArea.Value;
                                break;
                            
                            case "Height" :
                                
                                if (item.PackageHeight.HasValue)
                                    drow.Height = item.PackageHeight.Value;
                                break;
                            
                            case "Length" :
                                
                                if (item.PackageLength.HasValue)
                                    drow.Length = item.PackageLength.Value;
                                break;
                            
                            case "Width" :
                                
                                if (item.PackageWidth.HasValue)
                                    drow.Width = item.PackageWidth.Value;
                                break;
                            
                            // TypicalWorstCaseLoss, PinCount, Cost1K and Cost1M use the same
                            // guard: a missing value leaves the column at its default rather than
                            // writing zero.
                            case "TypicalWorstCaseLoss" :
                                
                                if (item.TypicalWorstCaseLoss.HasValue)
                                    drow.TypicalWorstCaseLoss = item.TypicalWorstCaseLoss.Value;
                                break;
                            
                            case "PinCount" :
                                
                                if (item.PinCount.HasValue)
                                    drow.PinCount = item.PinCount.Value;
                                break;
                            
                            case "Cost1K" :
                                
                                if (item.Cost1K.HasValue)
                                    drow.Cost1K = item.Cost1K.Value;
                                break;
                            
                            case "Cost1M" :
                                
                                if (item.Cost1M.HasValue)
                                    drow.Cost1M = item.Cost1M.Value;
                                break;
                            
                            case "RegionName" :
                                
                                drow.RegionName = item.RegionName;
                                break;
                            
                            case "MosFETDeadTime" :
                                
                                drow.MosFETDeadTime = item.MosFETDeadTime;
                                break;
                            
                            case "MosFETFallTime" :
                                
                                drow.MosFETFallTime = item.MosFETFallTime;
                                break;
                            
                            case "MosFET125to25Ratio" :
                                
                                drow.MosFET125to25Ratio = item.MosFET125to25Ratio;
                                break;
                            
                            // Any column in the schema without a case here makes the whole fill
                            // fail on the first item. Adding a column to MosFETViewDataTable
                            // therefore needs a matching case in this switch.
                            default:
                                // The message names both the column and the table, so an unmapped
                                // schema column can be identified from the exception alone. Rows
                                // already added for earlier items stay in the table when this
                                // throws.
                                throw new System.Exception("Column " + fieldName + " is not defined in the FillDataTable method for " + dataTable.TableName);
                        }
                    }

                    // Adding the row only after every column is set means a partly filled row is
                    // never attached. If a later item throws, earlier items' rows remain.
                    dataTable.Rows.Add(drow);
                }
        }
        
        
	/// <summary>
	/// Returns every MosFET the singleton library's repository gives for the view query. It has no
	/// DataObjectMethodAttribute, unlike the other singleton-backed queries.
	/// </summary>
	public virtual MosFETDataSet.MosFETViewDataTable GetDataMosFETview()
    	{
        	MosFETDataSet.MosFETViewDataTable returnValue = new MosFETDataSet.MosFETViewDataTable();
        
		// LibraryManager.Instance is shared state: every method that reads it queries the same
		// repository, unlike the overloads that take a Library argument.
		JalroBex.ProTools.PartsLibrary.LibraryManager libManager = JalroBex.ProTools.PartsLibrary.LibraryManager.Instance;
		System.Collections.Generic.List<JalroBex.ProTools.Elements.MosFET> mosfetList = null;
		
		mosfetList = libManager.MosFETRepository.GetDataMosFETview();
		
                FillDataTableWithJalroBexMosFETList(ref returnValue, mosfetList);
        
        	return returnValue;
    	}
    
    

    	/// <summary>
    	/// DataObjectMethodAttribute with Select and true marks the method for data-binding
    	/// designers as a default select method. It does not change what the method does at run
    	/// time.
    	/// </summary>
    	[System.ComponentModel.DataObjectMethodAttribute(System.ComponentModel.DataObjectMethodType.Select, true)]
    	public virtual MosFETDataSet.MosFETViewDataTable GetDataByID(System.Nullable<System.Guid> GUID)
    	{
        	MosFETDataSet.MosFETViewDataTable returnValue = new MosFETDataSet.MosFETViewDataTable();
        
		JalroBex.ProTools.PartsLibrary.LibraryManager libManager = JalroBex.ProTools.PartsLibrary.LibraryManager.Instance;
		System.Collections.Generic.List<JalroBex.ProTools.Elements.MosFET> mosfetList = null;
		
		// GUID must have a value. Casting a null Nullable<Guid> throws InvalidOperationException
		// before the repository is called.
		mosfetList = libManager.MosFETRepository.GetDataByID((System.Guid)GUID);
		
                FillDataTableWithJalroBexMosFETList(ref returnValue, mosfetList);
        
        	return returnValue;
    	}
    
    
    	[System.ComponentModel.DataObjectMethodAttribute(System.ComponentModel.DataObjectMethodType.Select, true)]
    	public virtual MosFETDataSet.MosFETViewDataTable GetDataByPartNumber(string PartNumber)
    	{
        	MosFETDataSet.MosFETViewDataTable returnValue = new MosFETDataSet.MosFETViewDataTable();
        
		JalroBex.ProTools.PartsLibrary.LibraryManager libManager = JalroBex.ProTools.PartsLibrary.LibraryManager.Instance;
		System.Collections.Generic.List<JalroBex.ProTools.Elements.MosFET> mosfetList = null;
		
		// PartNumber is passed through unchanged, so how null or empty strings are matched is up
		// to the repository.
		mosfetList = libManager.MosFETRepository.GetDataByPartNumber(PartNumber);
		
                FillDataTableWithJalroBexMosFETList(ref returnValue, mosfetList);
        
        	return returnValue;
    	}
    
    
    	[System.ComponentModel.DataObjectMethodAttribute(System.ComponentModel.DataObjectMethodType.Select, true)]
    	public virtual MosFETDataSet.MosFETViewDataTable GetDataByTypeAndVoltageAndGateChargeAndForwardCurrentAndHeightAndMount(System.Nullable<bool> IsTypeNFet, System.Nullable<decimal> MinVoltage, System.Nullable<decimal> MaxGateCharge, System.Nullable<decimal> MinForwardCurrent, System.Nullable<short> MaxHeight, System.Nullable<byte> MountType)
    	{
        	MosFETDataSet.MosFETViewDataTable returnValue = new MosFETDataSet.MosFETViewDataTable();
        
		JalroBex.ProTools.PartsLibrary.LibraryManager libManager = JalroBex.ProTools.PartsLibrary.LibraryManager.Instance;
		System.Collections.Generic.List<JalroBex.ProTools.Elements.MosFET> mosfetList = null;
		
		// The six filters are passed through as nullables without casting. Unlike the ID lookups,
		// a null filter does not throw here, and what a null means is left to the repository.
		mosfetList = libManager.MosFETRepository.GetDataByTypeAndVoltageAndGateChargeAndForwardCurrentAndHeightAndMount(IsTypeNFet, MinVoltage, MaxGateCharge, MinForwardCurrent, MaxHeight, MountType);
		
                FillDataTableWithJalroBexMosFETList(ref returnValue, mosfetList);
        
        	return returnValue;
    	}
    
    
    	[System.ComponentModel.DataObjectMethodAttribute(System.ComponentModel.DataObjectMethodType.Select, true)]
    	public virtual MosFETDataSet.MosFETViewDataTable GetDataByUserFriendly()
    	{
        	MosFETDataSet.MosFETViewDataTable returnValue = new MosFETDataSet.MosFETViewDataTable();
        
		JalroBex.ProTools.PartsLibrary.LibraryManager libManager = JalroBex.ProTools.PartsLibrary.LibraryManager.Instance;
		System.Collections.Generic.List<JalroBex.ProTools.Elements.MosFET> mosfetList = null;
		
		// Uses the singleton library. GetDataUserFriendlyValuesFromLibrary below runs the same
		// repository query against a caller-supplied library.
		mosfetList = libManager.MosFETRepository.GetDataByUserFriendly();
		
                FillDataTableWithJalroBexMosFETList(ref returnValue, mosfetList);
        
        	return returnValue;
    	}
    
    
    	[System.ComponentModel.DataObjectMethodAttribute(System.ComponentModel.DataObjectMethodType.Select, true)]
    	public virtual MosFETDataSet.MosFETViewDataTable GetInternalMosFETsDataByControllerID(System.Nullable<System.Guid> ControllerGUID)
    	{
        	MosFETDataSet.MosFETViewDataTable returnValue = new MosFETDataSet.MosFETViewDataTable();
        
		JalroBex.ProTools.PartsLibrary.LibraryManager libManager = JalroBex.ProTools.PartsLibrary.LibraryManager.Instance;
		System.Collections.Generic.List<JalroBex.ProTools.Elements.MosFET> mosfetList = null;
		
		// ControllerGUID must have a value, or the cast throws InvalidOperationException before
		// the query runs.
		mosfetList = libManager.MosFETRepository.GetInternalMosFETsDataByControllerID((System.Guid)ControllerGUID);
		
                FillDataTableWithJalroBexMosFETList(ref returnValue, mosfetList);
        
        	return returnValue;
    	}
    
    
    	[System.ComponentModel.DataObjectMethodAttribute(System.ComponentModel.DataObjectMethodType.Select, true)]
    	public virtual MosFETDataSet.MosFETViewDataTable GetInternalMosFETsDataByControllerIDAndPositionAndChannel(System.Nullable<System.Guid> ControllerGUID, byte position, int channel)
    	{
        	MosFETDataSet.MosFETViewDataTable returnValue = new MosFETDataSet.MosFETViewDataTable();
        
		JalroBex.ProTools.PartsLibrary.LibraryManager libManager = JalroBex.ProTools.PartsLibrary.LibraryManager.Instance;
		System.Collections.Generic.List<JalroBex.ProTools.Elements.MosFET> mosfetList = null;
		
		// position and channel are plain value types with no null case. Only ControllerGUID
		// carries the null-cast precondition.
		mosfetList = libManager.MosFETRepository.GetInternalMosFETsDataByControllerIDAndPositionAndChannel((System.Guid)ControllerGUID, position, channel);
		
                FillDataTableWithJalroBexMosFETList(ref returnValue, mosfetList);
        
        	return returnValue;
    	}

        [System.ComponentModel.DataObjectMethodAttribute(System.ComponentModel.DataObjectMethodType.Select, true)]
        public virtual MosFETDataSet.MosFETViewDataTable GetInternalMosFETsDataByControllerIDAndPosition(System.Nullable<System.Guid> ControllerGUID, byte position)
        {
            MosFETDataSet.MosFETViewDataTable returnValue = new MosFETDataSet.MosFETViewDataTable();

            JalroBex.ProTools.PartsLibrary.LibraryManager libManager = JalroBex.ProTools.PartsLibrary.LibraryManager.Instance;
            System.Collections.Generic.List<JalroBex.ProTools.Elements.MosFET> mosfetList = null;

            // Same lookup as the position-and-channel variant minus the channel argument, with the
            // same requirement that ControllerGUID has a value.
            mosfetList = libManager.MosFETRepository.GetInternalMosFETsDataByControllerIDAndPosition((System.Guid)ControllerGUID, position);

            FillDataTableWithJalroBexMosFETList(ref returnValue, mosfetList);

            return returnValue;
        }
    
    	[System.ComponentModel.DataObjectMethodAttribute(System.ComponentModel.DataObjectMethodType.Select, true)]
    	public virtual MosFETDataSet.MosFETViewDataTable GetDataByRecommendedMosfets(System.Nullable<decimal> breakDownVoltage, System.Nullable<decimal> gateVoltage)
    	{
        	MosFETDataSet.MosFETViewDataTable returnValue = new MosFETDataSet.MosFETViewDataTable();
        
		JalroBex.ProTools.PartsLibrary.LibraryManager libManager = JalroBex.ProTools.PartsLibrary.LibraryManager.Instance;
		System.Collections.Generic.List<JalroBex.ProTools.Elements.MosFET> mosfetList = null;
		
		// Both nullable arguments are cast to decimal, so both must have values. A null in either
		// throws InvalidOperationException and no query is made.
		mosfetList = libManager.MosFETRepository.GetDataByRecommendedMosfets((decimal)breakDownVoltage,(decimal)gateVoltage);
		
                FillDataTableWithJalroBexMosFETList(ref returnValue, mosfetList);
        
        	return returnValue;
    	}

        /// <summary>
        /// Same query as the overload above, but against the given library instead of
        /// LibraryManager.Instance, so the result reflects that library's repository. library must
        /// not be null, and both voltages must have values.
        /// </summary>
        public virtual MosFETDataSet.MosFETViewDataTable GetDataByRecommendedMosfets(JalroBex.ProTools.PartsLibrary.Library library, System.Nullable<decimal> breakDownVoltage, System.Nullable<decimal> gateVoltage)
        {
            MosFETDataSet.MosFETViewDataTable returnValue = new MosFETDataSet.MosFETViewDataTable();

            System.Collections.Generic.List<JalroBex.ProTools.Elements.MosFET> mosfetList = null;

            // The casts run before the repository call, so a null voltage fails here regardless of
            // which library is passed.
            mosfetList = library.MosFETRepository.GetDataByRecommendedMosfets((decimal)breakDownVoltage, (decimal)gateVoltage);

            FillDataTableWithJalroBexMosFETList(ref returnValue, mosfetList);

            return returnValue;
        }

        /// <summary>
        /// Runs the user-friendly query against the supplied library instead of the singleton.
        /// Otherwise it fills the table the same way as GetDataByUserFriendly.
        /// </summary>
        public virtual MosFETDataSet.MosFETViewDataTable GetDataUserFriendlyValuesFromLibrary(JalroBex.ProTools.PartsLibrary.Library library)
        {
            MosFETDataSet.MosFETViewDataTable returnValue = new MosFETDataSet.MosFETViewDataTable();

            System.Collections.Generic.List<JalroBex.ProTools.Elements.MosFET> mosfetList = null;

            mosfetList = library.MosFETRepository.GetDataByUserFriendly();

            FillDataTableWithJalroBexMosFETList(ref returnValue, mosfetList);

            return returnValue;
        }


    /// <summary>
    /// Deletes the element with the given GUID from the supplied library and returns whether that
    /// succeeded. opResult is passed by ref so the library's outcome reaches the caller alongside
    /// the bool.
    /// </summary>
    public bool DeleteMosfet(JalroBex.ProTools.PartsLibrary.Library library, Guid GUID, ref JalroBex.ProTools.PartsLibrary.OperationalResult opResult)
    {
        // The library writes its result into opResult; this method reads only IsSuccess from it
        // and adds nothing of its own.
        library.DeleteElement(GUID, ref opResult);
        // The cache is cleared only on success. After a failed delete the cache is left untouched,
        // and the caller gets false with the library's details in opResult.
        if (opResult.IsSuccess)
        {
            // ClearCache is static, so it affects every ElementsTableAdapter user, not only the
            // library passed in.
            SwitcherPro2008.DataSets.ElementDataSetTableAdapters.ElementsTableAdapter.ClearCache();
        }


        // The return value mirrors opResult.IsSuccess, so callers can check either one and get the
        // same answer.
        return opResult.IsSuccess;
    }

}
}
