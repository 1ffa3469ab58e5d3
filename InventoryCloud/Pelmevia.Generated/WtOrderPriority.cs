/*
 * Maps rows of the order_priority table to objects. The constructor registers the table name and
 * its three columns with the base table object, and the properties read and write those columns by
 * their name constants. RetrieveArray runs the base class's retrieve SQL through the connection
 * manager, and PopulateArray turns each result row into a new instance.
 */
namespace Pelmevia.Generated
{
    public class WtOrderPriority : Pelmevia.DataAccess.SqlCe.WtTableObject
    {
		public const string dbTableName = "order_priority";
		public const string cnOrderPriorityId = "order_priority_id";
		public const string cnOrderPriorityTextLabel = "order_priority_text_label";
		public const string cnPrioritySequence = "priority_sequence";
		public WtOrderPriority()
		{
			SetTableName(dbTableName);
			SetIdentity(false);
			AddField(cnOrderPriorityId, DbIntType,false);
			AddField(cnOrderPriorityTextLabel, DbStringType,false);
			AddField(cnPrioritySequence, DbIntType,false);
		}
		public int OrderPriorityId
		{
			get { return GetFieldValueAsInt(cnOrderPriorityId); }
			set { SetFieldValue(cnOrderPriorityId, value); }
		}
		public string OrderPriorityTextLabel
		{
			get { return GetFieldValueAsString(cnOrderPriorityTextLabel); }
			set { SetFieldValue(cnOrderPriorityTextLabel, value); }
		}
		public int PrioritySequence
		{
			get { return GetFieldValueAsInt(cnPrioritySequence); }
			set { SetFieldValue(cnPrioritySequence, value); }
		}
		public WtOrderPriority[] RetrieveArray()
		{
			// The query is built from this instance's field setup, but the returned array holds
			// fresh objects, not this one.
			return PopulateArray(Pelmevia.DataAccess.SqlCe.WtDbConnectionMgr.ExecuteSql(GetRetrieveSql()));
		}
	
		public static WtOrderPriority PopulateObject(Pelmevia.DataAccess.SqlCe.WtSqlResults sqlResults, int nRow)
		{
			var dbObject = new WtOrderPriority();
			dbObject.Populate(sqlResults, nRow);
			return dbObject;
		}
		public static WtOrderPriority[] PopulateArray(Pelmevia.DataAccess.SqlCe.WtSqlResults sqlResults)
		{
			// The array is sized from RowCount, so zero rows give an empty array rather than null.
			var dbObject = new WtOrderPriority[sqlResults.RowCount];
			for (int nRow = 0; nRow < sqlResults.RowCount; nRow++)
			{
				dbObject[nRow] = new WtOrderPriority();
				dbObject[nRow].Populate(sqlResults, nRow);
			}
			return dbObject;
		}
		public WtOrderPriority Clone()
		{
			var clone = new WtOrderPriority();
			CopyFields(clone);
			return clone;
		}
    }
}
