/*
 * Maps one row of the customers table onto an object. The constructor registers the table name and
 * eight typed columns with the WtTableObject base, and each property reads or writes its column
 * through the base's field store by column name. RetrieveArray runs the base's retrieve SQL
 * through WtDbConnectionMgr and hands the results to PopulateArray, which builds one new
 * WtCustomer per row. PopulateObject does the same for a single chosen row, and Clone copies the
 * field values into a fresh instance.
 */
using System;
using Pelmevia.DataAccess.SqlCe;

namespace Pelmevia.Generated
{
	public class WtCustomer: WtTableObject
	{
		/// <summary>
		/// These column-name constants are the keys passed to AddField, SetFieldValue and the
		/// GetFieldValue methods, so a column is reached only when every use spells it the same
		/// way.
		/// </summary>
		public const string dbTableName = "customers";
		public const string cnCustomerId = "customer_id";
		public const string cnCustomerNumber = "customer_number";
		public const string cnCustomerFirstName = "customer_first_name";
		public const string cnCustomerLastName = "customer_last_name";
		public const string cnCompanyName = "company_name";
		public const string cnGUID = "guid";
		public const string cnSyncStatus = "sync_status";
		/// <summary>
		/// The property using this column is named CreateByUserId, while the column text is
		/// created_by_user_id.
		/// </summary>
		public const string cnCreateByUserId = "created_by_user_id";

		/// <summary>
		/// The properties address fields by the names registered here, so a column added to the
		/// class needs an AddField line as well as a property.
		/// </summary>
		public WtCustomer()
		{
			SetTableName(dbTableName);
            SetIdentity(false);
			AddField(cnCustomerId, DbIntType, false);
			AddField(cnCustomerNumber, DbStringType, false);
			AddField(cnCustomerFirstName, DbStringType, false);
			AddField(cnCustomerLastName, DbStringType, false);
			AddField(cnCompanyName, DbStringType, false);
			AddField(cnGUID, DbStringType, false);
			AddField(cnSyncStatus, DbIntType, false);
			AddField(cnCreateByUserId, DbIntType, false);
		}


		public int CustomerId
		{
			set 
			{
				SetFieldValue(cnCustomerId, value);
			}
			get
			{
				return GetFieldValueAsInt(cnCustomerId);
			}
		}

		public String CustomerNumber
		{
			set 
			{
				SetFieldValue(cnCustomerNumber, value);
			}
			get
			{
				return GetFieldValueAsString(cnCustomerNumber);
			}
		}

		public String CustomerFirstName
		{
			set 
			{
				SetFieldValue(cnCustomerFirstName, value);
			}
			get
			{
				return GetFieldValueAsString(cnCustomerFirstName);
			}
		}

		public String CustomerLastName
		{
			set 
			{
				SetFieldValue(cnCustomerLastName, value);
			}
			get
			{
				return GetFieldValueAsString(cnCustomerLastName);
			}
		}

		public String CompanyName
		{
			set 
			{
				SetFieldValue(cnCompanyName, value);
			}
			get
			{
				return GetFieldValueAsString(cnCompanyName);
			}
		}

		public String GUID
		{
			set 
			{
				SetFieldValue(cnGUID, value);
			}
			get
			{
				return GetFieldValueAsString(cnGUID);
			}
		}

		public int SyncStatus
		{
			set 
			{
				SetFieldValue(cnSyncStatus, value);
			}
			get
			{
				return GetFieldValueAsInt(cnSyncStatus);
			}
		}

		public int CreateByUserId
		{
			set 
			{
				SetFieldValue(cnCreateByUserId, value);
			}
			get
			{
				return GetFieldValueAsInt(cnCreateByUserId);
			}
		}

		public WtCustomer[] RetrieveArray()
		{
			return PopulateArray(WtDbConnectionMgr.ExecuteSql(GetRetrieveSql()));
		}

		public static WtCustomer PopulateObject(WtSqlResults sqlResults, int nRow)
		{
			WtCustomer obj = new WtCustomer();
			obj.Populate(sqlResults, nRow);
			return obj;
		}

		public static WtCustomer[] PopulateArray(WtSqlResults sqlResults)
		{
			// The array is sized from RowCount up front, so a result with zero rows gives an empty
			// array rather than null.
			WtCustomer[] objArray = new WtCustomer[sqlResults.RowCount];
			for (int i=0; i<sqlResults.RowCount; i++)
			{
				objArray[i] = new WtCustomer();
				objArray[i].Populate(sqlResults, i);
			}
			return objArray;
		}

		/// <summary>
		/// The new instance gets its table name and field list from its own constructor before
		/// CopyFields copies this object's values into it.
		/// </summary>
		public WtCustomer Clone()
		{
			WtCustomer copy = new WtCustomer();
			this.CopyFields(copy);

			return copy;
		}

	}
}
