/*
 * Deletes a folder through the DeleteFolder stored procedure instead of the base adapter's Delete.
 * It opens its own connection from the application settings, runs the procedure with the given ID,
 * closes the connection and returns the affected-row count.
 */
namespace SwitcherPro2008.DataSets.FolderDataSetTableAdapters {
    using System;
    using VistaDB.Provider;
	
	public class FoldersTableAdapter : SwitcherPro2008.DataSets.Core.FolderDataSetTableAdapters.FoldersTableAdapter {

		public override int Delete(System.Nullable<int> Original_ID) {
			VistaDBCommand command = new VistaDBCommand();
			command.CommandText = "DeleteFolder";
			command.CommandType = System.Data.CommandType.StoredProcedure;
			
			// The name must match the procedure's parameter name for the ID to bind.
			VistaDBParameter parameter = new VistaDBParameter("Original_ID", Original_ID);
			command.Parameters.Add(parameter);
			
			VistaDBConnection associatedConnection = new VistaDBConnection();
			associatedConnection.ConnectionString = global::SwitcherPro2008.Properties.Settings.Default.VistaDBConnectionString;
			associatedConnection.Open();
			
			command.Connection = associatedConnection;
			
			// The result is the affected-row count, so zero means no folder matched.
			int results = command.ExecuteNonQuery();
			associatedConnection.Close();
			
			return results;
		}
	}
}
