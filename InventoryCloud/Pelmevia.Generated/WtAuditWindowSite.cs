/*
 * Represents one row of the audit_window_site table as two int columns, an audit window id and a
 * site id. The constructor registers the table and both columns with the base class, and the
 * properties read and write through the base field store by the same column-name constants.
 * RetrieveArray runs the base-built retrieve query and hands the results to PopulateArray, which
 * turns each row into a new instance.
 */
using Pelmevia.DataAccess.SqlCe;

namespace Pelmevia.Generated
{
    public class WtAuditWindowSite : WtTableObject
    {
        public const string dbTableName = "audit_window_site";
        public const string cnAuditWindowId = "audit_window_id";
        public const string cnSiteId = "site_id";

        public WtAuditWindowSite()
        {
            base.SetTableName(dbTableName);
            base.SetIdentity(false);
            base.AddField(cnAuditWindowId, 1, false);
            base.AddField(cnSiteId, 1, false);
        }
        
        public int AuditWindowId
        {
            get { return this.GetFieldValueAsInt(cnAuditWindowId); }
            set { SetFieldValue(cnAuditWindowId, value); }
        }
        
        public int SiteId
        {
            get { return this.GetFieldValueAsInt(cnSiteId); }
            set { SetFieldValue(cnSiteId, value); }
        }

        /// <summary>
        /// Returns new objects, one per result row; the instance it is called on is not filled from
        /// the results.
        /// </summary>
        public WtAuditWindowSite[] RetrieveArray()
        {
            return WtAuditWindowSite.PopulateArray(WtDbConnectionMgr.ExecuteSql(GetRetrieveSql()));
        }

        public static WtAuditWindowSite PopulateObject(WtSqlResults sqlResults, int nRow)
        {
            WtAuditWindowSite theObject = new WtAuditWindowSite();
            theObject.Populate(sqlResults, nRow);
            return theObject;
        }

        public static WtAuditWindowSite[] PopulateArray(WtSqlResults sqlResults)
        {
            // The array is sized from RowCount, so zero rows gives an empty array rather than
            // null.
            WtAuditWindowSite[] theArray = new WtAuditWindowSite[sqlResults.RowCount];

            for(int x=0;x<sqlResults.RowCount;x++)
            {
                theArray[x] = new WtAuditWindowSite();
                theArray[x].Populate(sqlResults,x);
            }

            return theArray;
        }

        public WtAuditWindowSite Clone()
        {
            WtAuditWindowSite theCopy = new WtAuditWindowSite();
            this.CopyFields(theCopy);
            return theCopy;
        }
    }
}
