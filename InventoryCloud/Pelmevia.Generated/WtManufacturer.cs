/*
 * Maps rows of the manufacturers table to objects, with five columns registered on the
 * WtTableObject base and exposed as typed properties. Property getters and setters pass
 * column-name strings to the base, which holds the values. A query runs through RetrieveArray: the
 * base builds the SQL, WtDbConnectionMgr executes it, and PopulateArray makes one object per
 * returned row. PopulateObject does the same for a single chosen row.
 */
namespace Pelmevia.Generated
{
    using Pelmevia.DataAccess.SqlCe;

    public class WtManufacturer : Pelmevia.DataAccess.SqlCe.WtTableObject
    {
        public const string dbTableName = "manufacturers";
        public const string cnManufacturerId = "manufacturer_id";
        public const string cnManufacturerName = "manufacturer_name";
        public const string cnGUID = "guid";
        public const string cnSyncStatus = "sync_status";
        /// <summary>
        /// The constant name says Create while its value and the column registered below say
        /// created_by_user_id; code should use the string value, not the constant's name.
        /// </summary>
        public const string cnCreateByUserId = "created_by_user_id";
        /// <summary>
        /// Registration order here matches the constant order above; each property further down
        /// depends on its column name being registered here.
        /// </summary>
        public WtManufacturer()
        {
            this.SetTableName("manufacturers");
            this.SetIdentity(false);
            this.AddField("manufacturer_id", 1, false);
            this.AddField("manufacturer_name", 0, false);
            this.AddField("guid", 0, false);
            this.AddField("sync_status", 1, false);
            this.AddField("created_by_user_id", 1, false);
        }
        public int ManufacturerId
        {
            get
            {
                return this.GetFieldValueAsInt("manufacturer_id");
            }
            set
            {
                this.SetFieldValue("manufacturer_id", value);
            }
        }
        public string ManufacturerName
        {
            get
            {
                return this.GetFieldValueAsString("manufacturer_name");
            }
            set
            {
                this.SetFieldValue("manufacturer_name", value);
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
        /// Reads and writes the created_by_user_id column, the same string registered in the
        /// constructor and held in cnCreateByUserId.
        /// </summary>
        public int CreateByUserId
        {
            get
            {
                return this.GetFieldValueAsInt("created_by_user_id");
            }
            set
            {
                this.SetFieldValue("created_by_user_id", value);
            }
        }
        /// <summary>
        /// The results come back as fresh WtManufacturer instances, separate from the object whose
        /// settings produced the SQL.
        /// </summary>
        public WtManufacturer[] RetrieveArray()
        {
            return WtManufacturer.PopulateArray(Pelmevia.DataAccess.SqlCe.WtDbConnectionMgr.ExecuteSql(this.GetRetrieveSql()));
        }
        /// <summary>
        /// nRow picks one row of sqlResults by index; for a two-row result the valid values are 0
        /// and 1. Each call returns a new object, so calling twice with the same row gives two
        /// separate instances.
        /// </summary>
        public static WtManufacturer PopulateObject(Pelmevia.DataAccess.SqlCe.WtSqlResults sqlResults, int nRow)
        {
            WtManufacturer table = new WtManufacturer();
            table.Populate(sqlResults, nRow);
            return table;
        }
        public static WtManufacturer[] PopulateArray(Pelmevia.DataAccess.SqlCe.WtSqlResults sqlResults)
        {
            // With RowCount of zero, the array is empty and the loop body never runs.
            WtManufacturer[] tableArray = new WtManufacturer[sqlResults.RowCount];
            for (int i = 0; (i < sqlResults.RowCount); i++)
            {
                tableArray[i] = new WtManufacturer();
                tableArray[i].Populate(sqlResults, i);
            }
            return tableArray;
        }
        public WtManufacturer Clone()
        {
            // Cloning starts from a freshly constructed object so the copy carries its own field
            // registrations, then CopyFields moves this instance's values across.
            WtManufacturer newTable = new WtManufacturer();
            this.CopyFields(newTable);
            return newTable;
        }
    }
}
