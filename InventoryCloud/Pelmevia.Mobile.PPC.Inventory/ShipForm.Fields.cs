/*
 * Declares the ship form's scan reader, used by the validating handlers, and the SQL CE
 * transaction that stays open across a kit shipment.
 */
using System.Windows.Forms;
using Pelmevia.Mobile.PPC.Utility;
using Pelmevia.Mobile.Utility;
using Pelmevia.Mobile.Resources;
using Pelmevia.Utility;
using Pelmevia.Mobile.PPC.Inventory.Rules;


namespace Pelmevia.Mobile.PPC.Inventory
{
   public partial class ShipForm : ScannableBaseForm
   {

      // HOLDER VARIABLES
      public PelmeviaReader scan;
      private System.Data.SqlServerCe.SqlCeTransaction trans;
   }
}
