/*
 * Maps rows of the "trackby_type" table the same way: the constructor names the table, calls
 * SetIdentity(false) and registers five columns, and each typed property reads or writes one of
 * them through its column-name constant. RetrieveArray sends the base's retrieve SQL to the shared
 * connection manager, and PopulateArray turns the results into one populated instance per row.
 * PopulateObject does this for a single chosen row, and Clone copies the field values into a fresh
 * instance.
 */
namespace Pelmevia.Generated
{
	public class WtTrackbyType : Pelmevia.DataAccess.SqlCe.WtTableObject
	{
		public WtTrackbyType()
		{
			SetTableName(dbTableName);
			SetIdentity(false);

			AddField(cnTrackbyTypeId, 1, false);
			AddField(cnTrackbyTypeName, 0, false);
			AddField(cnAllowTransType, 0, false);
			AddField(cnMaxAllowQty, 2, false);
			AddField(cnDcfId, 1, false);
		}

		public const string dbTableName = "trackby_type";
		public const string cnTrackbyTypeId = "trackby_type_id";
		public const string cnTrackbyTypeName = "trackby_type_name";
		/// <summary>
		/// The AllowTranstype property goes through this constant, so the column it uses is
		/// "all_trans_type".
		/// </summary>
		public const string cnAllowTransType = "all_trans_type";
		public const string cnMaxAllowQty = "max_allow_qty";
		public const string cnDcfId = "DCF_id";

		public int TrackbyTypeId
		{
			get {return GetFieldValueAsInt(cnTrackbyTypeId);}
			set {SetFieldValue(cnTrackbyTypeId, value);}
		}

		public string TrackbyTypeName
		{
			get {return GetFieldValueAsString(cnTrackbyTypeName);}
			set {SetFieldValue(cnTrackbyTypeName, value);}
		}

		public string AllowTranstype
		{
			get {return GetFieldValueAsString(cnAllowTransType);}
			set {SetFieldValue(cnAllowTransType, value);}
		}

		public decimal MaxAllowQty
		{
			// MaxAllowQty is the only decimal field in either table, read with the decimal getter.
			get {return GetFieldValueAsDecimal(cnMaxAllowQty);}
			set {SetFieldValue(cnMaxAllowQty, value);}
		}

		public int DcfId
		{
			get {return GetFieldValueAsInt(cnDcfId);}
			set {SetFieldValue(cnDcfId, value);}
		}


		public WtTrackbyType [] RetrieveArray()
		{
			return (PopulateArray(Pelmevia.DataAccess.SqlCe.WtDbConnectionMgr.ExecuteSql(GetRetrieveSql())));
		}

		public static WtTrackbyType PopulateObject(Pelmevia.DataAccess.SqlCe.WtSqlResults sqlResults, int nRow)
		{
			WtTrackbyType tableObject = new WtTrackbyType();
			tableObject.Populate(sqlResults, nRow);
			return (tableObject);
		}

		public static WtTrackbyType [] PopulateArray(Pelmevia.DataAccess.SqlCe.WtSqlResults sqlResults)
		{
			WtTrackbyType [] tableObjectArray = new WtTrackbyType[sqlResults.RowCount];
			for(int nRow = 0; nRow < sqlResults.RowCount; nRow++)
			{
				tableObjectArray[nRow] = new WtTrackbyType();
				tableObjectArray[nRow].Populate(sqlResults, nRow);
			}
			return (tableObjectArray);
		}

		public WtTrackbyType Clone()
		{
			WtTrackbyType tableObject = new WtTrackbyType();
			base.CopyFields(tableObject);
			return (tableObject);
		}
	}
}
