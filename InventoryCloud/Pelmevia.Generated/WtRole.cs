/*
 * Maps rows of the roles table onto objects. The constructor registers a role id and four access
 * flags on the WtTableObject base. The flag getters read the stored value as a string and treat
 * only "1" as true, while the setters pass the bool straight to SetFieldValue. Retrieval,
 * population and cloning follow the same pattern as the other table classes here.
 */
using Pelmevia.DataAccess.SqlCe;

namespace Pelmevia.Generated{
	public class WtRole : WtTableObject {
	
		public const string dbTableName="roles";
	
		#region Constructor
	
		public WtRole() {
	
			SetTableName(dbTableName);
			SetIdentity(false);
			
			AddField(cnRoleId, DbIntType, false);
			AddField(cnRoleAccessAllSites, DbIntType, false);
			AddField(cnRoleAccessAllAssetTypes, DbIntType, false);
			AddField(cnRoleAccessNewSites, DbIntType, false);
			AddField(cnRoleAccessNewAssetTypes, DbIntType, false);
		}
		#endregion
		
		#region  Properties
	
		public const string cnRoleId="role_id";
		public int RoleId {
			get { return GetFieldValueAsInt(cnRoleId); }
			set { SetFieldValue(cnRoleId, value); }
		}
		public const string cnRoleAccessAllSites="role_access_all_sites";
		public bool RoleAccessAllSites {
			// Any stored value whose string form is not exactly "1", such as "0" or "true", makes
			// this return false.
			get { 
				return GetFieldValueAsString(cnRoleAccessAllSites) == "1";
			}
			set { SetFieldValue(cnRoleAccessAllSites, value); }
		}
		public const string cnRoleAccessAllAssetTypes="role_access_all_asset_types";
		public bool RoleAccessAllAssetTypes {
			get {
				return GetFieldValueAsString(cnRoleAccessAllAssetTypes) == "1";
			}
			set { SetFieldValue(cnRoleAccessAllAssetTypes, value); }
		}
		public const string cnRoleAccessNewSites="role_access_new_sites";
		public bool RoleAccessNewSites {
			get { 
				return GetFieldValueAsString(cnRoleAccessNewSites) == "1";
			}
			set { SetFieldValue(cnRoleAccessNewSites, value); }
		}
		public const string cnRoleAccessNewAssetTypes="role_access_new_asset_types";
		public bool RoleAccessNewAssetTypes {
			get { 
				return GetFieldValueAsString(cnRoleAccessNewAssetTypes) == "1";
			}
			set { SetFieldValue(cnRoleAccessNewAssetTypes, value); }
		}
		#endregion

		#region retrieve & populate members

		public WtRole[] RetrieveArray() {
			return PopulateArray(WtDbConnectionMgr.ExecuteSql(GetRetrieveSql()));
		}

		public static WtRole PopulateObject(WtSqlResults sqlResults, int nRow) {
			WtRole wtObject = new WtRole();
			wtObject.Populate(sqlResults, nRow);
			return wtObject;
		}

		/// <summary>
		/// Zero rows give an empty array, and each element is a new WtRole filled from its own row
		/// index.
		/// </summary>
		public static WtRole[] PopulateArray(WtSqlResults sqlResults) {
			WtRole[] wtObjects = new WtRole[sqlResults.RowCount];
			for (int i = 0; i < sqlResults.RowCount; i++) {
				wtObjects[i] = new WtRole();
				wtObjects[i].Populate(sqlResults, i);
			}
			return wtObjects;
		}

		#endregion

		#region Clone
		/// <summary>
		/// The copy goes into a freshly constructed WtRole, so it carries the same registered
		/// columns.
		/// </summary>
		public WtRole Clone() {
			WtRole clone = new WtRole();
			CopyFields(clone);
			return clone;
		}
		#endregion
		    
	}
}
