/*
 * Moves a simple design's input values between storage and a view for editing, and from the view
 * into the design option model. LoadInitialDesignInputs and SetDesignChangeStatus both go through
 * GetOldDesignInputs, which serves the design's inputs and info tables from the HTTP runtime cache
 * or loads and caches them. Row 0 of the inputs table holds output 1 and row 1 holds output 2,
 * which is read only when the view reports more than one output. SetControllerMinAndMax copies the
 * chosen controller's limits to the view. SetFinalUserInputs writes validated text back to the
 * model as numbers.
 */
namespace SwitcherPro.UILogicPresenters.DesignOptions
{
    using SwitcherPro2008;
    using SwitcherPro2008.DataSets;
    using SwitcherPro2008.DataSets.ControllerSimpleDataSetTableAdapters;
    using SwitcherPro2008.DataSets.DesignDataSetTableAdapters;
    using SwitcherPro2008.DataSets.DesignElementDataSetTableAdapters;
    using SwitcherPro2008.DataSets.DesignInformationTableAdapters;
    using SwitcherPro2008.DataSets.DesignInputDataSetTableAdapters;
    using System;
    using System.Globalization;
    using System.Runtime.CompilerServices;
    using System.Web;
    using System.Web.Caching;

    public class SimpleInputPresenter : ISimpleInputPresenter
    {
        /// <summary>
        /// These tables are filled by the load methods and kept between calls.
        /// designInputsDataTable and designInfoDataTable are set only by GetOldDesignInputs.
        /// </summary>
        private SwitcherPro2008.DataSets.Core.ControllerSimpleDataSet.ControllerSimpleDataTable controllerDataTable;
        private SwitcherPro2008.DataSets.Core.DesignDataSet.DesignsDataTable designDataTable;
        private DesignInformation.DesignInfoDataTable designInfoDataTable;
        private DesignInputDataSet.DesignInputsDataTable designInputsDataTable;
        private ISimpleInputView view;

        public SimpleInputPresenter(ISimpleInputView view)
        {
            this.view = view;
        }

        /// <summary>
        /// Does nothing when the ID is empty. Otherwise the ID must parse as an integer, and the
        /// design must have a row, because row 0 is read without a check.
        /// </summary>
        public void LoadInitialDesignInputs()
        {
            DesignsTableAdapter adapter = new DesignsTableAdapter();
            if (!string.IsNullOrEmpty(this.view.CurrentDesignID))
            {
                this.designDataTable = adapter.GetDataByID(new int?(Convert.ToInt32(this.view.CurrentDesignID)));
                this.view.TextBoxDesignName = this.designDataTable[0].Name;
                // Fills designInputsDataTable, which every line below reads.
                this.GetOldDesignInputs();
                this.view.NumberOfOutputs = Convert.ToInt32(this.designInputsDataTable[0].NumberOfOutputs.ToString(CultureInfo.InvariantCulture));
                this.view.NumberOfPhases = this.designInputsDataTable[0].NumberOfPhases;
                this.view.TextBoxInputRangeVinMin = this.designInputsDataTable[0].VinMin.ToString(CultureInfo.InvariantCulture);
                this.view.TextBoxInputRangeVinMax = this.designInputsDataTable[0].VinMax.ToString(CultureInfo.InvariantCulture);
                this.view.TextBoxOutputRangeVout = this.designInputsDataTable[0].Vout.ToString(CultureInfo.InvariantCulture);
                this.view.TextBoxOutputRangeIout = this.designInputsDataTable[0].IoutMax.ToString(CultureInfo.InvariantCulture);
                if (this.view.NumberOfOutputs > 1)
                {
                    this.view.TextBoxOutput2RangeVout = this.designInputsDataTable[1].Vout.ToString(CultureInfo.InvariantCulture);
                    this.view.TextBoxOutput2RangeIout = this.designInputsDataTable[1].IoutMax.ToString(CultureInfo.InvariantCulture);
                }
                // Auto component pick starts unchecked, which SetDesignChangeStatus requires
                // before it can report that nothing changed.
                this.view.ChkBoxAutoComponentPickActive = false;
            }
        }

        /// <summary>
        /// Each table is kept under its own key, the prefix plus the design ID, with a 20-minute
        /// sliding expiration and no absolute one, so every cache read pushes the expiry back. A
        /// cache hit hands back the stored table instead of running a fresh query, so later
        /// database changes are not seen until the entry expires.
        /// </summary>
        private void GetOldDesignInputs()
        {
            this.designInputsDataTable = new DesignInputDataSet.DesignInputsDataTable();
            if (HttpRuntime.Cache["DesignInput" + this.view.CurrentDesignID] != null)
            {
                this.designInputsDataTable = (DesignInputDataSet.DesignInputsDataTable) HttpRuntime.Cache["DesignInput" + this.view.CurrentDesignID];
            }
            else
            {
                DesignInputsTableAdapter adapter = new DesignInputsTableAdapter();
                this.designInputsDataTable = adapter.GetData(new int?(Convert.ToInt32(this.view.CurrentDesignID)));
                HttpRuntime.Cache.Insert("DesignInput" + this.view.CurrentDesignID, this.designInputsDataTable, null, Cache.NoAbsoluteExpiration, TimeSpan.FromMinutes(20.0));
            }
            if (HttpRuntime.Cache["DesignInfo" + this.view.CurrentDesignID] != null)
            {
                this.designInfoDataTable = (DesignInformation.DesignInfoDataTable) HttpRuntime.Cache["DesignInfo" + this.view.CurrentDesignID];
            }
            else
            {
                DesignInfoTableAdapter adapter2 = new DesignInfoTableAdapter();
                this.designInfoDataTable = adapter2.GetData(new int?(Convert.ToInt32(this.view.CurrentDesignID)));
                HttpRuntime.Cache.Insert("DesignInfo" + this.view.CurrentDesignID, this.designInfoDataTable, null, Cache.NoAbsoluteExpiration, TimeSpan.FromMinutes(20.0));
            }
        }

        public void SetControllerMinAndMax()
        {
            DesignElementsTableAdapter adapter = new DesignElementsTableAdapter();
            // Position 0 of the design's elements is taken as the controller. Its GUID goes to the
            // view and is then used to load the controller's row.
            SwitcherPro2008.DataSets.Core.DesignElementDataSet.DesignElementsDataTable table = adapter.GetDataByPosition(new int?(Convert.ToInt32(this.view.CurrentDesignID)), 0);
            ControllerSimpleTableAdapter adapter2 = new ControllerSimpleTableAdapter();
            this.controllerDataTable = new SwitcherPro2008.DataSets.Core.ControllerSimpleDataSet.ControllerSimpleDataTable();
            this.view.Controller_GUID = table[0].ElementGUID;
            this.controllerDataTable = adapter2.GetDataByID(new Guid?(table[0].ElementGUID));
            // The limits are formatted and parsed invariantly, so the server culture does not
            // change them.
            this.view.Controller_VinMin = Convert.ToDecimal(this.controllerDataTable[0].VinMin.ToString(CultureInfo.InvariantCulture), CultureInfo.InvariantCulture);
            this.view.Controller_VinMax = Convert.ToDecimal(this.controllerDataTable[0].VinMax.ToString(CultureInfo.InvariantCulture), CultureInfo.InvariantCulture);
            this.view.Controller_VoutMin = Convert.ToDecimal(this.controllerDataTable[0].VoutMin.ToString(CultureInfo.InvariantCulture), CultureInfo.InvariantCulture);
            this.view.Controller_VoutMax = Convert.ToDecimal(this.controllerDataTable[0].VoutMax.ToString(CultureInfo.InvariantCulture), CultureInfo.InvariantCulture);
            this.view.Controller_IoutMin = Convert.ToDecimal(this.controllerDataTable[0].IoutMin.ToString(CultureInfo.InvariantCulture), CultureInfo.InvariantCulture);
            this.view.Controller_IoutMax = Convert.ToDecimal(this.controllerDataTable[0].IoutMax.ToString(CultureInfo.InvariantCulture), CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Starts from EverythingChanged and lowers it to NothingChanged only when every compared
        /// field matches; there is no partial status. The fields compared are VinMin, VinMax, Vout,
        /// Iout, the design name against the info table, and the auto-pick box, which must be
        /// unchecked. Values are compared as decimals, so a text of 3.30 matches a stored 3.3.
        /// Invalid input leaves the status untouched.
        /// </summary>
        public void SetDesignChangeStatus()
        {
            if (this.view.MyDesignOptionModel.IsUserInputValid)
            {
                this.view.MyDesignOptionModel.DesignChangeStatus = DesignChangeStatus.EverythingChanged;
                // Reloads the stored values, from the cache when present, so the comparison is
                // against what was saved.
                this.GetOldDesignInputs();
                if (Convert.ToDecimal(this.view.TextBoxInputRangeVinMin) == Convert.ToDecimal(this.designInputsDataTable[0].VinMin.ToString(CultureInfo.InvariantCulture)))
                {
                    if (Convert.ToDecimal(this.view.TextBoxInputRangeVinMax) == Convert.ToDecimal(this.designInputsDataTable[0].VinMax.ToString(CultureInfo.InvariantCulture)))
                    {
                        if (Convert.ToDecimal(this.view.TextBoxOutputRangeVout) == Convert.ToDecimal(this.designInputsDataTable[0].Vout.ToString(CultureInfo.InvariantCulture)))
                        {
                            if ((Convert.ToDecimal(this.view.TextBoxOutputRangeIout) == Convert.ToDecimal(this.designInputsDataTable[0].IoutMax.ToString(CultureInfo.InvariantCulture))) && ((this.view.TextBoxDesignName == this.designInfoDataTable[0].DesignName) && (this.view.ChkBoxAutoComponentPickActive == false)))
                            {
                                // With one output, the second row is never read.
                                if (this.view.NumberOfOutputs == 1)
                                {
                                    this.view.MyDesignOptionModel.DesignChangeStatus = DesignChangeStatus.NothingChanged;
                                }
                                // With more than one output, row 1's Iout and Vout must also match
                                // before NothingChanged is set.
                                if (this.view.NumberOfOutputs > 1)
                                {
                                    if (Convert.ToDecimal(this.view.TextBoxOutput2RangeIout) == Convert.ToDecimal(this.designInputsDataTable[1].IoutMax.ToString(CultureInfo.InvariantCulture)))
                                    {
                                        if (Convert.ToDecimal(this.view.TextBoxOutput2RangeVout) == Convert.ToDecimal(this.designInputsDataTable[1].Vout.ToString(CultureInfo.InvariantCulture)))
                                        {
                                            this.view.MyDesignOptionModel.DesignChangeStatus = DesignChangeStatus.NothingChanged;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Copies the view into the model only when the input is valid, parsing every number with
        /// the invariant culture.
        /// </summary>
        public void SetFinalUserInputs()
        {
            if (this.view.MyDesignOptionModel.IsUserInputValid)
            {
                this.view.MyDesignOptionModel.DesignName = this.view.TextBoxDesignName;
                this.view.MyDesignOptionModel.UserInputVinMin = Convert.ToDouble(this.view.TextBoxInputRangeVinMin, CultureInfo.InvariantCulture);
                this.view.MyDesignOptionModel.UserInputVinMax = Convert.ToDouble(this.view.TextBoxInputRangeVinMax, CultureInfo.InvariantCulture);
                this.view.MyDesignOptionModel.UserInputVoutMax = Convert.ToDouble(this.view.TextBoxOutputRangeVout, CultureInfo.InvariantCulture);
                this.view.MyDesignOptionModel.UserInputIoutMax = Convert.ToDouble(this.view.TextBoxOutputRangeIout, CultureInfo.InvariantCulture);
                this.view.MyDesignOptionModel.ControllerGUID = this.view.Controller_GUID;
                // NumberOfOutputs is copied before the check below, which reads it back from the
                // model.
                this.view.MyDesignOptionModel.NumberOfOutputs = this.view.NumberOfOutputs;
                this.view.MyDesignOptionModel.NumberOfPhases = this.view.NumberOfPhases;
                // The output 1 current becomes a per-phase current: 20 entered with 4 phases
                // stores 5.0, and with one phase the value is left as entered. The output 2
                // current is not divided.
                if (this.view.NumberOfPhases > 1)
                {
                    this.view.MyDesignOptionModel.UserInputIoutMax /= (double) this.view.NumberOfPhases;
                }
                if (this.view.MyDesignOptionModel.NumberOfOutputs > 1)
                {
                    this.view.MyDesignOptionModel.UserInputVout2Max = Convert.ToDouble(this.view.TextBoxOutput2RangeVout, CultureInfo.InvariantCulture);
                    this.view.MyDesignOptionModel.UserInputIout2Max = Convert.ToDouble(this.view.TextBoxOutput2RangeIout, CultureInfo.InvariantCulture);
                }
                this.view.MyDesignOptionModel.IsAutoComponentPickActive = this.view.ChkBoxAutoComponentPickActive;
            }
        }

        /// <summary>
        /// The panel is hidden first and shown only for more than one output, so it always ends in
        /// a set state.
        /// </summary>
        public void SetOutput2ControlPanelVisibility()
        {
            this.view.MultiVoutPanelVisibility = false;
            if (this.view.NumberOfOutputs > 1)
            {
                this.view.MultiVoutPanelVisibility = true;
            }
        }
    }
}
