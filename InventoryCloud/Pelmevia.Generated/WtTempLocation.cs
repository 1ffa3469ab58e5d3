/*
 * Binds rows of temp_location to a WtTableObject with three columns: location code, site id and
 * new record indicator. Each column is exposed as a property that goes through the base class's
 * field store by its column-name constant.
 */
using System;
using Pelmevia.DataAccess.SqlCe;

namespace Pelmevia.Generated
{
	public class WtTempLocation: WtTableObject
	{
		public const string dbTableName = "temp_location";
		public const string cnLocationCode = "location_code";
		public const string cnSiteId = "site_id";
		public const string cnNewRecordInd = "new_record_ind";

		public WtTempLocation()
		{
			SetTableName(dbTableName);
			SetIdentity(false);
			AddField(cnLocationCode, DbStringType, false);
			AddField(cnSiteId, DbIntType, false);
			// NewRecordInd is registered as a string column, so its property passes text, not a
			// bool.
			AddField(cnNewRecordInd, DbStringType, false);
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

		public String NewRecordInd
		{
			set
			{
				SetFieldValue(cnNewRecordInd, value);
			}
			get
			{
				return GetFieldValueAsString(cnNewRecordInd);
			}
		}
	}
}
