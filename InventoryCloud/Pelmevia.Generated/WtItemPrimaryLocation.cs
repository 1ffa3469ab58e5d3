#pragma warning disable 1591
using System;
using System.Data.SqlServerCe;

using Pelmevia.DataAccess.SqlCe;
using Pelmevia.Mobile.PPC.Utility;

namespace Pelmevia.Generated
{
	/// <summary><para>
	///Table Name: <b>item_primary_location</b></para><para>
	///Database: <b>Enterprise</b></para><para>
	///Description: </para></summary>
	[CLSCompliant(false)]
	internal class WtItemPrimaryLocation : WtTableObject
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
		///Column: <b>site_id</b></para><para>
		///Key: <b></b></para><para>
		///Data Type: <b>int</b></para><para>
		///Length: <b> 4</b></para><para>
		///Description: </para></summary>
		public const string cnSiteId = "site_id";

		///<summary><para>
		///Column: <b>location_id</b></para><para>
		///Key: <b></b></para><para>
		///Data Type: <b>int</b></para><para>
		///Length: <b> 4</b></para><para>
		///Description: </para></summary>
		public const string cnLocationId = "location_id";


		///<summary>
		///Table Name: <b>item_primary_location</b>
		///</summary>
		public const string dbTableName = "item_primary_location";
		#endregion

		#region "Constructors"
		///<summary>
		///Initialize the Pelmevia data object
		///</summary>
		public WtItemPrimaryLocation()
		{
			// Setup this data object for a CE database
			SetTableName(dbTableName);
			// The class is internal, so only code in this assembly can create it; the public
			// constructor does not widen that. All three columns are added here, so every instance
			// made by PopulateObject, PopulateArray or Clone starts with the same field list.
			SetIdentity(false);

			// Add all the table fields
			AddField(cnItemId, DbIntType, false);
			AddField(cnSiteId, DbIntType, false);
			AddField(cnLocationId, DbIntType, false);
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
		/// Property: <b>SiteId</b></para><para>
		/// Data Type:<b> int</b></para><para>
		/// Description: </para></summary>
		public int SiteId {
			get { return GetFieldValueAsInt(cnSiteId); }
			set { SetFieldValue(cnSiteId, value); }
		}

		///<summary><para>	
		/// Property: <b>LocationId</b></para><para>
		/// Data Type:<b> int</b></para><para>
		/// Description: </para></summary>
		public int LocationId {
			get { return GetFieldValueAsInt(cnLocationId); }
			set { SetFieldValue(cnLocationId, value); }
		}
	#endregion

		#region "Public Functions"

		///<summary>
		///Return the Pelmevia.Generated.WtItemPrimaryLocation[] matching the where clause properties that are set.
		///</summary>
		public WtItemPrimaryLocation[] RetrieveArray()
		{
			return PopulateArray(WtDbConnectionMgr.ExecuteSql(GetRetrieveSql()));
		}
		#endregion

		#region "Static Public Functions"

		///<summary>
		///Populate a Pelmevia.Generated.WtItemPrimaryLocation object
		///</summary>
		public static WtItemPrimaryLocation PopulateObject(WtSqlResults sqlResults, int nRow)
		{
			// nRow is passed to Populate with no range check here, so it must be a valid row index
			// of sqlResults.
			WtItemPrimaryLocation recItemPrimaryLocation = new WtItemPrimaryLocation();
			recItemPrimaryLocation.Populate(sqlResults, nRow);
			return recItemPrimaryLocation;
		}

		///<summary>Populate a Pelmevia.Generated.WtItemPrimaryLocation array</summary>
		public static WtItemPrimaryLocation[] PopulateArray(WtSqlResults sqlResults)
		{
			// An empty result gives a zero-length array, not null. Each row gets its own new
			// object.
			WtItemPrimaryLocation[] arrItemPrimaryLocation = new WtItemPrimaryLocation[sqlResults.RowCount];
			for (int nRow = 0; nRow < sqlResults.RowCount; nRow++)
			{
				arrItemPrimaryLocation[nRow] = new WtItemPrimaryLocation();
				arrItemPrimaryLocation[nRow].Populate(sqlResults, nRow);
			}
			return arrItemPrimaryLocation;
		}
		#endregion

		#region "Copy Methods"
		///<summary>
		///Create a copy of this WtItemPrimaryLocation object
		///</summary>
		public WtItemPrimaryLocation Clone()
		{
			// The copy is built through the constructor, so it has the same table name and field
			// list before CopyFields is called on it.
			WtItemPrimaryLocation NewWtItemPrimaryLocation = new WtItemPrimaryLocation();
			CopyFields(NewWtItemPrimaryLocation);
			return NewWtItemPrimaryLocation;
		}
		#endregion
		#endregion
	}
}
