using System.Windows.Forms;

namespace Pelmevia.Mobile.Utility
{
    /// <summary>
    /// Describes one field of a form: its edit control, label, info (look-up) button and state.
    /// </summary>
    public class WtControl
    {
        /// <summary>
        /// Gets or sets the field's name.
        /// </summary>
        public string CtlName { get; set; }

        /// <summary>
        /// Gets or sets the edit control that holds the value.
        /// </summary>
        public Control ControlObj { get; set; }

        /// <summary>
        /// Gets or sets the field's label.
        /// </summary>
        public Control LabelControlObj { get; set; }

        /// <summary>
        /// Gets or sets the info button that looks the value up.
        /// </summary>
        public Control InfoControlObj { get; set; }

        /// <summary>
        /// Gets or sets a further control that belongs to the field.
        /// </summary>
        public Control AssociatedControlObj { get; set; }

        /// <summary>
        /// Gets or sets whether the field takes input.
        /// </summary>
        public bool CtlEnabled { get; set; }

        /// <summary>
        /// Gets or sets whether the field is pinned: it keeps its value and is skipped.
        /// </summary>
        public bool CtlPinned { get; set; }

        /// <summary>
        /// Gets or sets whether the field must be filled.
        /// </summary>
        public bool CtlRequired { get; set; }

        /// <summary>
        /// Gets or sets the scanner input field this control receives (an InputFields value).
        /// </summary>
        public object Tag { get; set; }
    }
}
