using Pelmevia.DataAccess.SqlCe;

namespace Pelmevia.Generated
{
	public class WtTempKit : WtTableObject
	{
		// Public members.
		public const string dbTableName = "temp_kit";
		/// <summary>
		/// Column name constants. Each is used both to register the column and to read or write its
		/// value, so a change applies to both.
		/// </summary>
		public const string cnItemNumber = "item_number";
		public const string cnTotalQty = "total_qty";
		public const string cnProcQty = "proc_qty";
		
		public WtTempKit()
			: base()
		{
			// Define the table definition.
			SetTableName(WtTempKit.dbTableName);
			SetIdentity(false);
			// Add columns and associated information.
			AddField(WtTempKit.cnItemNumber, DbStringType, false); // The SKU number.
			// Both quantities are decimal columns, so fractional quantities are kept.
			AddField(WtTempKit.cnTotalQty, DbDecimalType, false);
			AddField(WtTempKit.cnProcQty, DbDecimalType, false);
		}

		// Field accessor properties.

		public string ItemNumber
		{
			get { return GetFieldValueAsString(cnItemNumber); }
			set { SetFieldValue(cnItemNumber, value); }
		}

		public decimal TotalQty
		{
			get { return GetFieldValueAsDecimal(cnTotalQty); }
			set { SetFieldValue(cnTotalQty, value); }
		}

		public decimal ProcQty
		{
			get { return GetFieldValueAsDecimal(cnProcQty); }
			set { SetFieldValue(cnProcQty, value); }
		}
		
		// Execute the retrieve sql and
		// create an array of table objects from the results.
		public WtTempKit[] RetrieveArray()
		{
			// The results become new objects. This instance only supplies the query and is not
			// filled from the results.
			return PopulateArray(WtDbConnectionMgr.ExecuteSql(GetRetrieveSql()));
		}
		
		// Populate the table object from the sql results.
		public static WtTempKit PopulateObject(WtSqlResults sqlResults, int nRow)
		{
			WtTempKit rec = new WtTempKit();
			// nRow is zero-based, since PopulateArray passes 0 to RowCount - 1.
			rec.Populate(sqlResults, nRow);
			return rec;
		}
		
		// Take the results of a previous sql statement and
		// create an array of table objects from the results.
		public static WtTempKit[] PopulateArray(WtSqlResults sqlResults)
		{
			// Zero rows give an empty array, never null. Each row gets its own new instance.
			WtTempKit[] recs = new WtTempKit[sqlResults.RowCount];
			for (int i = 0; i < sqlResults.RowCount; i++)
			{
				recs[i] = new WtTempKit();
				recs[i].Populate(sqlResults, i);
			}
			return recs;
		}

		/// <summary>
		/// Declared with new: a call made through a base-class reference does not reach this
		/// method.
		/// </summary>
		public new WtTempKit Clone()
		{
			WtTempKit rec = new WtTempKit();
			// The target is a new WtTempKit, so it already has the same column set when CopyFields
			// fills it.
			CopyFields(rec);
			return rec;
		}
	}
}
