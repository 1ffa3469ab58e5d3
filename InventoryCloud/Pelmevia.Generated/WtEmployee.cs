/*
 * Maps a row of the employees table onto a WtTableObject. The constructor names the table, calls
 * SetIdentity(false) and registers five columns with their database types. Each property then
 * reads or writes its column in the base class's field store by the column's name constant, with
 * the int columns read through GetFieldValueAsInt and the string columns through
 * GetFieldValueAsString.
 */
using System;
using Pelmevia.DataAccess.SqlCe;

namespace Pelmevia.Generated
{
	public class WtEmployee: WtTableObject
	{
		/// <summary>
		/// Each constant is both the name AddField registers and the key the accessors pass, so
		/// renaming a column needs only its constant changed.
		/// </summary>
		public const string dbTableName = "employees";
		public const string cnEmployeeId = "employee_id";
		public const string cnEmployeeNumber = "employee_number";
		public const string cnEmployeeFirstName = "employee_first_name";
		public const string cnEmployeeLastName = "employee_last_name";
		public const string cnSyncStatus = "sync_status";

		public WtEmployee()
		{
			SetTableName(dbTableName);
			SetIdentity(false);
			AddField(cnEmployeeId, DbIntType, false);
			AddField(cnEmployeeNumber, DbStringType, false);
			AddField(cnEmployeeFirstName, DbStringType, false);
			AddField(cnEmployeeLastName, DbStringType, false);
			AddField(cnSyncStatus, DbIntType, false);
		}

		public int EmployeeId
		{
			set
			{
				SetFieldValue(cnEmployeeId, value);
			}
			get
			{
				return GetFieldValueAsInt(cnEmployeeId);
			}
		}

		public String EmployeeNumber
		{
			set
			{
				SetFieldValue(cnEmployeeNumber, value);
			}
			get
			{
				return GetFieldValueAsString(cnEmployeeNumber);
			}
		}

		public String EmployeeFirstName
		{
			set
			{
				SetFieldValue(cnEmployeeFirstName, value);
			}
			get
			{
				return GetFieldValueAsString(cnEmployeeFirstName);
			}
		}

		public String EmployeeLastName
		{
			set
			{
				SetFieldValue(cnEmployeeLastName, value);
			}
			get
			{
				return GetFieldValueAsString(cnEmployeeLastName);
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
	}
}
