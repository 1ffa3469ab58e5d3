/*
 * Maps rows of the trans table to objects whose column values are held by the WtTableObject base
 * class, keyed by the column-name constants declared here. The constructor registers the table
 * name and each column constant with the base class, and each property reads or writes its column
 * through typed base getters and SetFieldValue rather than a local backing field. RetrieveArray
 * runs the base class's retrieve SQL through WtDbConnectionMgr and passes the results to
 * PopulateArray, which builds one fresh instance per row. Clone builds a fresh instance and copies
 * the field values into it.
 */
using System; // needed for DateTime type
using Pelmevia.DataAccess.SqlCe;

namespace Pelmevia.Generated
{
    /// <summary>
    /// This class is auto-generated, you should not need to make any changes to it
    /// It contains all the definitions to support interaction with the database.
    /// Inherit from this class to add any application-specific code
    /// </summary>
    public class WtTran : WtTableObject
    {
        public const string dbTableName = "trans";	// for reference by directly executed SQL
        // constants for each database field name, for reference elsewhere in the code
        // such as when directly executing SQL
        public const string cnId = "id";	
        public const string cnUserId = "user_id";	
        public const string cnItemId = "item_id";	
        public const string cnLocationId = "location_id";	
        public const string cnContainerTrackbyId = "container_trackby_id";	
        public const string cnTransDate = "trans_date";	
        public const string cnTransType = "trans_type";	
        public const string cnQuantity = "trans_qty";
        public const string cnTransCost = "trans_cost";
        public const string cnCustomerId = "customer_id";	
        public const string cnSupplierId = "supplier_id";	
        public const string cnTrackbyId = "trackby_id";
        public const string cnOtherId = "other_id";
        public const string cnOtherLocationId = "other_location_id";
        public const string cnOtherContainerId = "other_container_id";
        public const string cnReasonId = "reason_id";	
        public const string cnCalcMethod = "calc_method";	
        public const string cnRequestNumber = "request_number";	
        public const string cnOrderId = "order_id";	
        public const string cnSignatureId = "signature_id";	
        public const string cnDueDate = "due_date";	
        public const string cnGUID = "guid";
        public const string cnSyncStatus = "sync_status";	


        /// <summary>
        /// Every instance, including those made inside PopulateObject, PopulateArray and Clone,
        /// must pass through this constructor so that the base class knows the table and its
        /// columns before any value is read or set.
        /// </summary>
        public WtTran()
        {
            SetTableName(dbTableName);
            // Columns are registered in this order, which differs from the order of the constants
            // above; the second argument is passed through to the base class as given.
            AddField(cnId, 1, false);
            AddField(cnUserId, 0, false);
            AddField(cnItemId, 1, false);
            AddField(cnLocationId, 1, false);
            AddField(cnContainerTrackbyId, 1, false);
            AddField(cnTransDate, 3, false);
            AddField(cnTransType, 1, false);
            AddField(cnQuantity, 2, false);
            AddField(cnTransCost, 2, false);
            AddField(cnCustomerId, 1, false);
            AddField(cnSupplierId, 1, false);
            AddField(cnTrackbyId, 1, false);
            AddField(cnOrderId, 1, false);
            AddField(cnOtherLocationId, 1, false);
            AddField(cnOtherContainerId, 1, false);
            AddField(cnReasonId, 1, false);
            AddField(cnCalcMethod, 1, false);
            AddField(cnRequestNumber, 0, false);
            AddField(cnSignatureId, 1, false);
            AddField(cnDueDate, 3, false);
            AddField(cnOtherId, 0, false);
            AddField(cnGUID, 0, false);
            AddField(cnSyncStatus, 1, false);
        }

        #region Getters and Setters


        // Get or Set Property values directly
		
		public int Id 
		{
			// Like every property below, the value lives in the base class's field store under the
			// column name, so setting it here is what a later save or copy sees.
			get { return GetFieldValueAsInt(cnId); }
			set { SetFieldValue(cnId, value); }
		}
		
		
		/// <summary>
		/// Read and written as a string, unlike the other id columns, which are read as int.
		/// </summary>
		public string UserId 
		{
			get { return GetFieldValueAsString(cnUserId); }
			set { SetFieldValue(cnUserId, value); }
		}
		
		
		public int ItemId 
		{
			get { return GetFieldValueAsInt(cnItemId); }
			set { SetFieldValue(cnItemId, value); }
		}
		
		
		public int LocationId 
		{
			get { return GetFieldValueAsInt(cnLocationId); }
			set { SetFieldValue(cnLocationId, value); }
		}


        public int ContainerTrackbyId
        {
            get { return GetFieldValueAsInt(cnContainerTrackbyId); }
            set { SetFieldValue(cnContainerTrackbyId, value); }
        }
		
		
		public DateTime TransDate 
		{
			get { return GetFieldValueAsDateTime(cnTransDate); }
			set { SetFieldValue(cnTransDate, value); }
		}
		
		
		public int TransType 
		{
			get { return GetFieldValueAsInt(cnTransType); }
			set { SetFieldValue(cnTransType, value); }
		}
		
		
		/// <summary>
		/// Quantity is read from the trans_qty column, so the property name and the column name
		/// differ.
		/// </summary>
		public decimal Quantity 
		{
			get { return GetFieldValueAsDecimal(cnQuantity); }
			set { SetFieldValue(cnQuantity, value); }
		}
		
		
		public decimal TransCost 
		{
			get { return GetFieldValueAsDecimal(cnTransCost); }
			set { SetFieldValue(cnTransCost, value); }
		}
		
		
		public int CustomerId 
		{
			get { return GetFieldValueAsInt(cnCustomerId); }
			set { SetFieldValue(cnCustomerId, value); }
		}
		
		
		public int SupplierId 
		{
			get { return GetFieldValueAsInt(cnSupplierId); }
			set { SetFieldValue(cnSupplierId, value); }
		}
		
		
		public int TrackbyId 
		{
			get { return GetFieldValueAsInt(cnTrackbyId); }
			set { SetFieldValue(cnTrackbyId, value); }
		}


        public int OtherId
        {
            get { return GetFieldValueAsInt(cnOtherId); }
            set { SetFieldValue(cnOtherId, value); }
        }


        public int OtherLocationId
        {
            get { return GetFieldValueAsInt(cnOtherLocationId); }
            set { SetFieldValue(cnOtherLocationId, value); }
        }


        public int OtherContainerId
        {
            get { return GetFieldValueAsInt(cnOtherContainerId); }
            set { SetFieldValue(cnOtherContainerId, value); }
        }
		
		
		public int ReasonId 
		{
			get { return GetFieldValueAsInt(cnReasonId); }
			set { SetFieldValue(cnReasonId, value); }
		}
		
		
		public int CalcMethod 
		{
			get { return GetFieldValueAsInt(cnCalcMethod); }
			set { SetFieldValue(cnCalcMethod, value); }
		}
		
		
		public string RequestNumber 
		{
			get { return GetFieldValueAsString(cnRequestNumber); }
			set { SetFieldValue(cnRequestNumber, value); }
		}
		
		
		public int OrderId 
		{
			get { return GetFieldValueAsInt(cnOrderId); }
			set { SetFieldValue(cnOrderId, value); }
		}
		
		
		public int SignatureId 
		{
			get { return GetFieldValueAsInt(cnSignatureId); }
			set { SetFieldValue(cnSignatureId, value); }
		}
		
		
		/// <summary>
		/// This is the only property read through a nullable getter, so callers must handle a
		/// missing due date, whereas TransDate always yields a DateTime.
		/// </summary>
		public DateTime? DueDate 
		{
			get { return GetFieldValueAsNullableDateTime(cnDueDate); }
			set { SetFieldValue(cnDueDate, value); }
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
        #endregion


        #region Search Array and PopulateObject operations

        // Search for array of matching objects
        public WtTran[] RetrieveArray()
        {
            // The SQL comes from the base class, so which rows are matched depends on its state;
            // each returned row becomes a new WtTran rather than updating this one.
            return PopulateArray(WtDbConnectionMgr.ExecuteSql(base.GetRetrieveSql()));
        }

        // Populate a single object from a result set
        public static WtTran PopulateObject(WtSqlResults sqlResults, int nRow)
        {
            // A new instance is used so the result carries no values from any existing object;
            // nRow is passed straight to Populate without a range check here.
            WtTran toReturn = new WtTran();
            toReturn.Populate(sqlResults, nRow);
            return toReturn;
        }

        // Populate an array of objects from a single result set
        public static WtTran[] PopulateArray(WtSqlResults sqlResults)
        {
            // The array length comes from RowCount, so an empty result set yields a zero-length
            // array rather than null; with three rows the loop fills slots 0, 1 and 2 from rows 0,
            // 1 and 2.
            WtTran[] toReturn = new WtTran[sqlResults.RowCount];
            for (int r = 0; r < sqlResults.RowCount; r++)
            {
                toReturn[r] = new WtTran();
                toReturn[r].Populate(sqlResults, r);
            }
            return toReturn;
        }
        
        #endregion

        #region Object Clone

        public WtTran Clone()
        {
            // Creating the copy with new runs the constructor, so its table name and columns are
            // registered before CopyFields writes the values into it.
            WtTran copy = new WtTran();
            base.CopyFields(copy);
            return copy;
        }

        #endregion

    }
}
