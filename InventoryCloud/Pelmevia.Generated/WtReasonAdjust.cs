#pragma warning disable 1591
using System;
using System.Data.SqlServerCe;

using Pelmevia.DataAccess.SqlCe;
using Pelmevia.Mobile.PPC.Utility;

namespace Pelmevia.Generated
{
	/// <summary><para>
	///Table Name: <b>reason_adjust</b></para><para>
	///Database: <b>Enterprise</b></para><para>
	///Description: </para></summary>
	[CLSCompliant(false)]
	public class WtReasonAdjust : WtTableObject
	{
		#region "Data Model"
		#region "Definitions"

		///<summary><para>
		///Column: <b>reason_id</b></para><para>
		///Key: <b></b></para><para>
		///Data Type: <b>int</b></para><para>
		///Length: <b> 4</b></para><para>
		///Description: </para></summary>
		public const string cnReasonId = "reason_id";

		///<summary><para>
		///Column: <b>sort_order</b></para><para>
		///Key: <b></b></para><para>
		///Data Type: <b>int</b></para><para>
		///Length: <b> 4</b></para><para>
		///Description: </para></summary>
		public const string cnSortOrder = "sort_order";

		///<summary><para>
		///Column: <b>adjust_code</b></para><para>
		///Key: <b></b></para><para>
		///Data Type: <b>nvarchar</b></para><para>
		///Length: <b> 30</b></para><para>
		///Description: </para></summary>
		public const string cnAdjustCode = "adjust_code";

		///<summary><para>
		///Column: <b>adjust_reason</b></para><para>
		///Key: <b></b></para><para>
		///Data Type: <b>int</b></para><para>
		///Length: <b> 4</b></para><para>
		///Description: </para></summary>
		public const string cnAdjustReason = "adjust_reason";


		///<summary>
		///Table Name: <b>reason_adjust</b>
		///</summary>
		public const string dbTableName = "reason_adjust";
		#endregion

		#region "Constructors"
		///<summary>
		///Initialize the Pelmevia data object
		///</summary>
		public WtReasonAdjust()
		{
			// Setup this data object for a CE database
			SetTableName(dbTableName);
			// Every column is added with the same false flag, and identity is off for the table.
			SetIdentity(false);

			// Add all the table fields
			AddField(cnReasonId, DbIntType, false);
			// Registration order is reason_id, sort_order, adjust_code, adjust_reason. It matches
			// the column constants, but accessors look fields up by name, not position.
			AddField(cnSortOrder, DbIntType, false);
			AddField(cnAdjustCode, DbStringType, false);
			AddField(cnAdjustReason, DbIntType, false);
		}
		#endregion

		#region "Public Properity Accessors"
		///<summary><para>	
		/// Property: <b>ReasonId</b></para><para>
		/// Data Type:<b> int</b></para><para>
		/// Description: </para></summary>
		public int ReasonId {
			get { return GetFieldValueAsInt(cnReasonId); }
			set { SetFieldValue(cnReasonId, value); }
		}

		///<summary><para>	
		/// Property: <b>SortOrder</b></para><para>
		/// Data Type:<b> int</b></para><para>
		/// Description: </para></summary>
		public int SortOrder {
			get { return GetFieldValueAsInt(cnSortOrder); }
			set { SetFieldValue(cnSortOrder, value); }
		}

		///<summary><para>	
		/// Property: <b>AdjustCode</b></para><para>
		/// Data Type:<b> nvarchar</b></para><para>
		/// Description: </para></summary>
		public string AdjustCode {
			// Read as a string, while the neighbouring reason and sort columns are ints.
			get { return GetFieldValueAsString(cnAdjustCode); }
			set { SetFieldValue(cnAdjustCode, value); }
		}

		///<summary><para>	
		/// Property: <b>AdjustReason</b></para><para>
		/// Data Type:<b> int</b></para><para>
		/// Description: </para></summary>
		public int AdjustReason {
			// AdjustReason is an int column, separate from the text AdjustCode. The two are not
			// derived from each other in this class.
			get { return GetFieldValueAsInt(cnAdjustReason); }
			set { SetFieldValue(cnAdjustReason, value); }
		}
        #endregion

		#region "Public Functions"

		///<summary>
		///Return the Pelmevia.Generated.WtReasonAdjust[] matching the where clause properties that are set.
		///</summary>
		public WtReasonAdjust[] RetrieveArray()
		{
			// Runs the retrieve SQL this instance builds through the base class, and wraps every
			// returned row in a new WtReasonAdjust.
			return PopulateArray(WtDbConnectionMgr.ExecuteSql(GetRetrieveSql()));
		}
        #endregion

		#region "Static Public Functions"

		///<summary>
		///Populate a Pelmevia.Generated.WtReasonAdjust object
		///</summary>
		public static WtReasonAdjust PopulateObject(WtSqlResults sqlResults, int nRow)
		{
			WtReasonAdjust recReasonAdjust = new WtReasonAdjust();
			// nRow is zero-based, the same range PopulateArray walks from 0 to RowCount-1.
			recReasonAdjust.Populate(sqlResults, nRow);
			return recReasonAdjust;
		}

		///<summary>Populate a Pelmevia.Generated.WtReasonAdjust array</summary>
		public static WtReasonAdjust[] PopulateArray(WtSqlResults sqlResults)
		{
			// Sized from RowCount before filling, so zero rows give an empty array, never null.
			// Each entry is a fresh object.
			WtReasonAdjust[] arrReasonAdjust = new WtReasonAdjust[sqlResults.RowCount];
			for (int nRow = 0; nRow < sqlResults.RowCount; nRow++)
			{
				arrReasonAdjust[nRow] = new WtReasonAdjust();
				arrReasonAdjust[nRow].Populate(sqlResults, nRow);
			}
			return arrReasonAdjust;
		}
		#endregion

		#region "Copy Methods"
		///<summary>
		///Create a copy of this WtReasonAdjust object
		///</summary>
		public WtReasonAdjust Clone()
		{
			WtReasonAdjust NewWtReasonAdjust = new WtReasonAdjust();
			// The copy's constructor has already registered the four fields that CopyFields fills.
			CopyFields(NewWtReasonAdjust);
			return NewWtReasonAdjust;
		}
		#endregion
		#endregion
	}
}
