/*
 * Buck design variant that keeps all inherited behavior except decoupling, which it reports as
 * complete without doing any work for the channel.
 */
using System.Xaml;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using SwitcherPro.BusinessLayer.Enumerations;
using SwitcherPro.BusinessLayer.Design;
using SwitcherPro.BusinessLayer.AnalogCalculations;
using JalroBex.ProTools.Elements;
using SwitcherPro.BusinessLayer.PartSpecification.CapacitorSpec;

namespace SwitcherPro.BusinessLayer.LoPwrDCParts
{
    public class DesignLoPwrDC : DesignBuck
    {

        public DesignLoPwrDC()
        {

        }

        #region CircuitElements

        protected override OperationResult Decouple(int ChannelNum)
        {
            // ChannelNum is ignored; the result is always a success flag with this fixed message.
            return new OperationResult(true, "\nDecouple Complete.");

        }
        #endregion //CiruitElements


    }
}
