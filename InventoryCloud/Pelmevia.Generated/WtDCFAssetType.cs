using System; // needed for DateTime type
using Pelmevia.DataAccess.SqlCe;

namespace Pelmevia.Generated
{
    /// <summary>
    /// This class is auto-generated, you should not need to make any changes to it
    /// It contains all the definitions to support interaction with the database.
    /// Inherit from this class to add any application-specific code
    /// </summary>
    public class WtDCFAssetType : WtTableObject
    {
        /// <summary>
        /// Table name shared by the constructor and by any directly executed SQL. Changing it
        /// changes every query built from this class.
        /// </summary>
        public const string dbTableName = "DCF_asset_types";	// for reference by directly executed SQL
        // constants for each database field name, for reference elsewhere in the code
        // such as when directly executing SQL
        public const string cnDCFId = "DCF_id";	
        public const string cnAssetTypeId = "asset_type_id";	


        /// <summary>
        /// The only columns are the two ids, so each row pairs a DCF_id with an asset_type_id. No
        /// separate id column is declared here, unlike trans.
        /// </summary>
        public WtDCFAssetType()
        {
            SetTableName(dbTableName);
            SetIdentity(false);
            AddField(cnDCFId, 1, false);
            AddField(cnAssetTypeId, 1, false);
        }

        #region Getters and Setters

        // Get or Set Property values directly
		
		public int DCFId 
		{
			get { return GetFieldValueAsInt(cnDCFId); }
			set { SetFieldValue(cnDCFId, value); }
		}
		
		
		public int AssetTypeId 
		{
			get { return GetFieldValueAsInt(cnAssetTypeId); }
			set { SetFieldValue(cnAssetTypeId, value); }
		}
        #endregion


        #region Search Array and PopulateObject operations

        // Search for array of matching objects
        public WtDCFAssetType[] RetrieveArray()
        {
            return PopulateArray(WtDbConnectionMgr.ExecuteSql(base.GetRetrieveSql()));
        }

        // Populate a single object from a result set
        public static WtDCFAssetType PopulateObject(WtSqlResults sqlResults, int nRow)
        {
            WtDCFAssetType toReturn = new WtDCFAssetType();
            toReturn.Populate(sqlResults, nRow);
            return toReturn;
        }

        // Populate an array of objects from a single result set
        public static WtDCFAssetType[] PopulateArray(WtSqlResults sqlResults)
        {
            // The array is sized from RowCount, so an empty result gives a zero-length array,
            // never null.
            WtDCFAssetType[] toReturn = new WtDCFAssetType[sqlResults.RowCount];
            for (int r = 0; r < sqlResults.RowCount; r++)
            {
                toReturn[r] = new WtDCFAssetType();
                toReturn[r].Populate(sqlResults, r);
            }
            return toReturn;
        }
        
        #endregion

        #region Object Clone

        public WtDCFAssetType Clone()
        {
            // The copy is built through the constructor, so it has the same table name and field
            // list before CopyFields fills in the values.
            WtDCFAssetType copy = new WtDCFAssetType();
            base.CopyFields(copy);
            return copy;
        }

        #endregion

    }
}
