using System.Linq;
using System.Windows.Controls;
using SwitcherPro.BusinessLayer.Enumerations;
using SwitcherPro.BusinessLayer.Mathematics;
using JalroBex.ProTools.Elements;



namespace SwitcherPro.BusinessLayer.Design
{
    public partial class Design
    {
        /// <summary>
        /// Set's the _SchematicID of this design, which was obtained through the Design Database's query by the SchematicName.
        /// </summary>
        public void LoadSchematicFromDataBase()
        {
            // Query the Design database for this design object, so we can get it's unique ID.

            SwitcherPro2008.DataSets.DesignDataSetTableAdapters.SchematicsTableAdapter desAdapter = new SwitcherPro2008.DataSets.DesignDataSetTableAdapters.SchematicsTableAdapter();

            // We want to know what the return parm is so we can do somehting if we didn't find a unique ID.
            int? newSchematicID = 0;

            // The ID comes back through the ref parameter, not the returned table. The initial 0
            // is overwritten by the call.
            desAdapter.GetDataByBasePartReference(SchematicName, ref newSchematicID);


            // if the _SchematicID is NOT NUll, extract the integer, otherwise leave this design's _SchematicID as it is.
            if (newSchematicID.HasValue)
            {
                // A null result leaves the existing schematic ID in place. The XAML load below
                // still runs.
                _SchematicID = newSchematicID.Value;
            }
            // Load the Schematic and Active Elements (all the parts to create the design), which is read from the .xaml files.
            LoadSchematicXamlFile();
        }
    }
}
