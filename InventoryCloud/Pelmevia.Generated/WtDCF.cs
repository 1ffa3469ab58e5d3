/*
 * Wraps one row of the DCF table as a field set kept by the WtTableObject base class. The
 * constructor registers the table name and each column, and the typed properties read and write
 * those fields through the same column-name constants. RetrieveArray runs the base class's
 * retrieve SQL through WtDbConnectionMgr and turns every result row into its own WtDCF. Clone
 * copies the current field values into a new instance.
 */
using Pelmevia.DataAccess.SqlCe;

namespace Pelmevia.Generated
{
    public class WtDCF : WtTableObject
    {
        #region Table Public Constant

        /// <summary>
        /// The constructor passes the table name to SetTableName. Each cn constant is used twice:
        /// to register its field and as the key every property getter and setter uses, so renaming
        /// a constant changes both at once.
        /// </summary>
        public const string dbTableName = "DCF";

        public const string cnDCFId = "DCF_id";
        public const string cnFormId = "form_id";
        public const string cnDCFTypeId = "DCF_type_id";
        public const string cnDCFLabel = "DCF_label";
        public const string cnDCFDataType = "DCF_data_type";
        public const string cnDCFRequired = "DCF_required";
        public const string cnDCFVisible = "DCF_visible";
        public const string cnDCFDecimalPlace = "DCF_decimal_place";
        public const string cnDCFFirstAsDefault = "DCF_first_as_default";
        public const string cnDCFAllowOtherValue = "DCF_allow_other_value";

        #endregion

        #region Constructor

        public WtDCF()
        {
            base.SetTableName(dbTableName);
            // Registers the table without an identity column. DCF_id is added below like any other
            // field, and its value comes through the DCFId property.
            base.SetIdentity(false);

            // Add Field and Key
            base.AddField(cnDCFId, DbIntType, false);
            base.AddField(cnFormId, DbIntType, false);
            base.AddField(cnDCFTypeId, DbIntType, false);
            base.AddField(cnDCFLabel, DbStringType, false);
            base.AddField(cnDCFDataType, DbIntType, false);
            base.AddField(cnDCFRequired, DbStringType, false);
            base.AddField(cnDCFVisible, DbStringType, false);
            base.AddField(cnDCFDecimalPlace, DbIntType, false);
            base.AddField(cnDCFFirstAsDefault, DbStringType, false);
            base.AddField(cnDCFAllowOtherValue, DbStringType, false);
        }

        #endregion

        #region Table Public Property

        /// <summary>
        /// Each property stores nothing itself. It forwards to the base field set under its column
        /// constant, so a value set here is the one that Populate overwrites and CopyFields copies.
        /// </summary>
        public int DCFId
        {
            get { return base.GetFieldValueAsInt(cnDCFId); }
            set { base.SetFieldValue(cnDCFId, value); }
        }

        public int FormId
        {
            get { return base.GetFieldValueAsInt(cnFormId); }
            set { base.SetFieldValue(cnFormId, value); }
        }

        public int DCFTypeId
        {
            get { return base.GetFieldValueAsInt(cnDCFTypeId); }
            set { base.SetFieldValue(cnDCFTypeId, value); }
        }

        public string DCFLabel
        {
            get { return base.GetFieldValueAsString(cnDCFLabel); }
            set { base.SetFieldValue(cnDCFLabel, value); }
        }

        public int DCFDataType
        {
            get { return base.GetFieldValueAsInt(cnDCFDataType); }
            set { base.SetFieldValue(cnDCFDataType, value); }
        }

        public string DCFRequired
        {
            get { return base.GetFieldValueAsString(cnDCFRequired); }
            set { base.SetFieldValue(cnDCFRequired, value); }
        }

        public string DCFVisible
        {
            get { return base.GetFieldValueAsString(cnDCFVisible); }
            set { base.SetFieldValue(cnDCFVisible, value); }
        }

        public int DCFDecimalPlace
        {
            get { return base.GetFieldValueAsInt(cnDCFDecimalPlace); }
            set { base.SetFieldValue(cnDCFDecimalPlace, value); }
        }

        public string DCFFirstAsDefault
        {
            get { return base.GetFieldValueAsString(cnDCFFirstAsDefault); }
            set { base.SetFieldValue(cnDCFFirstAsDefault, value); }
        }

        public string DCFAllowOtherValue
        {
            get { return base.GetFieldValueAsString(cnDCFAllowOtherValue); }
            set { base.SetFieldValue(cnDCFAllowOtherValue, value); }
        }

        #endregion

        #region Object Public Function

        /// <summary>
        /// GetRetrieveSql comes from the base class and reflects this instance's current state.
        /// When the query returns no rows, PopulateArray returns a zero-length array rather than
        /// null.
        /// </summary>
        public WtDCF[] RetrieveArray()
        {
            return PopulateArray(WtDbConnectionMgr.ExecuteSql(GetRetrieveSql()));
        }

        /// <summary>
        /// Builds a fresh instance from row nRow and leaves the instance it is called through
        /// untouched.
        /// </summary>
        public static WtDCF PopulateObject(WtSqlResults sqlResults, int nRow)
        {
            WtDCF poTable = new WtDCF();
            poTable.Populate(sqlResults, nRow);
            return poTable;
        }

        public static WtDCF[] PopulateArray(WtSqlResults sqlResults)
        {
            // The array is sized to RowCount, and each slot gets a new WtDCF, so no two elements
            // are the same object.
            WtDCF[] aoTables = new WtDCF[sqlResults.RowCount];
            for (int iIndex = 0; iIndex < sqlResults.RowCount; iIndex++)
            {
                aoTables[iIndex] = new WtDCF();
                aoTables[iIndex].Populate(sqlResults, iIndex);
            }
            return aoTables;
        }

        /// <summary>
        /// CopyFields is called on this instance and writes its field values into poItem.
        /// </summary>
        public WtDCF Clone()
        {
            WtDCF poItem = new WtDCF();
            CopyFields(poItem);
            return poItem;
        }

        #endregion
    }
}
