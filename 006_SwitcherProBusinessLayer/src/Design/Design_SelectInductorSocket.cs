using System;
using System.Linq;
using SwitcherPro.BusinessLayer.Enumerations;
using SwitcherPro2008.DataSets;
using SwitcherPro2008.DataSets.Core;
using ElementDataSet = SwitcherPro2008.DataSets.Core.ElementDataSet;

namespace SwitcherPro.BusinessLayer.Design
{
    public partial class Design
    {
        /// <summary>
        /// Looks up the inductor by part number and places it in the socket for this channel and
        /// role. The part must already be in the element database.
        /// </summary>
        protected OperationResult SetInductorSocket(string partNumber, int channelNum, ElementRoles role, int quantity)
        {
            // Search for Inductor with this part number
            SwitcherPro2008.DataSets.ElementDataSetTableAdapters.ElementsTableAdapter eleTA = new SwitcherPro2008.DataSets.ElementDataSetTableAdapters.ElementsTableAdapter();

            ElementDataSet.ElementsDataTable eleDtab = new ElementDataSet.ElementsDataTable();

            eleDtab = eleTA.GetDataByPartNumber(partNumber);


            // An empty result leaves the socket unchanged and returns a failed result.
            if (eleDtab.Rows.Count <= 0)
            {
                // part number should be present already, if not terminate
                return new OperationResult(false, "Inductor with part number: " + partNumber + " not found in database.");
            }
            // else
            Inductor indObject = new Inductor();

            // pass the GUID from the DataRow
            indObject.PopulateFromElementID(eleDtab[0].GUID);

            // set the requested quantity
            indObject.Quantity = quantity;

            // Set the Socket with this object and the role
            Channels.setSocketComponent(channelNum, role, indObject);
            // Only the first matching row is used when several rows share the part number.
            return new OperationResult(true, partNumber + " recommended inductor, found in the database and selected.");
        }
    }
}
