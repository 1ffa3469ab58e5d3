/*
 * Maps one row of the locations table onto an object. The constructor registers the table name and
 * nine columns with their database types in the WtTableObject base; LocationSequence and
 * LocationZone are stored as decimals and the rest as int or string. Each property reads or writes
 * its column by name through the base. RetrieveArray executes the base's retrieve SQL through
 * WtDbConnectionMgr, and PopulateArray turns each result row into a new WtLocation. PopulateObject
 * builds one object from a given row, and Clone copies the fields into a fresh instance.
 */
using System;
using Pelmevia.DataAccess.SqlCe;

namespace Pelmevia.Generated
{
	public class WtLocation: WtTableObject
	{
		/// <summary>
		/// These constants are the shared keys for AddField and the field accessors, so renaming a
		/// column means changing only its constant.
		/// </summary>
		public const string dbTableName = "locations";
		public const string cnLocationId = "location_id";
		public const string cnLocationCode = "location_code";
		public const string cnSiteId = "site_id";
		public const string cnLocationSequence = "location_sequence";
		public const string cnLocationZone = "location_zone";
		public const string cnLocationSellable = "location_sellable";
		public const string cnGUID = "guid";
		public const string cnSyncStatus = "sync_status";
		/// <summary>
		/// The column text is created_by_user_id, while the property that uses it is named
		/// CreateByUserId.
		/// </summary>
		public const string cnCreateByUserId = "created_by_user_id";

		/// <summary>
		/// Field types chosen here decide which GetFieldValueAs method fits each column; the two
		/// decimal fields are read with GetFieldValueAsDecimal below.
		/// </summary>
		public WtLocation()
		{
			SetTableName(dbTableName);
            SetIdentity(false);
			AddField(cnLocationId, DbIntType, false);
			AddField(cnLocationCode, DbStringType, false);
			AddField(cnSiteId, DbIntType, false);
			AddField(cnLocationSequence, DbDecimalType, false);
			AddField(cnLocationZone, DbDecimalType, false);
			AddField(cnLocationSellable, DbIntType, false);
			AddField(cnGUID, DbStringType, false);
			AddField(cnSyncStatus, DbIntType, false);
			AddField(cnCreateByUserId, DbIntType, false);
		}


		public int LocationId
		{
			set 
			{
				SetFieldValue(cnLocationId, value);
			}
			get
			{
				return GetFieldValueAsInt(cnLocationId);
			}
		}

		public String LocationCode
		{
			set 
			{
				SetFieldValue(cnLocationCode, value);
			}
			get
			{
				return GetFieldValueAsString(cnLocationCode);
			}
		}

		public int SiteId
		{
			set 
			{
				SetFieldValue(cnSiteId, value);
			}
			get
			{
				return GetFieldValueAsInt(cnSiteId);
			}
		}

		/// <summary>
		/// Both sequence and zone are decimals, so non-integer values survive a round trip through
		/// the object.
		/// </summary>
		public decimal LocationSequence
		{
			set 
			{
				SetFieldValue(cnLocationSequence, value);
			}
			get
			{
				return GetFieldValueAsDecimal(cnLocationSequence);
			}
		}

		public decimal LocationZone
		{
			set 
			{
				SetFieldValue(cnLocationZone, value);
			}
			get
			{
				return GetFieldValueAsDecimal(cnLocationZone);
			}
		}

		public int LocationSellable
		{
			set 
			{
				SetFieldValue(cnLocationSellable, value);
			}
			get
			{
				return GetFieldValueAsInt(cnLocationSellable);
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

		/// <summary>
		/// Fields that are set on this object feed GetRetrieveSql, and every returned row becomes a
		/// separate new object; this instance itself is not filled.
		/// </summary>
		public WtLocation[] RetrieveArray()
		{
			return PopulateArray(WtDbConnectionMgr.ExecuteSql(GetRetrieveSql()));
		}

		public static WtLocation PopulateObject(WtSqlResults sqlResults, int nRow)
		{
			WtLocation obj = new WtLocation();
			obj.Populate(sqlResults, nRow);
			return obj;
		}

		public static WtLocation[] PopulateArray(WtSqlResults sqlResults)
		{
			// With zero rows the loop never runs and an empty array is returned.
			WtLocation[] objArray = new WtLocation[sqlResults.RowCount];
			for (int i=0; i<sqlResults.RowCount; i++)
			{
				objArray[i] = new WtLocation();
				objArray[i].Populate(sqlResults, i);
			}
			return objArray;
		}

		/// <summary>
		/// CopyFields writes from this object into copy, so later changes to either one do not show
		/// in the other's field values.
		/// </summary>
		public WtLocation Clone()
		{
			WtLocation copy = new WtLocation();
			this.CopyFields(copy);

			return copy;
		}

	}
}
