using Pelmevia.DataAccess.SqlCe;

namespace Pelmevia.Generated
{
	/// <summary>
	/// Links a role id to a site id in role_sites. Both are int fields.
	/// </summary>
	public class WtRoleSite : WtTableObject
	{
		// Public members.
		public const string dbTableName = "role_sites";
		public const string cnRoleId = "role_id";
		public const string cnSiteId = "site_id";
		
		public WtRoleSite()
			: base()
		{
			// Define the table definition.
			SetTableName(WtRoleSite.dbTableName);
			// Identity is off, and both ids are ordinary fields set by the caller.
			SetIdentity(false);
			// Add columns and associated information.
			AddField(WtRoleSite.cnRoleId, DbIntType, false);
			AddField(WtRoleSite.cnSiteId, DbIntType, false);
		}

		// Field accessor properties.

		public int RoleId
		{
			get { return GetFieldValueAsInt(cnRoleId); }
			set { SetFieldValue(cnRoleId, value); }
		}

		public int SiteId
		{
			get { return GetFieldValueAsInt(cnSiteId); }
			set { SetFieldValue(cnSiteId, value); }
		}
		
		// Execute the retrieve sql and
		// create an array of table objects from the results.
		public WtRoleSite[] RetrieveArray()
		{
			return PopulateArray(WtDbConnectionMgr.ExecuteSql(GetRetrieveSql()));
		}
		
		// Populate the table object from the sql results.
		public static WtRoleSite PopulateObject(WtSqlResults sqlResults, int nRow)
		{
			WtRoleSite rec = new WtRoleSite();
			rec.Populate(sqlResults, nRow);
			return rec;
		}
		
		// Take the results of a previous sql statement and
		// create an array of table objects from the results.
		public static WtRoleSite[] PopulateArray(WtSqlResults sqlResults)
		{
			// An empty result gives a zero-length array. Every row gets a separate object.
			WtRoleSite[] recs = new WtRoleSite[sqlResults.RowCount];
			for (int i = 0; i < sqlResults.RowCount; i++)
			{
				recs[i] = new WtRoleSite();
				recs[i].Populate(sqlResults, i);
			}
			return recs;
		}

		/// <summary>
		/// The new modifier means a call made through a WtTableObject reference binds to any
		/// inherited Clone, not to this one.
		/// </summary>
		public new WtRoleSite Clone()
		{
			WtRoleSite rec = new WtRoleSite();
			CopyFields(rec);
			return rec;
		}
	}
}
