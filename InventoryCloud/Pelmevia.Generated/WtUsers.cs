using Pelmevia.DataAccess.SqlCe;

namespace Pelmevia.Generated
{
	/// <summary>
	/// Summary description for WtUsers.
    /// DATABASE: inventory
	/// </summary>
    public class WtUsers : WtTableObject
    {
		public const string dbTableName = "users";

		public const string cnUserId = "user_id";
		public const string cnUserLogon = "user_logon";
		public const string cnPassword = "password";
		public const string cnRoleId = "role_id";

		public WtUsers()
		{
			SetTableName(dbTableName);
			SetIdentity(false);

			// user_id is a string column, not an int like role_id.
			AddField(cnUserId, DbStringType, false);
			AddField(cnUserLogon, DbStringType, false);
			// password is the only column in these tables registered with true as the third
			// argument; every other column passes false.
			AddField(cnPassword, DbStringType, true);
			AddField(cnRoleId, DbIntType, false);
		}

		public string UserId
		{
			get { return GetFieldValueAsString(cnUserId); }
			set { SetFieldValue(cnUserId, value); }
		}

		public string UserLogon
		{
			get { return GetFieldValueAsString(cnUserLogon); }
			set { SetFieldValue(cnUserLogon, value); }
		}

		public string Password
		{
			get { return GetFieldValueAsString(cnPassword); }
			set { SetFieldValue(cnPassword, value); }
		}

		public int RoleId
		{
			get { return GetFieldValueAsInt(cnRoleId); }
			set { SetFieldValue(cnRoleId, value); }
		}

		public WtUsers[] RetrieveArray()
		{
			// The results become new objects. This instance only supplies the query and is not
			// filled from the results.
			WtSqlResults sqlResults = WtDbConnectionMgr.ExecuteSql(GetRetrieveSql());
			return PopulateArray(sqlResults);
		}

		/// <summary>
		/// 
		/// PopulateObject(WtSqlResults sqlResults, int nRow)
		/// 
		/// Creates a single WtUsers object and populates it with data
		/// from the sqlResults at row number nRow
		/// </summary>
		public static WtUsers PopulateObject(WtSqlResults sqlResults, int nRow)
		{
			WtUsers newSiteuser = new WtUsers();
			// nRow is zero-based, since PopulateArray passes 0 to RowCount - 1.
			newSiteuser.Populate(sqlResults, nRow);
			return newSiteuser;
		}

		/// <summary>
		/// 
		/// PopulateArray(WtSqlResults sqlResults)
		/// 
		/// Creates a WtUsers array where each index points to a 
		/// WtUsers object expanded from the sqlResults.
		/// </summary>
		public static WtUsers[] PopulateArray(WtSqlResults sqlResults)
		{
			// Zero rows give an empty array, never null. Each row gets its own new instance.
			WtUsers[] newSiteuserArray = new WtUsers[sqlResults.RowCount];
			for (int i = 0; i < sqlResults.RowCount; i++)
			{
				newSiteuserArray[i] = new WtUsers();
				newSiteuserArray[i].Populate(sqlResults, i);
			}
			return newSiteuserArray;
		}

		public WtUsers Clone()
		{
			WtUsers newSiteuser = new WtUsers();
			// The target is a new WtUsers, so it has the same four columns before CopyFields fills
			// it.
			CopyFields(newSiteuser);
			return newSiteuser;
		}

    }
}
