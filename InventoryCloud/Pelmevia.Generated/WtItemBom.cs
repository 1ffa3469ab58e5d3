using System.Data.SqlServerCe;
using System.Collections.Generic;
using Pelmevia.Mobile.PPC.Inventory.Rules;
using Pelmevia.Mobile.PPC.Utility;
using Pelmevia.DataAccess.SqlCe;

namespace Pelmevia.Generated
{
	/// <summary>
	/// Maps the item_bom table. Each row holds an item id, a sub-item id and a decimal quantity.
	/// </summary>
	public class WtItemBom : WtTableObject
	{
		// Public members.
		public const string dbTableName = "item_bom";
		public const string cnItemBomId = "item_bom_id";
		public const string cnItemId = "item_id";
		public const string cnSubItemId = "sub_item_id";
		public const string cnSubItemQty = "sub_item_qty";
		
		public WtItemBom()
			: base()
		{
			// Define the table definition.
			SetTableName(WtItemBom.dbTableName);
			SetIdentity(false);
			// Add columns and associated information.
			AddField(WtItemBom.cnItemBomId, DbIntType, false);
			AddField(WtItemBom.cnItemId, DbIntType, false);
			AddField(WtItemBom.cnSubItemId, DbIntType, false);
			AddField(WtItemBom.cnSubItemQty, DbDecimalType, false);
		}

		// Field accessor properties.

		public int ItemBomId
		{
			get { return GetFieldValueAsInt(cnItemBomId); }
			set { SetFieldValue(cnItemBomId, value); }
		}

		public int ItemId
		{
			get { return GetFieldValueAsInt(cnItemId); }
			set { SetFieldValue(cnItemId, value); }
		}

		public int SubItemId
		{
			get { return GetFieldValueAsInt(cnSubItemId); }
			set { SetFieldValue(cnSubItemId, value); }
		}

		public decimal SubItemQty
		{
			get { return GetFieldValueAsDecimal(cnSubItemQty); }
			set { SetFieldValue(cnSubItemQty, value); }
		}

        /// <summary>
        /// This is not registered with AddField, so it is not one of the table columns. It is null
        /// until assigned.
        /// </summary>
        public List<int> RequiredTrackby { get; set; }

        // Execute the retrieve sql and
		// create an array of table objects from the results.
		public WtItemBom[] RetrieveArray()
		{
			return PopulateArray(WtDbConnectionMgr.ExecuteSql(GetRetrieveSql()));
		}
		
		// Populate the table object from the sql results.
		public static WtItemBom PopulateObject(WtSqlResults sqlResults, int nRow)
		{
			WtItemBom rec = new WtItemBom();
			rec.Populate(sqlResults, nRow);
			return rec;
		}
		
		// Take the results of a previous sql statement and
		// create an array of table objects from the results.
		public static WtItemBom[] PopulateArray(WtSqlResults sqlResults)
		{
			WtItemBom[] recs = new WtItemBom[sqlResults.RowCount];
			for (int i = 0; i < sqlResults.RowCount; i++)
			{
				recs[i] = new WtItemBom();
				recs[i].Populate(sqlResults, i);
			}
			return recs;
		}

		/// <summary>
		/// Declared with new, so it hides any inherited Clone rather than overriding it. Code
		/// holding a WtTableObject reference does not reach this copy method.
		/// </summary>
		public new WtItemBom Clone()
		{
			WtItemBom rec = new WtItemBom();
			CopyFields(rec);
			return rec;
		}
	}
}
