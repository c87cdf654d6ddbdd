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
        /// Looks up the part by number and places it in the socket for this channel and role. The
        /// part must already be in the element database; nothing is created here.
        /// </summary>
        protected OperationResult SetCapacitorSocket(string partNumber, int channelNum, ElementRoles role, int quantity)
        {
            // Search for capacitor with this part number
            SwitcherPro2008.DataSets.ElementDataSetTableAdapters.ElementsTableAdapter eleTA = new SwitcherPro2008.DataSets.ElementDataSetTableAdapters.ElementsTableAdapter();

            ElementDataSet.ElementsDataTable eleDtab = new ElementDataSet.ElementsDataTable();

            eleDtab = eleTA.GetDataByPartNumber(partNumber);

            
            // An empty result means no such part, so the socket is left unchanged and a failed
            // result is returned.
            if (eleDtab.Rows.Count <= 0)
            {
                // part number should be present already, if not terminate
                return new OperationResult(false, "Capacitor with part number: " + partNumber + " not found in database.");
            }
            // else
            Capacitor capObject = new Capacitor();

            // pass the GUID from the DataRow
            capObject.PopulateFromElementID(eleDtab[0].GUID);

            // set the requested quantity
            capObject.Quantity = quantity;

            // Set the Socket with this object and the role
            Channels.setSocketComponent(channelNum, role, capObject);
            // Only the first matching row is used if several rows share the part number.
            return new OperationResult(true, partNumber + " recommended capacitor, found in the database and selected.");
        }
    }
}
