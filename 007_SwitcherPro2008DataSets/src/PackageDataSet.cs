/*
 * Exposes the core PackageDataSet under this namespace through an empty subclass that adds no
 * members.
 */
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

namespace SwitcherPro2008.DataSets
{
    public  class PackageDataSet : SwitcherPro2008.DataSets.Core.PackageDataSet
    {
    
        public  PackageDataSet()
        {
        }
    }
}
