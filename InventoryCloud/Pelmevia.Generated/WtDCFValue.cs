/*
 * Maps one row of the DCF_value table to a typed object: the constructor registers each column
 * with its database type, and each property reads or writes its registered field by column name.
 * RetrieveArray runs the retrieve SQL built from this instance and passes the results to
 * PopulateArray, which fills one new object per row. PopulateObject does the same for a single
 * chosen row.
 */
using System;
using Pelmevia.DataAccess.SqlCe;

namespace Pelmevia.Generated
{
	/// <summary>
	/// Summary description for WtDCFValue.
    /// DATABASE: inventory
	/// </summary>
    public class WtDCFValue : WtTableObject
    {
		public const string dbTableName = "DCF_value";

		/// <summary>
		/// These column names are passed to AddField in the constructor and then used as lookup
		/// keys by the matching properties, so a rename must change both.
		/// </summary>
		public const string cnDCFId = "DCF_id";
		public const string cnDCFValueAssociationId = "DCF_value_association_id";
		public const string cnDCFTextValue = "DCF_text_value";
		public const string cnDCFNumberValue = "DCF_number_value";
		public const string cnDCFDateValue = "DCF_date_value";
		public const string cnSyncStatus = "sync_status";
		public const string cnGUID = "guid";

		public WtDCFValue()
		{
			SetTableName(dbTableName);
			// The identity setting and every column are registered here, so every instance,
			// including those made by Clone and the populate helpers, carries the same column set.
			SetIdentity(false);

			AddField(cnDCFId, DbIntType, false);
			AddField(cnDCFValueAssociationId, DbIntType, false);
			AddField(cnDCFTextValue, DbStringType, false);
			AddField(cnDCFNumberValue, DbIntType, false);
			AddField(cnDCFDateValue, DbDateType, false);
			AddField(cnSyncStatus, DbIntType, false);
			AddField(cnGUID, DbStringType, false);
		}

		public int DCFId
		{
			get { return GetFieldValueAsInt(cnDCFId); }
			set { SetFieldValue(cnDCFId, value); }
		}

		public int DCFValueAssocationId
		{
			get { return GetFieldValueAsInt(cnDCFValueAssociationId); }
			set { SetFieldValue(cnDCFValueAssociationId, value); }
		}

		public string DCFTextValue
		{
			get { return GetFieldValueAsString(cnDCFTextValue); }
			set { SetFieldValue(cnDCFTextValue, value); }
		}

		public int DCFNumberValue
		{
			get { return GetFieldValueAsInt(cnDCFNumberValue); }
			set { SetFieldValue(cnDCFNumberValue, value); }
		}

		public DateTime DCFDateValue
		{
			get { return GetFieldValueAsDateTime(cnDCFDateValue); }
			set { SetFieldValue(cnDCFDateValue, value); }
		}

		public int SyncStatus
		{
			get { return GetFieldValueAsInt(cnSyncStatus); }
			set { SetFieldValue(cnSyncStatus, value); }
		}

		public string GUID
		{
			get { return GetFieldValueAsString(cnGUID); }
			set { SetFieldValue(cnGUID, value); }
		}

		/// <summary>
		/// Returns one object per result row, in result order; a query with no rows gives an empty
		/// array rather than null.
		/// </summary>
		public WtDCFValue[] RetrieveArray()
		{
			WtSqlResults sqlResults = WtDbConnectionMgr.ExecuteSql(GetRetrieveSql());
			return PopulateArray(sqlResults);
		}

		/// <summary>
		/// 
		/// PopulateObject(WtSqlResults sqlResults, int nRow)
		/// 
		/// Creates a single WtDCFValue object and populates it with data
		/// from the sqlResults at row number nRow
		/// </summary>
		public static WtDCFValue PopulateObject(WtSqlResults sqlResults, int nRow)
		{
			WtDCFValue newDCFValue = new WtDCFValue();
			newDCFValue.Populate(sqlResults, nRow);
			return newDCFValue;
		}

		/// <summary>
		/// 
		/// PopulateArray(WtSqlResults sqlResults)
		/// 
		/// Creates a WtDCFValue array where each index points to a 
		/// WtDCFValue object expanded from the sqlResults.
		/// </summary>
		public static WtDCFValue[] PopulateArray(WtSqlResults sqlResults)
		{
			// The array is sized from RowCount before the loop, so row i of the results always
			// lands at index i.
			WtDCFValue[] newDCFValueArray = new WtDCFValue[sqlResults.RowCount];
			for (int i = 0; i < sqlResults.RowCount; i++)
			{
				newDCFValueArray[i] = new WtDCFValue();
				newDCFValueArray[i].Populate(sqlResults, i);
			}
			return newDCFValueArray;
		}

		public WtDCFValue Clone()
		{
			// A fresh instance is built first so its columns are already registered before
			// CopyFields writes this object's values into it.
			WtDCFValue newDCFValue = new WtDCFValue();
			CopyFields(newDCFValue);
			return newDCFValue;
		}

    }
}
