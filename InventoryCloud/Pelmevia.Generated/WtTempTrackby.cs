using Pelmevia.DataAccess.SqlCe;

namespace Pelmevia.Generated
{
	/// <summary>
	/// Represents the waspdata.dbo.temp_trackbys table
	/// </summary>
	public class WtTempTrackby : WtTableObject
	{
		/// <summary>
		/// The temp_trackbys db table
		/// </summary>
		public const string dbTableName = "temp_trackbys";

		/// <summary>column id</summary>
		public const string cnId = "id";
		
		/// <summary>column item_number</summary>
		public const string cnItemNumber = "item_number";
		
		/// <summary>column location_code</summary>
		public const string cnLocationCode = "location_code";
		
		/// <summary>column site_id</summary>
		public const string cnSiteId = "site_id";
		
		/// <summary>column date_code</summary>
		public const string cnDateCode = "date_code";
		
		/// <summary>column po</summary>
		public const string cnPo = "po";
		
		/// <summary>column pallet</summary>
		public const string cnPallet = "pallet";
		
		/// <summary>column lot</summary>
		public const string cnLot = "lot";
		
		/// <summary>column serial_number</summary>
		public const string cnSerialNumber = "serial_number";
		
		/// <summary>column quantity</summary>
		public const string cnQuantity = "quantity";
		
		/// <summary>
		/// Initialize all of the column members
		/// </summary>
		public WtTempTrackby() : base()
		{
			// The accessors below look up each column by the same constant used in AddField, so
			// renaming a constant affects both.
			SetTableName(dbTableName);
			SetIdentity(false);
			// id is registered as an ordinary int column, like the rest.
			AddField(cnId, DbIntType, false);
			AddField(cnItemNumber, DbStringType, false);
			AddField(cnLocationCode, DbStringType, false);
			AddField(cnSiteId, DbIntType, false);
			AddField(cnDateCode, DbStringType, false);
			AddField(cnPo, DbStringType, false);
			AddField(cnPallet, DbStringType, false);
			AddField(cnLot, DbStringType, false);
			AddField(cnSerialNumber, DbStringType, false);
			// quantity is the only decimal column here, so fractional quantities are kept.
			AddField(cnQuantity, DbDecimalType, false);
		}

		/// <summary>
		/// Gets/Sets the id column value
		/// </summary>
		public int Id
		{
			get { return GetFieldValueAsInt(cnId); } 
			set { SetFieldValue(cnId, value); }
		}

		/// <summary>
		/// Gets/Sets the item_number column value
		/// </summary>
		public string ItemNumber
		{
			get { return GetFieldValueAsString(cnItemNumber); } 
			set { SetFieldValue(cnItemNumber, value); }
		}

		/// <summary>
		/// Gets/Sets the location_code column value
		/// </summary>
		public string LocationCode
		{
			get { return GetFieldValueAsString(cnLocationCode); } 
			set { SetFieldValue(cnLocationCode, value); }
		}

		/// <summary>
		/// Gets/Sets the site_id column value
		/// </summary>
		public int SiteId
		{
			get { return GetFieldValueAsInt(cnSiteId); } 
			set { SetFieldValue(cnSiteId, value); }
		}

		/// <summary>
		/// Gets/Sets the date_code column value
		/// </summary>
		public string DateCode
		{
			get { return GetFieldValueAsString(cnDateCode); } 
			set { SetFieldValue(cnDateCode, value); }
		}

		/// <summary>
		/// Gets/Sets the po column value
		/// </summary>
		public string Po
		{
			get { return GetFieldValueAsString(cnPo); } 
			set { SetFieldValue(cnPo, value); }
		}

		/// <summary>
		/// Gets/Sets the pallet column value
		/// </summary>
		public string Pallet
		{
			get { return GetFieldValueAsString(cnPallet); } 
			set { SetFieldValue(cnPallet, value); }
		}

		/// <summary>
		/// Gets/Sets the lot column value
		/// </summary>
		public string Lot
		{
			get { return GetFieldValueAsString(cnLot); } 
			set { SetFieldValue(cnLot, value); }
		}

		/// <summary>
		/// Gets/Sets the serial_number column value
		/// </summary>
		public string SerialNumber
		{
			get { return GetFieldValueAsString(cnSerialNumber); } 
			set { SetFieldValue(cnSerialNumber, value); }
		}

		/// <summary>
		/// Gets/Sets the quantity column value
		/// </summary>
		public decimal Quantity
		{
			get { return GetFieldValueAsDecimal(cnQuantity); } 
			set { SetFieldValue(cnQuantity, value); }
		}

		/// <summary>
		/// Returns an array of WtTempTrackby objects by using the current column values as condition and order by object
		/// </summary>
		public WtTempTrackby[] RetrieveArray()
		{
			// The rows become new objects. This instance only supplies the query and is not filled
			// from the results.
			return PopulateArray(WtDbConnectionMgr.ExecuteSql(GetRetrieveSql()));
		}

		/// <summary>
		/// Returns an WtTempTrackby object populated with the data in one row of a WtSqlResults object
		/// </summary>
		public static WtTempTrackby PopulateObject(WtSqlResults sqlResults, int nRow)
		{
			WtTempTrackby tempTrackby = new WtTempTrackby();
			// nRow is zero-based, since PopulateArray passes 0 to RowCount - 1.
			tempTrackby.Populate(sqlResults, nRow);
			return tempTrackby;
		}

		/// <summary>
		/// Returns an array of WtTempTrackby objects populated with the data in a WtSqlResults object
		/// </summary>
		public static WtTempTrackby[] PopulateArray(WtSqlResults sqlResults)
		{
			// Zero rows give an empty array, never null. Each row gets its own new instance.
			WtTempTrackby[] tempTrackbys = new WtTempTrackby[sqlResults.RowCount];
			
			for (int nRow = 0; nRow < sqlResults.RowCount; nRow++)
			{
				tempTrackbys[nRow] = new WtTempTrackby();
				tempTrackbys[nRow].Populate(sqlResults, nRow);
			}

			return tempTrackbys;
		}

		/// <summary>Returns a deep copy of this object</summary>
		public WtTempTrackby Clone()
		{
			// The target is a new WtTempTrackby, so it has the same column set before CopyFields
			// fills it.
			WtTempTrackby clonedObject = new WtTempTrackby();
			CopyFields(clonedObject);
			return clonedObject;
		}
	}
}
