#pragma warning disable 1591
using System;
using System.Data.SqlServerCe;

using Pelmevia.DataAccess.SqlCe;
using Pelmevia.Mobile.PPC.Utility;

namespace Pelmevia.Generated
{
	/// <summary><para>
	///Table Name: <b>item_supplier</b></para><para>
	///Database: <b>Enterprise</b></para><para>
	///Description: </para></summary>
	[CLSCompliant(false)]
	internal class WtItemSupplier : WtTableObject
	{
		#region "Data Model"
		#region "Definitions"

		///<summary><para>
		///Column: <b>item_id</b></para><para>
		///Key: <b></b></para><para>
		///Data Type: <b>int</b></para><para>
		///Length: <b> 4</b></para><para>
		///Description: </para></summary>
		public const string cnItemId = "item_id";

		///<summary><para>
		///Column: <b>supplier_id</b></para><para>
		///Key: <b></b></para><para>
		///Data Type: <b>int</b></para><para>
		///Length: <b> 4</b></para><para>
		///Description: </para></summary>
		public const string cnSupplierId = "supplier_id";

		///<summary><para>
		///Column: <b>supplier_sku</b></para><para>
		///Key: <b></b></para><para>
		///Data Type: <b>nvarchar</b></para><para>
		///Length: <b> 50</b></para><para>
		///Description: </para></summary>
		public const string cnSupplierSku = "supplier_sku";

		///<summary><para>
		///Column: <b>supplier_price</b></para><para>
		///Key: <b></b></para><para>
		///Data Type: <b>decimal</b></para><para>
		///Length: <b>17, 5</b></para><para>
		///Description: </para></summary>
		public const string cnSupplierPrice = "supplier_price";

		///<summary><para>
		///Column: <b>uom_id</b></para><para>
		///Key: <b></b></para><para>
		///Data Type: <b>int</b></para><para>
		///Length: <b> 4</b></para><para>
		///Description: </para></summary>
		public const string cnUomId = "uom_id";


		///<summary>
		///Table Name: <b>item_supplier</b>
		///</summary>
		public const string dbTableName = "item_supplier";
		#endregion

		#region "Constructors"
		///<summary>
		///Initialize the Pelmevia data object
		///</summary>
		public WtItemSupplier()
		{
			// Setup this data object for a CE database
			SetTableName(dbTableName);
			// The class is internal, so only code in this assembly can create it. All five columns
			// are registered here, so every instance made by PopulateObject, PopulateArray or
			// Clone starts with the same field list.
			SetIdentity(false);

			// Add all the table fields
			AddField(cnItemId, DbIntType, false);
			AddField(cnSupplierId, DbIntType, false);
			// AddField takes no length, so the 50-character limit described above is not checked
			// in this class.
			AddField(cnSupplierSku, DbStringType, false);
			// This is registered as a decimal field. The (17, 5) precision described above is not
			// passed to AddField.
			AddField(cnSupplierPrice, DbDecimalType, false);
			AddField(cnUomId, DbIntType, false);
		}
		#endregion

		#region "Public Properity Accessors"
		///<summary><para>	
		/// Property: <b>ItemId</b></para><para>
		/// Data Type:<b> int</b></para><para>
		/// Description: </para></summary>
		public int ItemId {
			get { return GetFieldValueAsInt(cnItemId); }
			set { SetFieldValue(cnItemId, value); }
		}

		///<summary><para>	
		/// Property: <b>SupplierId</b></para><para>
		/// Data Type:<b> int</b></para><para>
		/// Description: </para></summary>
		public int SupplierId {
			get { return GetFieldValueAsInt(cnSupplierId); }
			set { SetFieldValue(cnSupplierId, value); }
		}

		///<summary><para>	
		/// Property: <b>SupplierSku</b></para><para>
		/// Data Type:<b> nvarchar</b></para><para>
		/// Description: </para></summary>
		public string SupplierSku {
			get { return GetFieldValueAsString(cnSupplierSku); }
			set { SetFieldValue(cnSupplierSku, value); }
		}

		///<summary><para>	
		/// Property: <b>SupplierPrice</b></para><para>
		/// Data Type:<b> decimal</b></para><para>
		/// Description: </para></summary>
		public decimal SupplierPrice {
			get { return GetFieldValueAsDecimal(cnSupplierPrice); }
			set { SetFieldValue(cnSupplierPrice, value); }
		}

		///<summary><para>	
		/// Property: <b>UomId</b></para><para>
		/// Data Type:<b> int</b></para><para>
		/// Description: </para></summary>
		public int UomId {
			get { return GetFieldValueAsInt(cnUomId); }
			set { SetFieldValue(cnUomId, value); }
		}
	#endregion

		#region "Public Functions"

		///<summary>
		///Return the Pelmevia.Generated.WtItemSupplier[] matching the where clause properties that are set.
		///</summary>
		public WtItemSupplier[] RetrieveArray()
		{
			return PopulateArray(WtDbConnectionMgr.ExecuteSql(GetRetrieveSql()));
		}
		#endregion

		#region "Static Public Functions"

		///<summary>
		///Populate a Pelmevia.Generated.WtItemSupplier object
		///</summary>
		public static WtItemSupplier PopulateObject(WtSqlResults sqlResults, int nRow)
		{
			// nRow is passed to Populate with no range check here, so it must be a valid row index
			// of sqlResults.
			WtItemSupplier recItemSupplier = new WtItemSupplier();
			recItemSupplier.Populate(sqlResults, nRow);
			return recItemSupplier;
		}

		///<summary>Populate a Pelmevia.Generated.WtItemSupplier array</summary>
		public static WtItemSupplier[] PopulateArray(WtSqlResults sqlResults)
		{
			// An empty result gives a zero-length array, not null. Each row gets its own new
			// object.
			WtItemSupplier[] arrItemSupplier = new WtItemSupplier[sqlResults.RowCount];
			for (int nRow = 0; nRow < sqlResults.RowCount; nRow++)
			{
				arrItemSupplier[nRow] = new WtItemSupplier();
				arrItemSupplier[nRow].Populate(sqlResults, nRow);
			}
			return arrItemSupplier;
		}
		#endregion

		#region "Copy Methods"
		///<summary>
		///Create a copy of this WtItemSupplier object
		///</summary>
		public WtItemSupplier Clone()
		{
			// The copy is built through the constructor, so it has the same table name and field
			// list before CopyFields is called on it.
			WtItemSupplier NewWtItemSupplier = new WtItemSupplier();
			CopyFields(NewWtItemSupplier);
			return NewWtItemSupplier;
		}
		#endregion
		#endregion
	}
}
