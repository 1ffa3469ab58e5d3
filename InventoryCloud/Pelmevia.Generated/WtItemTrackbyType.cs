/*
 * Maps rows of the item_trackby_type table, which has item_id, trackby_type_id, guid and
 * sync_status columns, to objects that read and write those columns through the WtTableObject
 * base. The constructor must register every column, because each property looks its value up by
 * the same column string. RetrieveArray builds SQL from this object, executes it through
 * WtDbConnectionMgr, and PopulateArray turns each result row into a separate instance.
 */
namespace Pelmevia.Generated
{
    using Pelmevia.DataAccess.SqlCe;

    public class WtItemTrackbyType : Pelmevia.DataAccess.SqlCe.WtTableObject
    {
        public const string dbTableName = "item_trackby_type";
        public const string cnItemId = "item_id";
        public const string cnTrackbyTypeId = "trackby_type_id";
        public const string cnGUID = "guid";
        public const string cnSyncStatus = "sync_status";
        /// <summary>
        /// Every property below reads its column by one of these literal names, so adding a column
        /// means adding both an AddField call here and a matching property.
        /// </summary>
        public WtItemTrackbyType()
        {
            this.SetTableName("item_trackby_type");
            this.SetIdentity(false);
            this.AddField("item_id", 1, false);
            this.AddField("trackby_type_id", 1, false);
            this.AddField("guid", 0, false);
            this.AddField("sync_status", 1, false);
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
        public int TrackbyTypeId
        {
            get
            {
                return this.GetFieldValueAsInt("trackby_type_id");
            }
            set
            {
                this.SetFieldValue("trackby_type_id", value);
            }
        }
        /// <summary>
        /// The property is named GUID but maps to the lowercase column "guid", which is the same
        /// string as cnGUID.
        /// </summary>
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
        /// The result holds new objects, one per row, and changing them does not change this
        /// instance.
        /// </summary>
        public WtItemTrackbyType[] RetrieveArray()
        {
            return WtItemTrackbyType.PopulateArray(Pelmevia.DataAccess.SqlCe.WtDbConnectionMgr.ExecuteSql(this.GetRetrieveSql()));
        }
        public static WtItemTrackbyType PopulateObject(Pelmevia.DataAccess.SqlCe.WtSqlResults sqlResults, int nRow)
        {
            WtItemTrackbyType table = new WtItemTrackbyType();
            table.Populate(sqlResults, nRow);
            return table;
        }
        public static WtItemTrackbyType[] PopulateArray(Pelmevia.DataAccess.SqlCe.WtSqlResults sqlResults)
        {
            // For a result with three rows, this loop runs for i = 0, 1 and 2, and each pass
            // constructs a fresh object and populates it from that row.
            WtItemTrackbyType[] tableArray = new WtItemTrackbyType[sqlResults.RowCount];
            for (int i = 0; (i < sqlResults.RowCount); i++)
            {
                tableArray[i] = new WtItemTrackbyType();
                tableArray[i].Populate(sqlResults, i);
            }
            return tableArray;
        }
        public WtItemTrackbyType Clone()
        {
            // Building through the constructor and then calling CopyFields gives an independent
            // object with the same registered columns.
            WtItemTrackbyType newTable = new WtItemTrackbyType();
            this.CopyFields(newTable);
            return newTable;
        }
    }
}
