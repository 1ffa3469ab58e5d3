/*
 * Maps rows of the labels table to objects whose column values live in the WtTableObject base
 * rather than in members. The constructor registers the table and its six typed columns, and each
 * property reads or writes one of them through its column-name constant. RetrieveArray runs the
 * base class's retrieve SQL and hands the results to PopulateArray, which builds one populated
 * object per row. The details form looks up a caption by making form_id and field key fields,
 * setting both, and reading Label and Required after a successful Retrieve.
 */
namespace Pelmevia.Generated
{
    using Pelmevia.DataAccess.SqlCe;

    public class WtLabel : WtTableObject
    {
        // Fields
        public const string dbTableName = "labels";
        /// <summary>
        /// The details form passes the literal strings "form_id" and "field" to AddKeyField instead
        /// of these constants, so renaming either column here must be mirrored there.
        /// </summary>
        public const string cnFormId = "form_id";
        public const string cnField = "field";
        public const string cnLabel = "label";
        public const string cnRequired = "required";
        public const string cnVisible = "visible";
        public const string cnFieldLength = "field_length";

        // Constructor
        public WtLabel()
        {
            SetTableName(dbTableName);
            SetIdentity(false);
            // Each AddField pairs a column with a base-class type that matches the getter used
            // below: int for FormId and FieldLength, bool for Required and Visible, string for
            // Field and Label.
            AddField(cnFormId, DbIntType, false);
            AddField(cnField, DbStringType, false);
            AddField(cnLabel, DbStringType, false);
            AddField(cnRequired, DbBoolType, false);
            AddField(cnVisible, DbBoolType, false);
            AddField(cnFieldLength, DbIntType, false);
        }

        public int FormId
        {
            get
            {
                return GetFieldValueAsInt(cnFormId);
            }
            set
            {
                SetFieldValue(cnFormId, value);
            }
        }
        public string Field
        {
            get
            {
                return GetFieldValueAsString(cnField);
            }
            set
            {
                SetFieldValue(cnField, value);
            }
        }
        public string Label
        {
            get
            {
                return GetFieldValueAsString(cnLabel);
            }
            set
            {
                SetFieldValue(cnLabel, value);
            }
        }
        public bool Required
        {
            get
            {
                return GetFieldValueAsBool(cnRequired);
            }
            set
            {
                SetFieldValue(cnRequired, value);
            }
        }
        public bool Visible
        {
            get
            {
                return GetFieldValueAsBool(cnVisible);
            }
            set
            {
                SetFieldValue(cnVisible, value);
            }
        }
        public int FieldLength
        {
            get
            {
                return GetFieldValueAsInt(cnFieldLength);
            }
            set
            {
                SetFieldValue(cnFieldLength, value);
            }
        }

        // Methods
        public WtLabel[] RetrieveArray()
        {
            // This instance only supplies the query; the returned rows become new objects, and
            // this method never populates this one.
            WtSqlResults sqlResults = WtDbConnectionMgr.ExecuteSql(GetRetrieveSql());
            return (PopulateArray(sqlResults));
        }

        // Static methods
        public static WtLabel PopulateObject(WtSqlResults sqlResults, int nRow)
        {
            // Builds the same single-row object as one pass of the PopulateArray loop, for callers
            // that need just one row.
            WtLabel itemMasterObject = new WtLabel();
            itemMasterObject.Populate(sqlResults, nRow);
            return (itemMasterObject);
        }
        public static WtLabel[] PopulateArray(WtSqlResults sqlResults)
        {
            // The array is sized to RowCount, so a query with no rows yields an empty array rather
            // than null.
            WtLabel[] itemMasterArray = new WtLabel[sqlResults.RowCount];
            for (int nIndex = 0; nIndex < sqlResults.RowCount; ++nIndex)
            {
                itemMasterArray[nIndex] = new WtLabel();
                itemMasterArray[nIndex].Populate(sqlResults, nIndex);
            }
            return (itemMasterArray);
        }
        public WtLabel Clone()
        {
            WtLabel newObj = new WtLabel();
            // CopyFields runs on this instance with the new object as its target, so values flow
            // from this object into newObj.
            CopyFields(newObj);
            return (newObj);
        }
    }
}
