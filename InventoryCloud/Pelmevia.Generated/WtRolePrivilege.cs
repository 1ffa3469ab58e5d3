/*
 * Maps rows of the role_privilege table onto objects. Each row holds a role id, a form id and a
 * privilege type id, all read and written as integers through the WtTableObject base.
 * RetrieveArray runs the base-built query through WtDbConnectionMgr, and PopulateArray turns each
 * row into a new object. Clone copies the field values into a fresh instance.
 */
using Pelmevia.DataAccess.SqlCe;

namespace Pelmevia.Generated{
	public class WtRolePrivilege : WtTableObject {
	
		public const string dbTableName="role_privilege";
	
		#region Constructor
	
		public WtRolePrivilege() {
	
			SetTableName(dbTableName);
			SetIdentity(false);
			
			AddField(cnRoleId, DbIntType, false);
			AddField(cnFormId, DbIntType, false);
			AddField(cnPrivilegeTypeId, DbIntType, false);
		}
		#endregion
		
		#region  Properties
	
		/// <summary>
		/// This is the same column name that WtRole uses for the roles table.
		/// </summary>
		public const string cnRoleId="role_id";
		public int RoleId {
			get { return GetFieldValueAsInt(cnRoleId); }
			set { SetFieldValue(cnRoleId, value); }
		}
		public const string cnFormId="form_id";
		public int FormId {
			get { return GetFieldValueAsInt(cnFormId); }
			set { SetFieldValue(cnFormId, value); }
		}
		public const string cnPrivilegeTypeId="privilege_type_id";
		public int PrivilegeTypeId {
			get { return GetFieldValueAsInt(cnPrivilegeTypeId); }
			set { SetFieldValue(cnPrivilegeTypeId, value); }
		}
		#endregion

		#region retrieve & populate members

		public WtRolePrivilege[] RetrieveArray() {
			return PopulateArray(WtDbConnectionMgr.ExecuteSql(GetRetrieveSql()));
		}

		public static WtRolePrivilege PopulateObject(WtSqlResults sqlResults, int nRow) {
			WtRolePrivilege wtObject = new WtRolePrivilege();
			wtObject.Populate(sqlResults, nRow);
			return wtObject;
		}

		/// <summary>
		/// An empty result gives an empty array, and element i is filled from row i.
		/// </summary>
		public static WtRolePrivilege[] PopulateArray(WtSqlResults sqlResults) {
			WtRolePrivilege[] wtObjects = new WtRolePrivilege[sqlResults.RowCount];
			for (int i = 0; i < sqlResults.RowCount; i++) {
				wtObjects[i] = new WtRolePrivilege();
				wtObjects[i].Populate(sqlResults, i);
			}
			return wtObjects;
		}

		#endregion

		#region Clone
		public WtRolePrivilege Clone() {
			WtRolePrivilege clone = new WtRolePrivilege();
			CopyFields(clone);
			return clone;
		}
		#endregion
		    
	}
}
