using Pelmevia.DataAccess.SqlCe;

namespace Pelmevia.Generated
{
	/// <summary>
	/// Row mapping for the category table. The AddField order below is the column order used in
	/// insert and update text.
	/// </summary>
	public class WtCategory : WtTableObject
	{
		// Public members.
		public const string dbTableName = "category";
		public const string cnCategoryId = "category_id";
		public const string cnCategoryDescription = "category_description";
		public const string cnGUID = "guid";
		public const string cnSyncStatus = "sync_status";
		public const string cnCreateByUserId = "created_by_user_id";
		
		public WtCategory()
			: base()
		{
			// Define the table definition.
			SetTableName(WtCategory.dbTableName);
			// Without identity, the insert returns no generated key.
			SetIdentity(false);
			// Add columns and associated information.
			AddField(WtCategory.cnCategoryId, DbIntType, false);
			AddField(WtCategory.cnCategoryDescription, DbStringType, false);
			AddField(WtCategory.cnGUID, DbStringType, false);
			AddField(WtCategory.cnSyncStatus, DbIntType, false);
			AddField(WtCategory.cnCreateByUserId, DbIntType, false);
		}

		// Field accessor properties.

		public int CategoryId
		{
			// A null id reads as 0.
			get { return GetFieldValueAsInt(cnCategoryId); }
			set { SetFieldValue(cnCategoryId, value); }
		}

		public string CategoryDescription
		{
			get { return GetFieldValueAsString(cnCategoryDescription); }
			set { SetFieldValue(cnCategoryDescription, value); }
		}

		public string GUID
		{
			get { return GetFieldValueAsString(cnGUID); }
			set { SetFieldValue(cnGUID, value); }
		}

		public int SyncStatus
		{
			get { return GetFieldValueAsInt(cnSyncStatus); }
			set { SetFieldValue(cnSyncStatus, value); }
		}

		public int CreateByUserId
		{
			get { return GetFieldValueAsInt(cnCreateByUserId); }
			set { SetFieldValue(cnCreateByUserId, value); }
		}
		
		// Execute the retrieve sql and
		// create an array of table objects from the results.
		public WtCategory[] RetrieveArray()
		{
			// Uses the key fields as criteria. Every matching row becomes an object, with no
			// single-row check.
			return PopulateArray(WtDbConnectionMgr.ExecuteSql(GetRetrieveSql()));
		}
		
		// Populate the table object from the sql results.
		public static WtCategory PopulateObject(WtSqlResults sqlResults, int nRow)
		{
			WtCategory rec = new WtCategory();
			rec.Populate(sqlResults, nRow);
			return rec;
		}
		
		// Take the results of a previous sql statement and
		// create an array of table objects from the results.
		public static WtCategory[] PopulateArray(WtSqlResults sqlResults)
		{
			// An empty result gives an empty array.
			WtCategory[] recs = new WtCategory[sqlResults.RowCount];
			for (int i = 0; i < sqlResults.RowCount; i++)
			{
				recs[i] = new WtCategory();
				recs[i].Populate(sqlResults, i);
			}
			return recs;
		}

		/// <summary>
		/// The copy carries current values only, which are dirty against its empty baseline. Key
		/// fields are not copied.
		/// </summary>
		public new WtCategory Clone()
		{
			WtCategory rec = new WtCategory();
			CopyFields(rec);
			return rec;
		}
	}
}
