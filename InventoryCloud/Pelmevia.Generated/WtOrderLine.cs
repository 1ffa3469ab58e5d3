/*
 * Maps rows of the order_line table to objects through the WtTableObject base, which stores column
 * values by name. The constructor registers nine columns, including two decimal quantities, and
 * each property forwards to the base using the same column string. RetrieveArray gets retrieve SQL
 * from the base, executes it with WtDbConnectionMgr and converts the rows with PopulateArray.
 * PopulateObject converts a single row, and Clone copies an object's values into a new instance.
 * Unlike the other row classes, this one is internal, so only its own assembly can use it.
 */
namespace Pelmevia.Generated
{
    using Pelmevia.DataAccess.SqlCe;

    internal class WtOrderLine : Pelmevia.DataAccess.SqlCe.WtTableObject
    {
        /// <summary>
        /// Each constant holds a column-name string, and the constructor and property accessors
        /// repeat those strings as literals, so both must change together.
        /// </summary>
        public const string dbTableName = "order_line";
        public const string cnOrderLineId = "order_line_id";
        public const string cnOrderId = "order_id";
        public const string cnItemId = "item_id";
        public const string cnQuantityRequested = "quantity_requested";
        public const string cnQuantityComplete = "quantity_complete";
        public const string cnUomId = "uom_id";
        public const string cnItemPrice = "item_price";
        public const string cnKitOrderLineId = "kit_order_line_id";
        public const string cnGUID = "guid";
        public const string cnSyncStatus = "sync_status";
        /// <summary>
        /// The two quantity columns are registered with a different second argument from the
        /// integer columns, matching their use through the decimal getter below.
        /// </summary>
        public WtOrderLine()
        {
            this.SetTableName("order_line");
            this.SetIdentity(false);
            this.AddField("order_line_id", 1, false);
            this.AddField("order_id", 1, false);
            this.AddField("item_id", 1, false);
            this.AddField("quantity_requested", 2, false);
            this.AddField("quantity_complete", 2, false);
            this.AddField("uom_id", 1, false);
            this.AddField("kit_order_line_id", 1, false);
            this.AddField("guid", 0, false);
            this.AddField("sync_status", 1, false);
        }
        public int OrderLineId
        {
            get
            {
                return this.GetFieldValueAsInt("order_line_id");
            }
            set
            {
                this.SetFieldValue("order_line_id", value);
            }
        }
        public int OrderId
        {
            get
            {
                return this.GetFieldValueAsInt("order_id");
            }
            set
            {
                this.SetFieldValue("order_id", value);
            }
        }
        public int ItemId
        {
            get
            {
                return this.GetFieldValueAsInt("item_id");
            }
            set
            {
                this.SetFieldValue("item_id", value);
            }
        }
        /// <summary>
        /// Quantities are read as decimal rather than int, so fractional amounts such as 2.5 pass
        /// through unchanged.
        /// </summary>
        public decimal QuantityRequested
        {
            get
            {
                return this.GetFieldValueAsDecimal("quantity_requested");
            }
            set
            {
                this.SetFieldValue("quantity_requested", value);
            }
        }
        public decimal QuantityComplete
        {
            get
            {
                return this.GetFieldValueAsDecimal("quantity_complete");
            }
            set
            {
                this.SetFieldValue("quantity_complete", value);
            }
        }
        public int UomId
        {
            get
            {
                return this.GetFieldValueAsInt("uom_id");
            }
            set
            {
                this.SetFieldValue("uom_id", value);
            }
        }
        /// <summary>
        /// Stored as a plain int like the other id columns, through the kit_order_line_id column
        /// registered in the constructor.
        /// </summary>
        public int KitOrderLineId
        {
            get
            {
                return this.GetFieldValueAsInt("kit_order_line_id");
            }
            set
            {
                this.SetFieldValue("kit_order_line_id", value);
            }
        }
        public string GUID
        {
            get
            {
                return this.GetFieldValueAsString("guid");
            }
            set
            {
                this.SetFieldValue("guid", value);
            }
        }
        public int SyncStatus
        {
            get
            {
                return this.GetFieldValueAsInt("sync_status");
            }
            set
            {
                this.SetFieldValue("sync_status", value);
            }
        }
        /// <summary>
        /// The returned array holds one new WtOrderLine per row, and this instance is used only to
        /// build the SQL.
        /// </summary>
        public WtOrderLine[] RetrieveArray()
        {
            return WtOrderLine.PopulateArray(Pelmevia.DataAccess.SqlCe.WtDbConnectionMgr.ExecuteSql(this.GetRetrieveSql()));
        }
        /// <summary>
        /// nRow is a zero-based row index into sqlResults; the new object gets that row's values
        /// for the registered columns.
        /// </summary>
        public static WtOrderLine PopulateObject(Pelmevia.DataAccess.SqlCe.WtSqlResults sqlResults, int nRow)
        {
            WtOrderLine table = new WtOrderLine();
            table.Populate(sqlResults, nRow);
            return table;
        }
        public static WtOrderLine[] PopulateArray(Pelmevia.DataAccess.SqlCe.WtSqlResults sqlResults)
        {
            // The array length comes from RowCount before the loop, so index i always holds row i
            // and an empty result yields an empty array.
            WtOrderLine[] tableArray = new WtOrderLine[sqlResults.RowCount];
            for (int i = 0; (i < sqlResults.RowCount); i++)
            {
                tableArray[i] = new WtOrderLine();
                tableArray[i].Populate(sqlResults, i);
            }
            return tableArray;
        }
        public WtOrderLine Clone()
        {
            // A constructor-built object already carries the full column list, so CopyFields only
            // has to transfer this object's values into it.
            WtOrderLine newTable = new WtOrderLine();
            this.CopyFields(newTable);
            return newTable;
        }
    }
}
