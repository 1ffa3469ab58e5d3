/*
 * Maps rows of the parms table onto objects. The constructor registers each column and its
 * database type on the WtTableObject base. Every property then reads or writes its value through
 * that base, using the same column-name constant. RetrieveArray runs the base-built query through
 * WtDbConnectionMgr, and PopulateArray turns each row into a new WtParms. Clone copies the field
 * values into a fresh instance.
 */
using System;
using Pelmevia.DataAccess.SqlCe;

namespace Pelmevia.Generated{
	
	public class WtParms : WtTableObject {
	
		public const string dbTableName="parms";
	
		#region Constructor
	
		/// <summary>
		/// Properties and Populate work through the column names registered here, so adding a
		/// column takes an AddField line plus a matching constant and property.
		/// </summary>
		public WtParms() {
	
			SetTableName(dbTableName);
			SetIdentity(false);
			
			AddField(cnSyncDate, DbDateType, false);
			AddField(cnDataVersion, DbIntType, false);
			AddField(cnDefaultSiteId, DbIntType, false);
			AddField(cnToSiteId, DbIntType, false);
			AddField(cnAuditOn, DbStringType, false);
			AddField(cnAllowOverReceive, DbStringType, false);
			AddField(cnAllowOverPick, DbStringType, false);
			AddField(cnDecimalPlace, DbIntType, false);
			AddField(cnMoneyDecimalPlace, DbIntType, false);
			AddField(cnRequireSignature, DbStringType, false);
			AddField(cnMaxDeltaDownload, DbIntType, false);
			AddField(cnMaxQuerySize, DbIntType, false);
			// These last two columns are registered and read as booleans, while the earlier
			// flag-like columns are held as strings.
			AddField(cnPerformBlindAudit, DbBoolType, false);
			AddField(cnHideCost, DbBoolType,false);
		}
		#endregion
		
		#region  Properties
	
		public const string cnSyncDate="sync_date";
		public DateTime SyncDate {
			get { return GetFieldValueAsDateTime(cnSyncDate); }
			set { SetFieldValue(cnSyncDate, value); }
		}
		public const string cnDataVersion="data_version";
		public long DataVersion {
			get { return GetFieldValueAsLong(cnDataVersion); }
			set { SetFieldValue(cnDataVersion, value); }
		}
		public const string cnDefaultSiteId="default_site_id";
		public int DefaultSiteId {
			get { return GetFieldValueAsInt(cnDefaultSiteId); }
			set { SetFieldValue(cnDefaultSiteId, value); }
		}
		public const string cnToSiteId="to_site_id";
		public int ToSiteId {
			get { return GetFieldValueAsInt(cnToSiteId); }
			set { SetFieldValue(cnToSiteId, value); }
		}
		public const string cnAuditOn="audit_on";
		public string AuditOn {
			get { return GetFieldValueAsString(cnAuditOn); }
			set { SetFieldValue(cnAuditOn, value); }
		}	
		public const string cnAllowOverReceive="allow_over_receive";
		public string AllowOverReceive {
			get { return GetFieldValueAsString(cnAllowOverReceive); }
			set { SetFieldValue(cnAllowOverReceive, value); }
		}
		public const string cnAllowOverPick="allow_over_pick";
		public string AllowOverPick {
			get { return GetFieldValueAsString(cnAllowOverPick); }
			set { SetFieldValue(cnAllowOverPick, value); }
		}
		public const string cnDecimalPlace="decimal_place";
		public int DecimalPlace {
			get { return GetFieldValueAsInt(cnDecimalPlace); }
			set { SetFieldValue(cnDecimalPlace, value); }
		}
		/// <summary>
		/// The constant and property names differ, but both refer to the column cost_decimal_place.
		/// </summary>
		public const string cnMoneyDecimalPlace="cost_decimal_place";
		public int CostDecimalPlace {
			get { return GetFieldValueAsInt(cnMoneyDecimalPlace); }
			set { SetFieldValue(cnMoneyDecimalPlace, value); }
		}
		public const string cnRequireSignature="require_signature";
		public string RequireSignature {
			get { return GetFieldValueAsString(cnRequireSignature); }
			set { SetFieldValue(cnRequireSignature, value); }
		}
		/// <summary>
		/// The column is max_delta_download_windows, while the property name leaves out the last
		/// word.
		/// </summary>
		public const string cnMaxDeltaDownload="max_delta_download_windows";
		public int MaxDeltaDownload {
			get { return GetFieldValueAsInt(cnMaxDeltaDownload); }
			set { SetFieldValue(cnMaxDeltaDownload, value); }
		}
		public const string cnMaxQuerySize="max_query_size";
		public int MaxQuerySize {
			get { return GetFieldValueAsInt(cnMaxQuerySize); }
			set { SetFieldValue(cnMaxQuerySize, value); }
		}
		public const string cnPerformBlindAudit = "perform_blind_audit";
		public bool PerformBlindAudit {
			get { return GetFieldValueAsBool(cnPerformBlindAudit); }
			set { SetFieldValue(cnPerformBlindAudit, value); }
		}
		public const string cnHideCost = "hide_cost";
		public bool HideCost {
			get { return GetFieldValueAsBool(cnHideCost); }
			set { SetFieldValue(cnHideCost, value); }
		}


		#endregion

		#region retrieve & populate members

		/// <summary>
		/// Returns newly built WtParms objects, one per result row, rather than filling this
		/// instance.
		/// </summary>
		public WtParms[] RetrieveArray() {
			return PopulateArray(WtDbConnectionMgr.ExecuteSql(GetRetrieveSql()));
		}

		/// <summary>
		/// Builds one object from row nRow of the result, passing the index straight to Populate.
		/// </summary>
		public static WtParms PopulateObject(WtSqlResults sqlResults, int nRow) {
			WtParms wtObject = new WtParms();
			wtObject.Populate(sqlResults, nRow);
			return wtObject;
		}

		/// <summary>
		/// The array is sized from RowCount, so zero rows give an empty array rather than null.
		/// Each slot gets a fresh object filled from row i, so three rows fill slots 0, 1 and 2.
		/// </summary>
		public static WtParms[] PopulateArray(WtSqlResults sqlResults) {
			WtParms[] wtObjects = new WtParms[sqlResults.RowCount];
			for (int i = 0; i < sqlResults.RowCount; i++) {
				wtObjects[i] = new WtParms();
				wtObjects[i].Populate(sqlResults, i);
			}
			return wtObjects;
		}

		#endregion

		#region Clone
		/// <summary>
		/// The clone runs the constructor first, so it has the same registered columns before
		/// CopyFields is called with it as the target.
		/// </summary>
		public WtParms Clone() {
			WtParms clone = new WtParms();
			CopyFields(clone);
			return clone;
		}
		#endregion
		    
	}
}
