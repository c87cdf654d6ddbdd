/*
 * Reuses the DesignTPS40055 design unchanged; its constructor only calls the base.
 */
using SwitcherPro.BusinessLayer.TPS40KParts;

namespace SwitcherPro2008.BusinessLayer.TPS40KParts
{
    public class DesignTPS40060 : DesignTPS40055
    {

  
     public DesignTPS40060()
            : base()
        {   
        }
    }
}
