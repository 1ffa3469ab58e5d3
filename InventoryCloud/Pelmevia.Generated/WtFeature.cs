using Pelmevia.DataAccess.SqlCe;

namespace Pelmevia.Generated
{
	/// <summary>
	/// Represents the waspdata.dbo.features table
	/// </summary>
	public class WtFeature : WtTableObject
	{
		/// <summary>
		/// The features db table
		/// </summary>
		public const string dbTableName = "features";

		/// <summary>column feature_id</summary>
		public const string cnFeatureId = "feature_id";
		
		/// <summary>
		/// Initialize all of the column members
		/// </summary>
		public WtFeature() : base()
		{
			SetTableName(dbTableName);
			SetIdentity(false);
			AddField(cnFeatureId, DbIntType, false);
		}

		/// <summary>
		/// Gets the feature_id column value
		/// </summary>
		public int FeatureId
		{
			// There is no setter, so callers cannot assign feature_id through this property. The
			// value arrives when the object is populated from query results.
			get { return GetFieldValueAsInt(cnFeatureId); } 
		}

		/// <summary>
		/// Returns an array of WtFeature objects by using the current column values as condition and order by object
		/// </summary>
		public WtFeature[] RetrieveArray()
		{
			// When no rows match, this returns a zero-length array rather than null.
			return PopulateArray(WtDbConnectionMgr.ExecuteSql(GetRetrieveSql()));
		}

		/// <summary>
		/// Returns an WtFeature object populated with the data in one row of a WtSqlResults object
		/// </summary>
		public static WtFeature PopulateObject(WtSqlResults sqlResults, int nRow)
		{
			WtFeature feature = new WtFeature();
			feature.Populate(sqlResults, nRow);
			return feature;
		}

		/// <summary>
		/// Returns an array of WtFeature objects populated with the data in a WtSqlResults object
		/// </summary>
		public static WtFeature[] PopulateArray(WtSqlResults sqlResults)
		{
			WtFeature[] features = new WtFeature[sqlResults.RowCount];
			
			for (int nRow = 0; nRow < sqlResults.RowCount; nRow++)
			{
				features[nRow] = new WtFeature();
				features[nRow].Populate(sqlResults, nRow);
			}

			return features;
		}

		/// <summary>Returns a deep copy of this object</summary>
		public WtFeature Clone()
		{
			WtFeature clonedObject = new WtFeature();
			CopyFields(clonedObject);
			return clonedObject;
		}
	}
}
