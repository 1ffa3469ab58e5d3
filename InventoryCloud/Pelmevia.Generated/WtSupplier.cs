using Pelmevia.DataAccess.SqlCe;

namespace Pelmevia.Generated
{
	/// <summary>
	/// Represents the waspdata.dbo.suppliers table
	/// </summary>
	public class WtSupplier : WtTableObject
	{
		/// <summary>
		/// The suppliers db table
		/// </summary>
		public const string dbTableName = "suppliers";

		/// <summary>column supplier_id</summary>
		public const string cnSupplierId = "supplier_id";
		
		/// <summary>column supplier_number</summary>
		public const string cnSupplierNumber = "supplier_number";
		
		/// <summary>column supplier_name</summary>
		public const string cnSupplierName = "supplier_name";
		
		/// <summary>column guid</summary>
		public const string cnGUID = "guid";
		
		/// <summary>column sync_status</summary>
		public const string cnSyncStatus = "sync_status";
		
		/// <summary>column created_by_user_id</summary>
		public const string cnCreateByUserId = "created_by_user_id";
		
		/// <summary>
		/// Initialize all of the column members
		/// </summary>
		public WtSupplier() : base()
		{
			// Six columns are registered. Each accessor below reads by the same constant, so a
			// column renamed here must be renamed in its constant only.
			SetTableName(dbTableName);
			SetIdentity(false);
			AddField(cnSupplierId, DbIntType, false);
			AddField(cnSupplierNumber, DbStringType, false);
			AddField(cnSupplierName, DbStringType, false);
			AddField(cnGUID, DbStringType, false);
			AddField(cnSyncStatus, DbIntType, false);
			// The constant is cnCreateByUserId and the property CreateByUserId, but the column
			// text is created_by_user_id.
			AddField(cnCreateByUserId, DbIntType, false);
		}

		/// <summary>
		/// Gets/Sets the supplier_id column value
		/// </summary>
		public int SupplierId
		{
			get { return GetFieldValueAsInt(cnSupplierId); } 
			set { SetFieldValue(cnSupplierId, value); }
		}

		/// <summary>
		/// Gets/Sets the supplier_number column value
		/// </summary>
		public string SupplierNumber
		{
			// Supplier numbers are text, separate from the int SupplierId.
			get { return GetFieldValueAsString(cnSupplierNumber); } 
			set { SetFieldValue(cnSupplierNumber, value); }
		}

		/// <summary>
		/// Gets/Sets the supplier_name column value
		/// </summary>
		public string SupplierName
		{
			get { return GetFieldValueAsString(cnSupplierName); } 
			set { SetFieldValue(cnSupplierName, value); }
		}

		/// <summary>
		/// Gets/Sets the guid column value
		/// </summary>
		public string GUID
		{
			get { return GetFieldValueAsString(cnGUID); } 
			set { SetFieldValue(cnGUID, value); }
		}

		/// <summary>
		/// Gets/Sets the sync_status column value
		/// </summary>
		public int SyncStatus
		{
			get { return GetFieldValueAsInt(cnSyncStatus); } 
			set { SetFieldValue(cnSyncStatus, value); }
		}

		/// <summary>
		/// Gets/Sets the created_by_user_id column value
		/// </summary>
		public int CreateByUserId
		{
			get { return GetFieldValueAsInt(cnCreateByUserId); } 
			set { SetFieldValue(cnCreateByUserId, value); }
		}

		/// <summary>
		/// Returns an array of WtSupplier objects by using the current column values as condition and order by object
		/// </summary>
		public WtSupplier[] RetrieveArray()
		{
			// Runs the retrieve SQL this instance builds and turns every returned row into a new
			// WtSupplier.
			return PopulateArray(WtDbConnectionMgr.ExecuteSql(GetRetrieveSql()));
		}

		/// <summary>
		/// Returns an WtSupplier object populated with the data in one row of a WtSqlResults object
		/// </summary>
		public static WtSupplier PopulateObject(WtSqlResults sqlResults, int nRow)
		{
			WtSupplier supplier = new WtSupplier();
			// nRow is zero-based, the same 0 to RowCount-1 range that PopulateArray uses.
			supplier.Populate(sqlResults, nRow);
			return supplier;
		}

		/// <summary>
		/// Returns an array of WtSupplier objects populated with the data in a WtSqlResults object
		/// </summary>
		public static WtSupplier[] PopulateArray(WtSqlResults sqlResults)
		{
			// The array length is fixed from RowCount before the loop, so zero rows give an empty
			// array, never null.
			WtSupplier[] suppliers = new WtSupplier[sqlResults.RowCount];
			
			for (int nRow = 0; nRow < sqlResults.RowCount; nRow++)
			{
				suppliers[nRow] = new WtSupplier();
				suppliers[nRow].Populate(sqlResults, nRow);
			}

			return suppliers;
		}

		/// <summary>Returns a deep copy of this object</summary>
		public WtSupplier Clone()
		{
			// The new object's constructor registers the six fields first, so CopyFields has a
			// slot for each.
			WtSupplier clonedObject = new WtSupplier();
			CopyFields(clonedObject);
			return clonedObject;
		}
	}
}
