/*
 * Round-trips a saved design's inputs through the simple input presenter. The inputs are loaded
 * into a view held in memory, then read back under a culture with a decimal comma, and each value
 * must equal the one saved. So what loading writes and what saving parses must agree whatever the
 * thread culture.
 */
using System;
using System.Globalization;
using System.Threading;
using SwitcherPro.BusinessLayer.Design;
using SwitcherPro.Tests.DataSets;
using SwitcherPro.Tests.PartsLibrary;
using SwitcherPro.UILogicPresenters.DesignOptions;
using Xunit;

namespace SwitcherPro.Tests.BusinessLayer.Core
{
    /// <summary>
    /// The simple input form of a saved design, as the redesign command fills and reads it.
    /// </summary>
    [Collection("PartsLibrary")]
    public class SimpleInputPresenterTests
    {
        /// <summary>
        /// Plain auto-properties, so whatever the presenter writes can be read back without drawing
        /// anything.
        /// </summary>
        private class View : ISimpleInputView
        {
            public string TextBoxInputRangeVinMin { get; set; }
            public string TextBoxInputRangeVinMax { get; set; }
            public string TextBoxOutputRangeVout { get; set; }
            public string TextBoxOutputRangeIout { get; set; }
            public string TextBoxOutput2RangeVout { get; set; }
            public string TextBoxOutput2RangeIout { get; set; }
            public string TextBoxDesignName { get; set; }
            public DesignOptionModel MyDesignOptionModel { get; set; }
            public bool ChkBoxAutoComponentPickActive { get; set; }
            public decimal Controller_VinMin { get; set; }
            public decimal Controller_VinMax { get; set; }
            public decimal Controller_VoutMin { get; set; }
            public decimal Controller_VoutMax { get; set; }
            public decimal Controller_IoutMax { get; set; }
            public decimal Controller_IoutMin { get; set; }
            public Guid Controller_GUID { get; set; }
            public bool MultiVoutPanelVisibility { get; set; }
            public int NumberOfOutputs { get; set; }
            public int NumberOfPhases { get; set; }
            public string CurrentDesignID { get; set; }
        }

        [Fact]
        public void UnchangedInputsAreSavedAsLoadedUnderACommaCulture()
        {
            DesignDatabase.Ensure();
            PartsLibraryFiles.Ensure();
            int designID = DesignDatabase.NewDesign("TPS54620", DesignEngineTests.Spec(8.5, 14, 3.3, 2.5));
            // The id is formatted with the invariant culture. The option model has to exist before
            // loading: the test sets a flag on it, and the final inputs are read from it.
            View view = new View { CurrentDesignID = designID.ToString(CultureInfo.InvariantCulture), MyDesignOptionModel = new DesignOptionModel() };
            SimpleInputPresenter presenter = new SimpleInputPresenter(view);
            presenter.LoadInitialDesignInputs();
            view.MyDesignOptionModel.IsUserInputValid = true;

            CultureInfo culture = Thread.CurrentThread.CurrentCulture;
            try
            {
                // Only the reading back runs under the comma culture; loading ran under the test's
                // own culture.
                Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
                presenter.SetFinalUserInputs();
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = culture;
            }

            // Were the text parsed with the comma culture, 8.5 written with a point would come
            // back as 85, since the point is the group separator there.
            Assert.Equal(8.5, view.MyDesignOptionModel.UserInputVinMin);
            Assert.Equal(14, view.MyDesignOptionModel.UserInputVinMax);
            Assert.Equal(3.3, view.MyDesignOptionModel.UserInputVoutMax);
            Assert.Equal(2.5, view.MyDesignOptionModel.UserInputIoutMax);
        }
    }
}
