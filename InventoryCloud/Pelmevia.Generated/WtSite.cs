/*
 * Maps rows of the sites table, with site_id and site_name columns, to objects backed by the
 * WtTableObject base. The constructor registers both columns, the properties read and write them
 * by name, and RetrieveArray runs the base's retrieve SQL through WtDbConnectionMgr before
 * PopulateArray builds one object per row.
 */
namespace Pelmevia.Generated
{
    using Pelmevia.DataAccess.SqlCe;

    public class WtSite : Pelmevia.DataAccess.SqlCe.WtTableObject
    {
        public const string dbTableName = "sites";
        public const string cnSiteId = "site_id";
        public const string cnSiteName = "site_name";
        /// <summary>
        /// SiteId and SiteName look up these same two literals, so any new column needs an AddField
        /// call here as well as a property.
        /// </summary>
        public WtSite()
        {
            this.SetTableName("sites");
            this.SetIdentity(false);
            this.AddField("site_id", 1, false);
            this.AddField("site_name", 0, false);
        }
        public int SiteId
        {
            get
            {
                return this.GetFieldValueAsInt("site_id");
            }
            set
            {
                this.SetFieldValue("site_id", value);
            }
        }
        public string SiteName
        {
            get
            {
                return this.GetFieldValueAsString("site_name");
            }
            set
            {
                this.SetFieldValue("site_name", value);
            }
        }
        /// <summary>
        /// Each element of the result is a new WtSite populated from one returned row.
        /// </summary>
        public WtSite[] RetrieveArray()
        {
            return WtSite.PopulateArray(Pelmevia.DataAccess.SqlCe.WtDbConnectionMgr.ExecuteSql(this.GetRetrieveSql()));
        }
        public static WtSite PopulateObject(Pelmevia.DataAccess.SqlCe.WtSqlResults sqlResults, int nRow)
        {
            WtSite table = new WtSite();
            table.Populate(sqlResults, nRow);
            return table;
        }
        public static WtSite[] PopulateArray(Pelmevia.DataAccess.SqlCe.WtSqlResults sqlResults)
        {
            // For a result with no rows the loop is skipped and an empty array is returned.
            WtSite[] tableArray = new WtSite[sqlResults.RowCount];
            for (int i = 0; (i < sqlResults.RowCount); i++)
            {
                tableArray[i] = new WtSite();
                tableArray[i].Populate(sqlResults, i);
            }
            return tableArray;
        }
        public WtSite Clone()
        {
            WtSite newTable = new WtSite();
            this.CopyFields(newTable);
            return newTable;
        }
    }
}
