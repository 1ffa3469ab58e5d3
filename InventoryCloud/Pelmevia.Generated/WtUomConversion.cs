using Pelmevia.DataAccess.SqlCe;

namespace Pelmevia.Generated
{
	/// <summary>
	/// Summary description for WtUomConversion.
    /// DATABASE: inventory
	/// </summary>
    public class WtUomConversion : WtTableObject
    {
		public const string dbTableName = "uom_conversion";

		/// <summary>
		/// A row links uom_id to related_uom_id through a single decimal factor. Both ids are int
		/// columns.
		/// </summary>
		public const string cnUomId = "uom_id";
		public const string cnRelatedUomId = "related_uom_id";
		public const string cnUomConversionFactor = "uom_conversion_factor";

		public WtUomConversion()
		{
			SetTableName(dbTableName);
			SetIdentity(false);

			AddField(cnUomId, DbIntType, false);
			AddField(cnRelatedUomId, DbIntType, false);
			// The factor is decimal, so fractional factors are kept without binary rounding.
			AddField(cnUomConversionFactor, DbDecimalType, false);
		}

		public int UomId
		{
			get { return GetFieldValueAsInt(cnUomId); }
			set { SetFieldValue(cnUomId, value); }
		}

		public int RelatedUomId
		{
			get { return GetFieldValueAsInt(cnRelatedUomId); }
			set { SetFieldValue(cnRelatedUomId, value); }
		}

		public decimal UomConversionFactor
		{
			get { return GetFieldValueAsDecimal(cnUomConversionFactor); }
			set { SetFieldValue(cnUomConversionFactor, value); }
		}

		public WtUomConversion[] RetrieveArray()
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
		/// Creates a single WtUomConversion object and populates it with data
		/// from the sqlResults at row number nRow
		/// </summary>
		public static WtUomConversion PopulateObject(WtSqlResults sqlResults, int nRow)
		{
			WtUomConversion newUomConversion = new WtUomConversion();
			// nRow is zero-based, since PopulateArray passes 0 to RowCount - 1.
			newUomConversion.Populate(sqlResults, nRow);
			return newUomConversion;
		}

		/// <summary>
		/// 
		/// PopulateArray(WtSqlResults sqlResults)
		/// 
		/// Creates a WtUomConversion array where each index points to a 
		/// WtUomConversion object expanded from the sqlResults.
		/// </summary>
		public static WtUomConversion[] PopulateArray(WtSqlResults sqlResults)
		{
			// Zero rows give an empty array, never null.
			WtUomConversion[] newUomConversionArray = new WtUomConversion[sqlResults.RowCount];
			for (int i = 0; i < sqlResults.RowCount; i++)
			{
				newUomConversionArray[i] = new WtUomConversion();
				newUomConversionArray[i].Populate(sqlResults, i);
			}
			return newUomConversionArray;
		}

		public WtUomConversion Clone()
		{
			WtUomConversion newUomConversion = new WtUomConversion();
			// The target is a new WtUomConversion, so its column set matches before CopyFields
			// fills it.
			CopyFields(newUomConversion);
			return newUomConversion;
		}

    }
}
