using System.Xaml;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using SwitcherPro2008.DataSets.BillOfMaterialsDataSetTableAdapters;
using JalroBex.ProTools.PartsLibrary.DesignReportDocument;
using JalroBex.ProTools.PartsLibrary.DesignReportDocument.SchematicElements;
using MelviDor.ModelLibrary.Entities;
using SwitcherPro.BusinessLayer.Enumerations;
using SwitcherPro.BusinessLayer.Design;
using SwitcherPro.BusinessLayer.AnalogCalculations;
using JalroBex.ProTools.Elements;
using JalroBex.ProTools.Elements.SchematicElements;
using JalroBex.ProTools.Elements.SchematicElements.SchematicComponents;
using SwitcherPro.BusinessLayer.AuxPartSpec.ControllerSpec;
using SwitcherPro.BusinessLayer.PartSpecification.FETSpec;
using SwitcherPro.BusinessLayer.PartSpecification.CapacitorSpec;
using SwitcherPro.BusinessLayer.PartSpecification.DiodeSpec;
using SwitcherPro.BusinessLayer.CalculationBase;
using SwitcherPro.BusinessLayer.AuxPartSpec.ResistorSpec;
using SwitcherPro.BusinessLayer.AuxPartSpec.DiodeSpec;
using JalroBex.ProTools.DesignReport;
using DesignReport = JalroBex.ProTools.DesignReport.DesignReport;
using SwitcherPro.BusinessLayer.DesignReportCreation;
using SwitcherPro.BusinessLayer.AuxPartSpec.TransformerSpec;
using SwitcherPro.BusinessLayer.BaseClasses;

namespace SwitcherPro.BusinessLayer.LoPwrDCParts
{
    /// <summary>
    /// A buck design with no setup of its own. Apart from Decouple, all behaviour comes from
    /// DesignBuck.
    /// </summary>
    public class DesignLoPwrDC : DesignBuck
    {

        public DesignLoPwrDC()
        {

        }

        #region CircuitElements

        /// <summary>
        /// Overrides the decoupling step so that nothing is changed for this design. It always
        /// reports success, so any step that follows runs as if decoupling had completed.
        /// </summary>
        protected override OperationResult Decouple(int ChannelNum)
        {
            // The message begins with a newline, so it starts on its own line wherever the result
            // text is shown.
            OperationResult Result = new OperationResult(true, "\nDecouple Complete.");
            return Result;

        }
        #endregion //CiruitElements


    }
}
