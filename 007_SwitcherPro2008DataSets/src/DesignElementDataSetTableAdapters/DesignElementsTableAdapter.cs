/*
 * Keeps a per-design copy of element catalog data next to the table that links designs to
 * elements. Insert and UpdateDesignElementByDesignID first build the catalog values for one
 * element GUID and store them through the base InsertOrUpdateDesignElementInformation; only then
 * do they write the cross-reference row. Insert takes those values from a passive in-memory table
 * when exactly one row matches, and from a virtual table otherwise, while the update path queries
 * them through an ElementsTableAdapter. GetData joins the cross-reference rows to that stored copy
 * for one design. GetDataByDualFets keeps only the rows whose element matches a multi-channel
 * MOSFET in the parts library.
 */
namespace SwitcherPro2008.DataSets.DesignElementDataSetTableAdapters {
    using JalroBex.ProTools.Elements;
    using System;
    using System.Collections.Generic;
    using JalroBex.ProTools.PartsLibrary;   

    /// <summary>
    ///Represents the connection and commands used to retrieve and save data.
    ///</summary>
    public class DesignElementsTableAdapter :SwitcherPro2008.DataSets.Core.DesignElementDataSetTableAdapters.DesignElementsTableAdapter{
        /// <summary>
        /// Writes the element's stored information first and then inserts one DesignElementXRef
        /// row. The return value is the affected-row count from ExecuteNonQuery. ElementGUID.Value
        /// is read before anything else, so a null ElementGUID throws InvalidOperationException and
        /// nothing is written. The other arguments may be null and are stored as database nulls.
        /// </summary>
        public override int Insert(Nullable<int> DesignID, Nullable<System.Guid> ElementGUID, Nullable<int> ElementPosition, Nullable<byte> Quantity, string ElementName, Nullable<bool> IsElementLocked, Nullable<bool> IsVisible, Nullable<byte> SocketTypeID, Nullable<bool> IsReadOnly) {
            string strSql = "GUID = '{0}'";
            // The "D" format gives the hyphenated 36-character form. The GUID is embedded as a
            // quoted string literal in a DataTable.Select filter expression, not as a SQL
            // parameter.
            string myWhere = string.Format(strSql, ElementGUID.Value.ToString("D"));
            // The search runs against the shared passive element table exposed statically by
            // ElementsTableAdapter, not against the database, so it only sees rows already loaded
            // into that table.
            SwitcherPro2008.DataSets.Core.ElementDataSet.ElementsRow[] foundRows = (SwitcherPro2008.DataSets.Core.ElementDataSet.ElementsRow[])SwitcherPro2008.DataSets.ElementDataSetTableAdapters.ElementsTableAdapter.GetPassiveElementDataTableInstance.Select(myWhere);
            // Only a single match takes this branch. Zero matches and duplicate GUIDs both fall to
            // the virtual-element path below.
            if (foundRows.Length == 1) {
                Element element = new Element();
                SwitcherPro2008.DataSets.Core.ElementDataSet.ElementsRow myRow = (SwitcherPro2008.DataSets.Core.ElementDataSet.ElementsRow)foundRows[0];

                // The loop goes over every column of the Elements table, and each column name
                // needs its own case, or the default case throws. A column added to that table
                // must therefore get a case here. Columns without an Is...Null guard are read
                // straight from the typed property.
                foreach (System.Data.DataColumn myColumns in myRow.Table.Columns) {
                    string strColumnName = myColumns.ColumnName;
                    switch (strColumnName) {
                        case "GUID":
                            element.GUID = myRow.GUID;
                            break;
                        case "ElementManufacturerID":
                            element.ManufacturerID = myRow.ElementManufacturerID;
                            break;
                        case "ElementPartNumber":
                            element.ElementPartNumber = myRow.ElementPartNumber;
                            break;
                        case "ElementSimpleDescription":
                            element.ElementSimpleDescription = myRow.ElementSimpleDescription;
                            break;
                        case "ElementNotRecommendForNewDesign":
                            element.ElementNotRecommendForNewDesign = myRow.ElementNotRecommendForNewDesign;
                            break;
                        case "ElementType":
                            element.TypeID = myRow.ElementType;
                            break;
                        case "ElementValue":                            
                            // Guarded columns skip the assignment when the value is null, so the
                            // Element property keeps whatever value a new Element starts with.
                            if (!myRow.IsElementValueNull())
                                element.ElementValue = myRow.ElementValue;                            
                            break;
                        case "ElementPackageID":
                            element.PackageID = myRow.ElementPackageID;
                            break;
                        case "TypeName":
                            element.TypeName = myRow.TypeName;
                            break;
                        case "PackageName":
                            element.PackageName = myRow.PackageName;
                            break;
                        case "PackageArea":
                            if (!myRow.IsPackageAreaNull())
                                element.PackageArea = myRow.PackageArea;
                            break;
                        case "PackageHeight":
                            if (!myRow.IsPackageHeightNull())
                                element.PackageHeight = myRow.PackageHeight;
                            break;
                        case "PackageLength":
                            if (!myRow.IsPackageLengthNull())
                                element.PackageLength = myRow.PackageLength;
                            break;
                        case "PackageWidth":
                            if (!myRow.IsPackageWidthNull())
                                element.PackageWidth = myRow.PackageWidth;
                            break;
                        case "PinCount":
                            if (!myRow.IsPinCountNull())
                                element.PinCount = myRow.PinCount;
                            break;
                        case "TypicalWorstCaseLoss":
                            if (!myRow.IsTypicalWorstCaseLossNull())
                                element.TypicalWorstCaseLoss = myRow.TypicalWorstCaseLoss;
                            break;
                        case "Cost1K":
                            if (!myRow.IsCost1KNull())
                                element.Cost1K = myRow.Cost1K;
                            break;
                        case "Cost1M":
                            if (!myRow.IsCost1MNull())
                                element.Cost1M = myRow.Cost1M;
                            break;                    
                        case "MountTypeID":
                            element.MountTypeID = myRow.MountTypeID;
                            break;
                        case "MountTypeName":
                            element.MountTypeName = myRow.MountTypeName;
                            break;
                        case "RegionID":
                            element.RegionID = myRow.RegionID;
                            break;
                        case "RegionName":
                            element.RegionName = myRow.RegionName;
                            break;
                        case "ManufacturerName":
                            element.ManufacturerName = myRow.ManufacturerName;
                            break;
                        case "TemperatureAmbMin":
                            if (!myRow.IsTemperatureAmbMinNull())
                                element.ElementPackageTemperatureAmbMin = myRow.TemperatureAmbMin;
                            break;
                        case "TemperatureAmbMax":
                            if (!myRow.IsTemperatureAmbMaxNull())
                                element.ElementPackageTemperatureAmbMax = myRow.TemperatureAmbMax;
                            break;
                        // An unknown column aborts the whole Insert before any database write. The
                        // message names the column and the table.
                        default:
                            throw new Exception("Column " + strColumnName + " is not defined in the FillDataTable method for " + myRow.Table.TableName);
                    }

                }
                // The information row must exist before the cross-reference row, because GetData
                // uses an inner join on GUID and would leave the new design element out otherwise.
                InsertOrUpdateDesignElementInformation(element);
            } else {
                // This path reads foundRow[0] from the virtual table, so the GUID must be present
                // there. If it is absent, the call throws before the cross-reference insert runs.
                InsertOrUpdateVirtualDeisgnElementInformation(ElementGUID);
            }
            // Each call builds its own command and connection from the configured
            // "SwitcherProConnectionStringDbo" connection string. Nothing is shared between calls.
            VistaDB.Provider.VistaDBCommand myVistaDBCmd = new VistaDB.Provider.VistaDBCommand();
            myVistaDBCmd.CommandText = "Insert into DesignElementXRef (DesignID, ElementPosition, Quantity, ElementName, IsElementLocked, IsVisible, SocketTypeID, IsReadOnly, ElementGuid)\r\n                                    values(@DesignID,@ElementPosition,@Quantity,@ElementName,@IsElementLocked,@IsVisible,@SocketTypeID,@IsReadOnly,@ElementGuid)";
            // Boxing a null Nullable<int> yields a null reference, so the ?? substitutes
            // DBNull.Value. For example, DesignID 5 is sent as a boxed 5, while a null DesignID is
            // sent as a database null.
            myVistaDBCmd.Parameters.AddWithValue("@DesignID", (object)DesignID ?? DBNull.Value);
            myVistaDBCmd.Parameters.AddWithValue("@ElementPosition", (object)ElementPosition ?? DBNull.Value);
            myVistaDBCmd.Parameters.AddWithValue("@Quantity", (object)Quantity ?? DBNull.Value);
            myVistaDBCmd.Parameters.AddWithValue("@ElementName", (object)ElementName ?? DBNull.Value);
            myVistaDBCmd.Parameters.AddWithValue("@IsElementLocked", (object)IsElementLocked ?? DBNull.Value);
            myVistaDBCmd.Parameters.AddWithValue("@IsVisible", (object)IsVisible ?? DBNull.Value);
            myVistaDBCmd.Parameters.AddWithValue("@SocketTypeID", (object)SocketTypeID ?? DBNull.Value);
            myVistaDBCmd.Parameters.AddWithValue("@IsReadOnly", (object)IsReadOnly ?? DBNull.Value);
            // The GUID goes in as a boxed System.Guid parameter. Here it is not formatted as a
            // string, unlike the filter text above.
            myVistaDBCmd.Parameters.AddWithValue("@ElementGuid", (object)ElementGUID ?? DBNull.Value);
            VistaDB.Provider.VistaDBConnection myVistaDBConnect = new VistaDB.Provider.VistaDBConnection(System.Configuration.ConfigurationManager.ConnectionStrings["SwitcherProConnectionStringDbo"].ConnectionString);
            myVistaDBCmd.Connection = myVistaDBConnect;
            // The connection is open only around this single statement.
            myVistaDBConnect.Open();
            int retValue = myVistaDBCmd.ExecuteNonQuery();
            myVistaDBConnect.Close();
            return retValue;            
        }
        
        /// <summary>
        /// Returns a new typed table of one design's elements, ordered by ElementPosition. The
        /// inner join drops any cross-reference row whose GUID has no DesignElementInformation row.
        /// A null DesignID is compared as a database null and matches no rows.
        /// </summary>
        public DesignElementDataSet.DesignElementsDataTable GetData(Nullable<int> DesignID) {
            VistaDB.Provider.VistaDBCommand myVistaDBCmd = new VistaDB.Provider.VistaDBCommand();
            // The embedded \r\n and \t characters are only whitespace inside the SQL text. The
            // column list limits which DesignElements columns get filled; columns not selected
            // stay at their defaults.
            myVistaDBCmd.CommandText = "SELECT\t\tDesignElementXRef.ElementGUID, \r\n\t\t\t\t                                    DesignElementXRef.ElementPosition, \r\n\t\t\t\t                                    DesignElementXRef.Quantity,\r\n\t\t\t\t                                    DesignElementXRef.ElementName, \r\n\t\t\t\t                                    DesignElementXRef.IsElementLocked,\r\n\t\t\t\t                                    DesignElementXRef.IsVisible, \r\n\t\t\t\t                                    DesignElementXRef.SocketTypeID,\r\n\t\t\t\t                                    DesignElementXRef.IsReadOnly,\r\n\t\t\t\t                                    DesignElementInformation.ElementPartNumber, \r\n\t\t\t\t                                    DesignElementInformation.ElementType, \r\n\t\t\t\t                                    DesignElementInformation.ElementValue\r\n\t                                    FROM        DesignElementXRef \r\n\t\t\t\t                                    INNER JOIN  DesignElementInformation ON DesignElementXRef.ElementGUID = DesignElementInformation.GUID\r\n\t                                    WHERE     (DesignElementXRef.DesignID =@DesignID)\r\n\t                                    ORDER BY DesignElementXRef.ElementPosition";
            myVistaDBCmd.Parameters.AddWithValue("@DesignID", (object)DesignID ?? DBNull.Value);
            VistaDB.Provider.VistaDBConnection myVistaDBConnect = new VistaDB.Provider.VistaDBConnection(System.Configuration.ConfigurationManager.ConnectionStrings["SwitcherProConnectionStringDbo"].ConnectionString);
            myVistaDBCmd.Connection = myVistaDBConnect;
            // DbDataAdapter.Fill opens the closed connection for the query and closes it again, so
            // this method never calls Open.
            VistaDB.Provider.VistaDBDataAdapter adapter = new VistaDB.Provider.VistaDBDataAdapter(myVistaDBCmd);
            // A fresh table is returned on each call, so callers never share rows between results.
            DesignElementDataSet.DesignElementsDataTable myDataTable = new DesignElementDataSet.DesignElementsDataTable();
            adapter.Fill(myDataTable);
            return myDataTable;
        }
        
        /// <summary>
        /// Refreshes the stored information from the element catalog, then delegates the
        /// cross-reference update to the base method with the same arguments.
        /// </summary>
        public override int UpdateDesignElementByDesignID(Nullable<int> DesignID, Nullable<System.Guid> ElementGUID, Nullable<int> ElementPosition, Nullable<byte> Quantity, string ElementName, Nullable<bool> IsElementLocked, Nullable<bool> IsVisible, Nullable<byte> SocketTypeID, Nullable<bool> IsReadOnly) {
            SwitcherPro2008.DataSets.Core.ElementDataSet.ElementsDataTable myDataTable = new SwitcherPro2008.DataSets.Core.ElementDataSet.ElementsDataTable();
            SwitcherPro2008.DataSets.ElementDataSetTableAdapters.ElementsTableAdapter myAdapter =new SwitcherPro2008.DataSets.ElementDataSetTableAdapters.ElementsTableAdapter();            
            // Queries the catalog by GUID into a new table. This replaces the empty table created
            // on the line above.
            myDataTable = myAdapter.GetData(ElementGUID);
            // The code expects at least one row: an empty result throws IndexOutOfRangeException
            // on Rows[0]. When there are several rows, only the first is used.
            SwitcherPro2008.DataSets.Core.ElementDataSet.ElementsRow myRow = (SwitcherPro2008.DataSets.Core.ElementDataSet.ElementsRow)myDataTable.Rows[0];

            Element element = new Element();
            
            // Values are read by column name through the row indexer and cast explicitly. Each
            // cast unboxes, so it must match the column's exact data type; for example, PinCount
            // must hold a byte, and a boxed int there would throw InvalidCastException. GUID,
            // ElementManufacturerID and ElementPartNumber have no DBNull guard, so a null in any
            // of them fails the cast.
            foreach (System.Data.DataColumn myColumns in myDataTable.Columns) {
                string strColumnName = myColumns.ColumnName;                
                switch (strColumnName) {
                    case "GUID":
                        // Casting a DBNull here would throw, so a catalog row with a null GUID
                        // stops the update.
                        element.GUID = (Guid)myRow[strColumnName];
                        break;
                    case "ElementManufacturerID":
                        element.ManufacturerID = (int)myRow[strColumnName];
                        break;
                    case "ElementValue":
                        if (myRow[strColumnName] != DBNull.Value)
                            element.ElementValue = (decimal)myRow[strColumnName];
                        break;
                    case "ElementPartNumber":
                        element.ElementPartNumber = (string)myRow[strColumnName];
                        break;
                    case "ElementSimpleDescription":
                        if (myRow[strColumnName]!=DBNull.Value)
                            element.ElementSimpleDescription = (string)myRow[strColumnName];                                               
                        break;
                    case "ElementNotRecommendForNewDesign":
                        if (myRow[strColumnName] != DBNull.Value) 
                            element.ElementNotRecommendForNewDesign = (bool)myRow[strColumnName];
                        break;
                    case "ElementType":
                        if (myRow[strColumnName] != DBNull.Value)
                            element.TypeID = (byte)myRow[strColumnName];                        
                        break;
                    case "TypeName":
                        if (myRow[strColumnName] != DBNull.Value)
                            element.TypeName = (string)myRow[strColumnName];
                        break;                   
                    case "ElementPackageID":
                        if (myRow[strColumnName] != DBNull.Value)
                            element.PackageID = (int)myRow[strColumnName];
                        break;
                    case "PackageName":
                        if (myRow[strColumnName] != DBNull.Value)
                            element.PackageName = (string)myRow[strColumnName];                       
                        break;
                    case "PackageArea":
                        if (myRow[strColumnName] != DBNull.Value)
                            element.PackageArea = (decimal)myRow[strColumnName];
                        break;
                    case "PackageLength":
                        if (myRow[strColumnName] != DBNull.Value)
                            element.PackageLength = (decimal)myRow[strColumnName];
                        break;
                    case "PackageWidth":
                        if (myRow[strColumnName] != DBNull.Value)
                            element.PackageWidth = (decimal)myRow[strColumnName];
                        break;
                    case "PackageHeight":
                        if (myRow[strColumnName] != DBNull.Value)
                            element.PackageHeight = (decimal)myRow[strColumnName];
                        break;
                    case "PinCount":
                        if (myRow[strColumnName] != DBNull.Value)
                            element.PinCount = (byte)myRow[strColumnName];
                        break;
                    case "TypicalWorstCaseLoss":
                        if (myRow[strColumnName] != DBNull.Value)
                            element.TypicalWorstCaseLoss = (decimal)myRow[strColumnName];
                        break;
                    case "Cost1K":
                        if (myRow[strColumnName] != DBNull.Value)
                            element.Cost1K = (decimal)myRow[strColumnName];
                        break;
                    case "Cost1M":
                        if (myRow[strColumnName] != DBNull.Value)
                            element.Cost1M = (decimal)myRow[strColumnName];
                        break;
                    case "MountTypeID":
                        if (myRow[strColumnName] != DBNull.Value)
                            element.MountTypeID = (byte)myRow[strColumnName];
                        break;
                    case "MountTypeName":
                        if (myRow[strColumnName] != DBNull.Value)
                            element.MountTypeName = (string)myRow[strColumnName];
                        break;
                    case "RegionID":
                        if (myRow[strColumnName] != DBNull.Value)
                            element.RegionID = (byte)myRow[strColumnName];
                        break;
                    case "RegionName":
                        if (myRow[strColumnName] != DBNull.Value)
                            element.RegionName = (string)myRow[strColumnName];
                        break;
                    case "ManufacturerName":
                        if (myRow[strColumnName] != DBNull.Value)
                            element.ManufacturerName = (string)myRow[strColumnName];
                        break;
                    case "TemperatureAmbMin":
                        if (myRow[strColumnName] != DBNull.Value)
                            element.ElementPackageTemperatureAmbMin = (short)myRow[strColumnName];
                        break;
                    case "TemperatureAmbMax":
                        if (myRow[strColumnName] != DBNull.Value)
                            element.ElementPackageTemperatureAmbMax = (short)myRow[strColumnName];
                        break;   
                    default:
                        // Any column without a case stops the update before anything is written,
                        // the same way the mapping in Insert does.
                        throw new Exception("Column Name" + strColumnName +  " not defined in the element builder");
                }                
            }            
            // The information is written before the base update, so the joined view has current
            // catalog values once the cross-reference row changes.
            InsertOrUpdateDesignElementInformation(element);
            return base.UpdateDesignElementByDesignID(DesignID, ElementGUID, ElementPosition, Quantity, ElementName, IsElementLocked, IsVisible, SocketTypeID, IsReadOnly);
        }
        /// <summary>
        /// Starts from the base query's rows for the design and keeps only those whose ElementGUID
        /// equals the GUID of a library MOSFET with more than one channel. Kept rows are copied
        /// into a new table, and the returned table holds no row of the base result.
        /// </summary>
        public virtual DesignElementDataSet.DesignElementsDataTable GetDataByDualFets(Nullable<int> DesignID) {
            DesignElementDataSet.DesignElementsDataTable dataTable = base.GetDataByDualFets(DesignID);
            List<MosFET> FullMosfetList = null;
            // The parts library is reached through its singleton instance.
            LibraryManager elementLibrary = LibraryManager.Instance;
            // The full MOSFET list is loaded again on every call.
            FullMosfetList = elementLibrary.MosFETRepository.GetDataMosFETview();
            List<MosFET> dualFetElements = null;
            // The predicate keeps channel counts above one. For example, a MOSFET with 1 channel
            // is dropped and one with 2 is kept.
            dualFetElements = FullMosfetList.FindAll(delegate(MosFET listItem) {
                if (listItem.MosFETNumChannels <= 1) {
                    return false;
                } else {
                    return true;
                }
            });
            DesignElementDataSet.DesignElementsDataTable myDataTable =new DesignElementDataSet.DesignElementsDataTable();

            // Each design row is matched against the filtered list with a linear Find. The work
            // therefore grows with rows times dual MOSFETs.
            for (int i = 0; i < dataTable.Rows.Count; i++) {
                DesignElementDataSet.DesignElementsRow MosfetRowUsedInTheDesign = (DesignElementDataSet.DesignElementsRow)dataTable.Rows[i];
                MosFET designDualElement = null;
                // Find returns the first match, or null when no MOSFET has the row's GUID. Null
                // means the row is skipped.
                designDualElement =  dualFetElements.Find(delegate(MosFET listItem) {
                    if (listItem.GUID == MosfetRowUsedInTheDesign.ElementGUID) {
                        return true;
                    } else {
                        return false;
                    }
                });

                if (designDualElement != null)
                {
                    // The row is copied, not moved, because a DataRow already belonging to one
                    // table cannot be added to another table's Rows.
                    CloneDataRowAndAddToTable(MosfetRowUsedInTheDesign, ref myDataTable);
                }
            }
            return myDataTable;
        }

        /// <summary>
        /// Copies one row into the target table in two steps. First, any source column whose name
        /// is missing from the target is added with the same data type. Then a new row is created
        /// and filled column by column, matched by name.
        /// </summary>
        private void CloneDataRowAndAddToTable(DesignElementDataSet.DesignElementsRow dataRow, ref DesignElementDataSet.DesignElementsDataTable newDataTable)
        {
            String strColumnName;          
            foreach (System.Data.DataColumn myColumns in dataRow.Table.Columns)
            {
                strColumnName = myColumns.ColumnName;
                // IndexOf returns -1 for an absent name. Columns are therefore only added on the
                // first call for a given schema; later rows find them already present.
                if (newDataTable.Columns.IndexOf(strColumnName) < 0)
                {
                    System.Data.DataColumn myNewColumn = new System.Data.DataColumn(myColumns.ColumnName, myColumns.DataType);
                    newDataTable.Columns.Add(myNewColumn);
                }
            }
            string strcolumnName;
            // The new row takes the target table's schema and stays detached until Rows.Add below.
            // That is why every copied column must exist in the target before the copy loop runs.
            DesignElementDataSet.DesignElementsRow dataRow1 = newDataTable.NewDesignElementsRow();
            foreach (System.Data.DataColumn myColumns in dataRow.Table.Columns)
            {
                strcolumnName = myColumns.ColumnName;
                // Values, DBNull included, are copied as stored, keyed by name, so the order of
                // columns in the two tables does not matter.
                dataRow1[strcolumnName] = dataRow[strcolumnName];
            }
            newDataTable.Rows.Add(dataRow1);
        }

        /// <summary>
        /// Stores the information for an element found in the virtual element table, mapping each
        /// nullable column to null and passing the rest as read. The GUID must be non-null and
        /// present in that table: otherwise GUID.Value or foundRow[0] throws before anything is
        /// stored.
        /// </summary>
        public override int InsertOrUpdateVirtualDeisgnElementInformation(Nullable<System.Guid> GUID) {
            SwitcherPro2008.DataSets.Core.ElementDataSet.ElementsDataTable VirtualElementTable = SwitcherPro2008.DataSets.ElementDataSetTableAdapters.ElementsTableAdapter.GetVirtualElementDataTableInstance;                                    
            // Concatenating a Guid uses its default ToString, which is the same hyphenated "D"
            // form that Insert formats explicitly, so both filters match the same text.
            System.Data.DataRow[] foundRow = VirtualElementTable.Select(("GUID = '" + GUID.Value +("'")));
            SwitcherPro2008.DataSets.Core.ElementDataSet.ElementsRow myRow = (SwitcherPro2008.DataSets.Core.ElementDataSet.ElementsRow)foundRow[0];
            // These typed null locals give both branches of each conditional below a nullable
            // type. For example, when IsPackageAreaNull() is true, PackageArea goes to the base
            // method as a null decimal? rather than a number.
            decimal? defaultNull = null;
            short? defSnull = null;
            // A null description is passed as an empty string, while the other nullable columns go
            // as null. PinCount, the package, mount, manufacturer and region fields are read
            // without a null check. The argument order must match the base method's parameter
            // order.
            return base.InsertOrUpdateDesignElementInformation(myRow.GUID, myRow.ElementPartNumber, (myRow.IsElementSimpleDescriptionNull()) ? "" : myRow.ElementSimpleDescription, myRow.ElementNotRecommendForNewDesign
                                                            , myRow.ElementType, ((myRow.IsElementValueNull())? defaultNull : myRow.ElementValue) 
                                                            , myRow.ElementPackageID, myRow.PackageName, ((myRow.IsPackageAreaNull()) ? defaultNull : myRow.PackageArea)
                                                            , ((myRow.IsPackageHeightNull())? defaultNull:myRow.PackageHeight), ((myRow.IsPackageLengthNull())? defaultNull : myRow.PackageLength)
                                                            , ((myRow.IsPackageWidthNull())? defaultNull:(myRow.PackageWidth)), (((myRow.IsTypicalWorstCaseLossNull())? defaultNull : myRow.TypicalWorstCaseLoss))
                                                            , myRow.PinCount, ((myRow.IsTemperatureAmbMinNull()) ? defSnull : myRow.TemperatureAmbMin), ((myRow.IsTemperatureAmbMaxNull()) ? defSnull : myRow.TemperatureAmbMax)
                                                            , myRow.MountTypeName, myRow.MountTypeID, myRow.ElementManufacturerID, myRow.ManufacturerName
                                                            , myRow.RegionID, myRow.RegionName, ((myRow.IsCost1KNull())? defaultNull : myRow.Cost1K), ((myRow.IsCost1MNull())? defaultNull : myRow.Cost1M));
        }

        /// <summary>
        /// Passes an Element's properties to the base method in the same order as the virtual
        /// overload above. Properties that were left unset because their column was null reach the
        /// database as whatever value a new Element holds.
        /// </summary>
        private void InsertOrUpdateDesignElementInformation(Element element) {
            base.InsertOrUpdateDesignElementInformation(element.GUID, element.ElementPartNumber, element.ElementSimpleDescription, element.ElementNotRecommendForNewDesign
                                                             , element.TypeID, element.ElementValue
                                                             , element.PackageID, element.PackageName, element.PackageArea
                                                             , element.PackageHeight, element.PackageLength
                                                             , element.PackageWidth, element.TypicalWorstCaseLoss
                                                             , element.PinCount, element.ElementPackageTemperatureAmbMin, element.ElementPackageTemperatureAmbMax
                                                             , element.MountTypeName, element.MountTypeID, element.ManufacturerID, element.ManufacturerName
                                                             , element.RegionID, element.RegionName, element.Cost1K, element.Cost1M);
        }
    }
}
