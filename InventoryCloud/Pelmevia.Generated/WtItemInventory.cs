using System;
using System.Data.SqlServerCe;

using Pelmevia.DataAccess.SqlCe;

namespace Pelmevia.Generated
{
	//
	// Object for database table: item_inventory
	//
	public class WtItemInventory : WtTableObject
	{
		public const string dbTableName				= "item_inventory";

		/// <summary>
		/// Each column-name constant is both registered in the constructor and used as the lookup
		/// key by its property, so both places must use the same constant.
		/// </summary>
		public const string cnItemId				= "item_id";
		public const string cnLocationId			= "location_id";
		public const string cnTrackbyId				= "trackby_id";
		public const string cnContainerTrackbyId	= "container_trackby_id";
		public const string cnTotalQty				= "total_qty";
		public const string cnCheckoutQty			= "checkout_qty";

		///////////////////////////////////////////////////////////////////////
		//
		//	Method:		WtItemInventory (constructor)
		//
		//	Descr:		Creates and initializes an instance of the WtItemInventory class using the default values.
		//
		//	Scope:		Public
		//
		public WtItemInventory()
			: base()
		{
			SetTableName(dbTableName);
			SetIdentity(false);

			// The second argument is 1 for the columns read back as int and 2 for those read back
			// as decimal; keep it in step with the getter when changing a column's type.
			AddField(cnItemId, 1, false);									// item_id												: field 1 of table
			AddField(cnLocationId, 1, false);								// location_id											: field 2 of table
			AddField(cnTrackbyId, 1, false);								// trackby_id											: field 3 of table
			AddField(cnContainerTrackbyId, 1, false);						// container_trackby_id									: field 4 of table
			AddField(cnTotalQty, 2, false);									// total_qty											: field 5 of table
			AddField(cnCheckoutQty, 2, false);								// checkout_qty											: field 6 of table
		}
	

		public int			ItemId							{ get { return GetFieldValueAsInt(cnItemId); }			set { SetFieldValue(cnItemId, value); } }
		public int			LocationId						{ get { return GetFieldValueAsInt(cnLocationId); }		set { SetFieldValue(cnLocationId, value); } }
		public int			TrackbyId						{ get { return GetFieldValueAsInt(cnTrackbyId); }		set { SetFieldValue(cnTrackbyId, value); } }
		public int			ContainerTrackbyId				{ get { return GetFieldValueAsInt(cnContainerTrackbyId); }		set { SetFieldValue(cnContainerTrackbyId, value); } }
		public decimal		TotalQuantity					{ get { return GetFieldValueAsDecimal(cnTotalQty); }	set { SetFieldValue(cnTotalQty, value); } }
		public decimal		CheckoutQuantity				{ get { return GetFieldValueAsDecimal(cnCheckoutQty); }	set { SetFieldValue(cnCheckoutQty, value); } }

		///////////////////////////////////////////////////////////////////////
		//
		//	Method:		RetrieveArray
		//
		//	Descr:		Retrieve all WtItemInventory objects using the key fields.
		//
		//	Scope:		Public
		//
		public WtItemInventory[] RetrieveArray()
		{
			// The query is built from the values currently set on this instance. Its rows come
			// back as new objects, and this one is left unchanged.
			return PopulateArray(WtDbConnectionMgr.ExecuteSql(GetRetrieveSql()));
		}

		///////////////////////////////////////////////////////////////////////
		//
		//	Method:		PopulateObject
		//
		//	Descr:		Populates a WtItemInventory object using a row from a query result.
		//
		//	Scope:		Public
		//
		public static WtItemInventory PopulateObject(WtSqlResults sqlResults, int nRow)
		{
			WtItemInventory PopulateObject = new WtItemInventory();
			PopulateObject.Populate(sqlResults, nRow);
			return PopulateObject;
		}


		///////////////////////////////////////////////////////////////////////
		//
		//	Method:		PopulateArray (static)
		//
		//	Descr:		Populates an array of WtItemInventory objects using the results of a query.
		//
		//	Scope:		Public
		//
		public static WtItemInventory[] PopulateArray(WtSqlResults sqlResults)
		{
			// The array is sized from RowCount, so a query with no rows gives an empty array,
			// never null.
			WtItemInventory[] PopulateArray = new WtItemInventory[sqlResults.RowCount];

			for (int nRow = 0; nRow < sqlResults.RowCount; nRow++)
			{
				PopulateArray[nRow] = new WtItemInventory();
				PopulateArray[nRow].Populate(sqlResults, nRow);
			}

			return PopulateArray;
		}

		///////////////////////////////////////////////////////////////////////
		//
		//	Method:		Clone
		//
		//	Descr:		Create a clone of this object.
		//
		//	Scope:		Public
		//
		public WtItemInventory Clone()
		{
			// The constructor registers the same field list first, so CopyFields has a matching
			// field for every value it copies.
			WtItemInventory clonedObject = new WtItemInventory();
			CopyFields(clonedObject);
			return clonedObject;
		}
	}
}
