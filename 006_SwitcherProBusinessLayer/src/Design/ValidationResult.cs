/*
 * Carries the outcome of checking a design change: whether the change is allowed, and whether a
 * message box should be shown. It also holds that box's message, caption and icon, a recommended
 * part quantity, and a flag with a second position for parts used in more than one place.
 * Constructors set the dialog type and message and, in turn, caption, icon and quantity; anything
 * not passed keeps its default. Callers read and write the public fields and properties directly.
 */
namespace SwitcherPro.BusinessLayer.Design
{
    public class ValidationResult
    {
        public enum DialogType
        {
            AllowChangeNoDialogNeeded,//allowed to make a change and no message box displayed
            AllowChangeDisplayDialog,//allowed to make a change and a message box is displayed informing user of the change made.
            DontAllowChange,         //The change attempt is NOT allowed and only a message box is shown.
        }

        public enum IconType
        {
            information,
            warning,
            error,
            none,
            question,
        }

        private string _messageText = string.Empty;
        private string _captionText = string.Empty;
        /// <summary>
        /// Starts at one; a result that never sets a quantity therefore recommends one part.
        /// </summary>
        private int _qtyRecommended = 1;

        public IconType Icon = IconType.none;
        public DialogType Type = DialogType.AllowChangeNoDialogNeeded;

        public string MessageText
        {
            get => _messageText;

            set => _messageText = value;
        }

        public string CaptionText
        {
            get => _captionText;

            set => _captionText = value;
        }

        public int QtyRecommend
        {
            get => _qtyRecommended;

            set
            {
                // Negative values are ignored and the previous quantity is kept, so an assignment
                // of -1 leaves 1 in place.
                if (value >= 0)
                {
                    _qtyRecommended = value;
                }
            }
        }

        public bool usePartInMultiplePositions = false;

        public int SecondPosition = 0;

        /// <summary>
        /// Keeps every default: empty message and caption, no icon, AllowChangeNoDialogNeeded, a
        /// quantity of 1 and no multi-position use.
        /// </summary>
        public ValidationResult()
        {

        }

        public ValidationResult(DialogType Type, string MessageText)
        {
            this.MessageText = MessageText;
            this.Icon = IconType.none;
            this.Type = Type;
        }

        public ValidationResult(DialogType Type, string MessageText, string CaptionText)
        {
            this.MessageText = MessageText;
            this.CaptionText = CaptionText;
            this.Icon = IconType.none;
            this.Type = Type;
        }

        public ValidationResult(DialogType Type, string MessageText, string CaptionText, IconType Icon)
        {
            this.MessageText = MessageText;
            this.CaptionText = CaptionText;
            this.Icon = Icon;
            this.Type = Type;
        }

        public ValidationResult(DialogType Type, string MessageText, string CaptionText, IconType Icon, int QtyRecommended)
        {
            this.MessageText = MessageText;
            this.CaptionText = CaptionText;
            this._qtyRecommended = QtyRecommended;
            this.Icon = Icon;
            this.Type = Type;
        }
    }
}
