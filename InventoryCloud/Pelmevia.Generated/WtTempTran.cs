/*
 * Maps one row of the temp_trans table onto a typed object whose properties read and write named
 * column values held by the WtTableObject base. The constructor names the table and registers
 * every column with its database type. Each property then gets and sets its value by the same
 * column-name constant. RetrieveArray runs the base class's retrieve SQL through
 * WtDbConnectionMgr, and the static helpers build one new object per result row. Clone copies the
 * field values into a fresh instance.
 */
namespace Pelmevia.Generated
{
    using System;
    using Pelmevia.DataAccess.SqlCe;

    /// <summary>
    /// A row object for the temp_trans table; the public column-name constants let other code build
    /// queries against the same names that the properties use.
    /// </summary>
    public class WtTempTran : WtTableObject
    {
        // Fields
        public const string dbTableName = "temp_trans";
        /// <summary>
        /// Each column constant is used twice, once to register the field in the constructor and
        /// once as the lookup key in its property, so renaming a column means changing only this
        /// string.
        /// </summary>
        public const string cnId                  = "id";
        public const string cnUserId          = "user_id";
        public const string cnItemNumber      = "item_number";
        public const string cnLocationId      = "location_id";
        public const string cnContainerTrackbyId  = "container_trackby_id";
        public const string cnTransDate       = "trans_date";
        public const string cnTransType         ="trans_type";

        /// <summary>
        /// The property for this column is called Quantity, but the stored column name is
        /// trans_qty.
        /// </summary>
        public const string cnQuantity         = "trans_qty";
        public const string cnTransCost         = "trans_cost";

        public const string cnCustomerId        = "customer_id";
        public const string cnSupplierId    = "supplier_id";
        public const string cnTrackbyId        = "trackby_id";
        public const string cnOtherLocationId   = "other_location_id";
        public const string cnOtherContainerId    = "other_container_id";
        public const string cnReasonId      = "reason_id";
        public const string cnCalcMethod      = "calc_method";
        public const string cnRequestNumber    = "request_number";
        public const string cnOrderId        = "order_id";
        public const string cnSignatureId = "signature_id";
        public const string cnDueDate     = "due_date";
        public const string cnOtherId        = "other_id";

        // Constructor
        public WtTempTran()
        {
            // Set up the table
            SetTableName(dbTableName);
            // Identity is switched off for this table, and id is registered below like any other
            // int column.
            SetIdentity(false);

            // Set up fields
            AddField(cnId, DbIntType, false);
            AddField(cnUserId, DbStringType, false);
            AddField(cnItemNumber, DbStringType, false);
            AddField(cnLocationId, DbIntType, false);
            AddField(cnContainerTrackbyId, DbIntType, false);
            AddField(cnTransDate, DbDateType, false);
            AddField(cnTransType, DbIntType, false);

            AddField(cnQuantity, DbDecimalType, false);
            AddField(cnTransCost, DbDecimalType, false);

            AddField(cnCustomerId, DbIntType, false);
            AddField(cnSupplierId, DbIntType, false);
            AddField(cnTrackbyId, DbIntType, false);
            AddField(cnOtherLocationId, DbIntType, false);
            AddField(cnOtherContainerId, DbIntType, false);
            AddField(cnReasonId, DbIntType, false);
            AddField(cnCalcMethod, DbIntType, false);
            AddField(cnRequestNumber, DbStringType, false);
            AddField(cnOrderId, DbIntType, false);
            AddField(cnSignatureId, DbIntType, false);
            // due_date is registered as a date column like trans_date, but its property reads it
            // through the nullable getter.
            AddField(cnDueDate, DbDateType, false);
            AddField(cnOtherId, DbIntType, false);
        }

        // Public properties
        public int Id
        {
            get
            {
                // Reads the id column as an int through the base class; the setter stores the
                // value under the same column name.
                return GetFieldValueAsInt(cnId);
            }
            set
            {
                SetFieldValue(cnId, value);
            }
        }
        public string UserId
        {
            get
            {
                // UserId is held as a string column, unlike the other ids in this table, which are
                // ints.
                return GetFieldValueAsString(cnUserId);
            }
            set
            {
                SetFieldValue(cnUserId, value);
            }
        }
        public string ItemNumber
        {
            get
            {
                return GetFieldValueAsString(cnItemNumber);
            }
            set
            {
                SetFieldValue(cnItemNumber, value);
            }
        }
        public int LocationId
        {
            get
            {
                return GetFieldValueAsInt(cnLocationId);
            }
            set
            {
                SetFieldValue(cnLocationId, value);
            }
        }
        public int ContainerTrackbyId
        {
            get
            {
                return GetFieldValueAsInt(cnContainerTrackbyId);
            }
            set
            {
                SetFieldValue(cnContainerTrackbyId, value);
            }
        }
        /// <summary>
        /// The properties are declared in a different order from the constructor's registrations;
        /// this has no effect because every value is found by its column name.
        /// </summary>
        public int OrderId
        {
            get
            {
                return GetFieldValueAsInt(cnOrderId);
            }
            set
            {
                SetFieldValue(cnOrderId, value);
            }
        }
        public DateTime TransDate
        {
            get
            {
                // TransDate uses the non-nullable getter, so it always returns a DateTime, while
                // DueDate below can return null.
                return GetFieldValueAsDateTime(cnTransDate);
            }
            set
            {
                SetFieldValue(cnTransDate, value);
            }
        }
        public int TransType
        {
            get
            {
                return GetFieldValueAsInt(cnTransType);
            }
            set
            {
                SetFieldValue(cnTransType, value);
            }
        }
        public decimal Quantity
        {
            get
            {
                // Quantity and TransCost both go through the decimal getter, matching their
                // DbDecimalType registration.
                return GetFieldValueAsDecimal(cnQuantity);
            }
            set
            {
                SetFieldValue(cnQuantity, value);
            }
        }
        public decimal TransCost
        {
            get
            {
                return GetFieldValueAsDecimal(cnTransCost);
            }
            set
            {
                SetFieldValue(cnTransCost, value);
            }
        }
        public int CustomerId
        {
            get
            {
                return GetFieldValueAsInt(cnCustomerId);
            }
            set
            {
                SetFieldValue(cnCustomerId, value);
            }
        }
        public int SupplierId
        {
            get
            {
                return GetFieldValueAsInt(cnSupplierId);
            }
            set
            {
                SetFieldValue(cnSupplierId, value);
            }
        }
        public int TrackbyId
        {
            get
            {
                return GetFieldValueAsInt(cnTrackbyId);
            }
            set
            {
                SetFieldValue(cnTrackbyId, value);
            }
        }
        public int OtherLocationId
        {
            get
            {
                return GetFieldValueAsInt(cnOtherLocationId);
            }
            set
            {
                SetFieldValue(cnOtherLocationId, value);
            }
        }
        public int OtherContainerId
        {
            get
            {
                return GetFieldValueAsInt(cnOtherContainerId);
            }
            set
            {
                SetFieldValue(cnOtherContainerId, value);
            }
        }
        public int ReasonId
        {
            get
            {
                return GetFieldValueAsInt(cnReasonId);
            }
            set
            {
                SetFieldValue(cnReasonId, value);
            }
        }
        public int CalcMethod
        {
            get
            {
                return GetFieldValueAsInt(cnCalcMethod);
            }
            set
            {
                SetFieldValue(cnCalcMethod, value);
            }
        }
        public string RequestNumber
        {
            get
            {
                return GetFieldValueAsString(cnRequestNumber);
            }
            set
            {
                SetFieldValue(cnRequestNumber, value);
            }
        }
        public int OtherId
        {
            get
            {
                return GetFieldValueAsInt(cnOtherId);
            }
            set
            {
                SetFieldValue(cnOtherId, value);
            }
        }
        public int SignatureId
        {
            get
            {
                return GetFieldValueAsInt(cnSignatureId);
            }
            set
            {
                SetFieldValue(cnSignatureId, value);
            }
        }
        public DateTime? DueDate
        {
            get
            {
                // The only nullable property here, so callers must handle a missing due date.
                return GetFieldValueAsNullableDateTime(cnDueDate);
            }
            set
            {
                SetFieldValue(cnDueDate, value);
            }
        }

        // Public methods
        public WtTempTran[] RetrieveArray()
        {
            // The SQL comes from the inherited GetRetrieveSql and runs through the shared
            // connection manager; the rows are then turned into objects by PopulateArray.
            WtSqlResults sqlResults = WtDbConnectionMgr.ExecuteSql(GetRetrieveSql());
            return (PopulateArray(sqlResults));
        }

        // Static methods
        public static WtTempTran PopulateObject(WtSqlResults sqlResults, int nRow)
        {
            // Builds a single object from the given row index of an existing result set, without
            // running any query.
            WtTempTran tranObject = new WtTempTran();
            tranObject.Populate(sqlResults, nRow);
            return (tranObject);
        }
        public static WtTempTran[] PopulateArray(WtSqlResults sqlResults)
        {
            // The array has exactly RowCount slots, and row i fills slot i; an empty result gives
            // an empty array, not null.
            WtTempTran[] tranArray = new WtTempTran[sqlResults.RowCount];
            for (int nIndex = 0; nIndex < sqlResults.RowCount; ++nIndex)
            {
                tranArray[nIndex] = new WtTempTran();
                tranArray[nIndex].Populate(sqlResults, nIndex);
            }
            return (tranArray);
        }
        public WtTempTran Clone()
        {
            // The new object gets its table name and field list from its own constructor, and
            // CopyFields then writes this object's values into it.
            WtTempTran newObj = new WtTempTran();
            CopyFields(newObj);
            return (newObj);
        }
    }
}
