namespace Pelmevia.Mobile.PPC.Inventory.Rules
{
    /// <summary>
    /// A computation method of the Adjust screen (0 by count, 1 adjust down, 2 adjust up), as its combo box lists it
    /// </summary>
    public class WtAdjustType
    {
        /// <summary>
        /// The method's id, the adjust_reason of its reasons
        /// </summary>
        public int id { get; set; }

        /// <summary>
        /// The text the combo box shows
        /// </summary>
        public string displayText { get; set; }
    }
}
