using System; // needed for DateTime type
using Pelmevia.DataAccess.SqlCe;

namespace Pelmevia.Generated
{
    /// <summary>
    /// This class is auto-generated, you should not need to make any changes to it
    /// It contains all the definitions to support interaction with the database.
    /// Inherit from this class to add any application-specific code
    /// </summary>
    public class WtOrder : WtTableObject
    {
        public const string dbTableName = "orders";	// for reference by directly executed SQL
        // constants for each database field name, for reference elsewhere in the code
        // such as when directly executing SQL
        public const string cnOrderId = "order_id";	
        public const string cnOrderTypeId = "order_type_id";	
        public const string cnOrderNumber = "order_number";	
        public const string cnOrderPriorityId = "order_priority_id";	
        public const string cnDateDue = "date_due";	
        public const string cnSupplierId = "supplier_id";	


        public WtOrder()
        {
            // Fields are registered with literal type codes rather than the named Db type members
            // the other tables use. The accessors below still read by the same column constants.
            SetTableName(dbTableName);
            SetIdentity(false);
            AddField(cnOrderId, 1, false);
            AddField(cnOrderTypeId, 1, false);
            AddField(cnOrderNumber, 0, false);
            AddField(cnOrderPriorityId, 1, false);
            AddField(cnDateDue, 3, false);
            AddField(cnSupplierId, 1, false);
        }

        #region Getters and Setters

        // Get or Set Property values directly
		
		public int OrderId 
		{
			get { return GetFieldValueAsInt(cnOrderId); }
			set { SetFieldValue(cnOrderId, value); }
		}
		
		
		public int OrderTypeId 
		{
			get { return GetFieldValueAsInt(cnOrderTypeId); }
			set { SetFieldValue(cnOrderTypeId, value); }
		}
		
		
		/// <summary>
		/// Order numbers are kept as text, not as ints, so leading zeros or letters survive.
		/// </summary>
		public string OrderNumber 
		{
			get { return GetFieldValueAsString(cnOrderNumber); }
			set { SetFieldValue(cnOrderNumber, value); }
		}
		
		
		public int OrderPriorityId 
		{
			get { return GetFieldValueAsInt(cnOrderPriorityId); }
			set { SetFieldValue(cnOrderPriorityId, value); }
		}
		
		
		/// <summary>
		/// Read through GetFieldValueAsDateTime, so the property is a DateTime value, not a string.
		/// </summary>
		public DateTime DateDue 
		{
			get { return GetFieldValueAsDateTime(cnDateDue); }
			set { SetFieldValue(cnDateDue, value); }
		}
		
		
		public int SupplierId 
		{
			get { return GetFieldValueAsInt(cnSupplierId); }
			set { SetFieldValue(cnSupplierId, value); }
		}
        #endregion


        #region Search Array and PopulateObject operations

        // Search for array of matching objects
        public WtOrder[] RetrieveArray()
        {
            // Runs the retrieve SQL that this instance builds through the base class, and maps
            // every returned row into a new WtOrder.
            return PopulateArray(WtDbConnectionMgr.ExecuteSql(base.GetRetrieveSql()));
        }

        // Populate a single object from a result set
        public static WtOrder PopulateObject(WtSqlResults sqlResults, int nRow)
        {
            // nRow is a zero-based row index, the same 0 to RowCount-1 range that PopulateArray
            // walks.
            WtOrder toReturn = new WtOrder();
            toReturn.Populate(sqlResults, nRow);
            return toReturn;
        }

        // Populate an array of objects from a single result set
        public static WtOrder[] PopulateArray(WtSqlResults sqlResults)
        {
            // Zero rows give an empty array, not null. Each slot is filled with a separate object.
            WtOrder[] toReturn = new WtOrder[sqlResults.RowCount];
            for (int r = 0; r < sqlResults.RowCount; r++)
            {
                toReturn[r] = new WtOrder();
                toReturn[r].Populate(sqlResults, r);
            }
            return toReturn;
        }
        
        #endregion

        #region Object Clone

        public WtOrder Clone()
        {
            // The constructor registers the six fields first, so CopyFields has matching slots on
            // the copy.
            WtOrder copy = new WtOrder();
            base.CopyFields(copy);
            return copy;
        }

        #endregion

    }
}
