/*
 * Applies a design options view's edits to the design selected in the profile. It clones that
 * design's stored spec and overwrites input and output voltages and currents for channel 0, and
 * for channel 1 when there are two outputs. It then either builds a new design with the chosen
 * controller or redesigns from the old one. On success the old design is marked for deletion and
 * the profile and view point to the new design ID and folder. On failure the view gets error text
 * and false is returned.
 */
using SwitcherPro.BusinessLayer.Design;
using SwitcherPro2008.DataSets.DesignDataSetTableAdapters;

namespace SwitcherPro.UILogicPresenters.DesignOptions
{
    public class DesignOptionFormPresenter : IDesignOptionFormPresenter
    {
        private readonly IDesignOptionFormView designView;
        private readonly IProfile sp_Profile;

        public DesignOptionFormPresenter(IDesignOptionFormView designView, IProfile sp_Profile)
        {
            this.designView = designView;
            this.sp_Profile = sp_Profile;
        }

        public bool UpdateDesign()
        {
            DesignEngine designEngine = new DesignEngine();
            DesignPreference newpref = new DesignPreference();
            DesignInputNullable input =
                (DesignInputNullable)
                designEngine.GetDesignSpecFromDesign(sp_Profile.DesignIDSelected).Clone();

            if (input == null)
            {
                designView.UserErrorText = "Design Specification could not be found";
                return false;
            }

            // Channel 0 must exist, since it is written without a null check.
            DesignInputChannelNullable inputChan = input.GetChannel(0);

            // A second channel is edited only when the spec has more than one output. It shares
            // channel 0's input range but takes its own Vout and Iout.
            DesignInputChannelNullable inputChan2 = input.NumberOfOutputs > 1 ? input.GetChannel(1) : null;

            inputChan.VinMax = designView.DesignModificationDetails.UserInputVinMax;
            inputChan.VinMin = designView.DesignModificationDetails.UserInputVinMin;
            inputChan.Vout = designView.DesignModificationDetails.UserInputVoutMax;
            inputChan.IoutMax = designView.DesignModificationDetails.UserInputIoutMax;


            if (inputChan2 != null)
            {
                inputChan2.VinMax = designView.DesignModificationDetails.UserInputVinMax;
                inputChan2.VinMin = designView.DesignModificationDetails.UserInputVinMin;
                inputChan2.IoutMax = designView.DesignModificationDetails.UserInputIout2Max;
                inputChan2.Vout = designView.DesignModificationDetails.UserInputVout2Max;
            }

            System.Guid controllerGUID = designView.DesignModificationDetails.ControllerGUID;
            int folderId = sp_Profile.SelectedFolderID;
            System.Guid userGUID = new System.Guid(sp_Profile.GetUser);
            newpref = null;
            DesignOutput newOutput;

            // With auto component pick active, a fresh design is created from the edited spec and
            // controller GUID. Otherwise the selected design is redesigned with the new input. In
            // both cases folderId is passed by ref, and its value afterwards is stored in the
            // profile on success.
            if (designView.DesignModificationDetails.IsAutoComponentPickActive)
            {
                newOutput = designEngine.CreateNewDesign(
                                  designView.DesignModificationDetails.DesignName,
                                  controllerGUID,
                                  ref folderId,
                                  userGUID,
                                  ref input,
                                  ref newpref);
            }
            else
            {
                newOutput = designEngine.ReDesignWithNewInput(
                sp_Profile.DesignIDSelected,
                designView.DesignModificationDetails.DesignName,
                ref folderId,
                userGUID,
                input,
                ref newpref);
            }

            // A DesignId of -1 marks failure; the old design is then left unmarked and the profile
            // is unchanged.
            if (newOutput.DesignId == -1)
            {
                designView.UserErrorText = newOutput.AllMessagesWithPrimaryOnTop;
                return false;
            }

            DesignsTableAdapter designAdap = new DesignsTableAdapter();
            // The old ID is marked for deletion and handed to the view before DesignIDSelected is
            // overwritten with the new ID, so this order must be kept.
            designAdap.UpdateDesignMarkForDeletion(sp_Profile.DesignIDSelected);
            designView.OldDesignId = sp_Profile.DesignIDSelected.ToString();
            sp_Profile.SelectedFolderID = folderId;
            sp_Profile.DesignName = designView.DesignModificationDetails.DesignName;
            sp_Profile.DesignIDSelected = newOutput.DesignId;           
            designView.NewlyCreatedDesignID = newOutput.DesignId;
            return true;
        }
    }
}
