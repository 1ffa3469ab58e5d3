/*
 * Maps rows of the "trackbys" table onto objects whose typed properties read and write named
 * fields held by the base table object. The constructor sets the table name and registers six
 * columns, and each property then reaches one of them through its column-name constant.
 * RetrieveArray runs the base's retrieve SQL through the shared connection manager and hands the
 * results to PopulateArray, which builds one populated instance per row. Clone copies the field
 * values into a fresh instance.
 */
namespace Pelmevia.Generated
{
	public class WtTrackby : Pelmevia.DataAccess.SqlCe.WtTableObject
	{
		public WtTrackby()
		{
			SetTableName(dbTableName);

			AddField(cnTrackbyId, 1, false);
			AddField(cnItemId, 1, false);
			AddField(cnTrackbyTypeId, 1, false);
			AddField(cnTrackbyValue, 0, false);
			AddField(cnGUID, 0, false);
			AddField(cnSyncStatus, 1, false);
		}

		public const string dbTableName = "trackbys";
		public const string cnTrackbyId = "trackby_id";
		public const string cnItemId = "item_id";
		public const string cnTrackbyTypeId = "trackby_type_id";
		public const string cnTrackbyValue = "trackby_value";
		public const string cnGUID = "guid";
		public const string cnSyncStatus = "sync_status";

		public int TrackbyId
		{
			get {return GetFieldValueAsInt(cnTrackbyId);}
			set {SetFieldValue(cnTrackbyId, value);}
		}

		public int ItemId
		{
			get {return GetFieldValueAsInt(cnItemId);}
			set {SetFieldValue(cnItemId, value);}
		}

		public int TrackbyTypeId
		{
			get {return GetFieldValueAsInt(cnTrackbyTypeId);}
			set {SetFieldValue(cnTrackbyTypeId, value);}
		}

		public string TrackbyValue
		{
			get {return GetFieldValueAsString(cnTrackbyValue);}
			set {SetFieldValue(cnTrackbyValue, value);}
		}

		public string GUID
		{
			get {return GetFieldValueAsString(cnGUID);}
			set {SetFieldValue(cnGUID, value);}
		}

        public int SyncStatus
        {
            get { return GetFieldValueAsInt(cnSyncStatus); }
            set { SetFieldValue(cnSyncStatus, value); }
        }

		public WtTrackby [] RetrieveArray()
		{
			return (PopulateArray(Pelmevia.DataAccess.SqlCe.WtDbConnectionMgr.ExecuteSql(GetRetrieveSql())));
		}

		public static WtTrackby PopulateObject(Pelmevia.DataAccess.SqlCe.WtSqlResults sqlResults, int nRow)
		{
			WtTrackby tableObject = new WtTrackby();
			tableObject.Populate(sqlResults, nRow);
			return (tableObject);
		}

		public static WtTrackby [] PopulateArray(Pelmevia.DataAccess.SqlCe.WtSqlResults sqlResults)
		{
			// The array length equals RowCount, so zero rows give an empty array rather than null,
			// and each row gets its own new instance, so no two entries share field state.
			WtTrackby [] tableObjectArray = new WtTrackby[sqlResults.RowCount];
			for(int nRow = 0; nRow < sqlResults.RowCount; nRow++)
			{
				tableObjectArray[nRow] = new WtTrackby();
				tableObjectArray[nRow].Populate(sqlResults, nRow);
			}
			return (tableObjectArray);
		}

		public WtTrackby Clone()
		{
			WtTrackby tableObject = new WtTrackby();
			// The fresh instance comes from the constructor, so it already has the same fields
			// registered before CopyFields fills them.
			base.CopyFields(tableObject);
			return (tableObject);
		}
	}
}
