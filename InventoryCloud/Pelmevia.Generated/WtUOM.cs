/*
 * Maps one row of the uom table to an object whose properties read and write named field values
 * held by the WtTableObject base, in the same pattern as the other generated table classes. The
 * constructor registers the table name and each column with its database type. Static
 * PopulateObject and PopulateArray turn query results into instances, and Clone copies field
 * values into a new one. Three public fields sit beside the registered columns and carry
 * per-object values.
 */
using System;
using System.Data.SqlServerCe;
using Pelmevia.DataAccess.SqlCe;

namespace Pelmevia.Generated
{
    public class WtUom : WtTableObject
    {
        public const string dbTableName = "uom";
        public const string cnUomId = "uom_id";
        public const string cnUomName = "uom_name";
        public const string cnUomAbbreviation = "uom_abbreviation";
        public const string cnUomDiscrete = "uom_discrete";
        public const string cnUomTypeId = "uom_type_id";
        /// <summary>
        /// QtyEaches, Price and OrderLineId are plain fields that are not registered through
        /// AddField, so they have no column constant and live only on this object.
        /// </summary>
        public decimal QtyEaches;
        public decimal Price;
        public int OrderLineId;

         public WtUom()
        {
            SetTableName(dbTableName);
            SetIdentity(false);
            AddField(cnUomId, DbIntType, false);
            AddField(cnUomName, DbStringType, false);
            AddField(cnUomAbbreviation, DbStringType, false);
            // uom_discrete is the only column registered as DbBoolType, and UomDiscrete reads it
            // back through GetFieldValueAsBool.
            AddField(cnUomDiscrete, DbBoolType, false);
            AddField(cnUomTypeId, DbIntType, false);
        }

        #region "Prop Get Set"

        public int UomId
        {
            get { return GetFieldValueAsInt(cnUomId); }
            set { SetFieldValue(cnUomId, value); }
        }

        public string UomName
        {
            get { return GetFieldValueAsString(cnUomName); }
            set { SetFieldValue(cnUomName, value); }
        }

        public string UomAbbreviation
        {
            get { return GetFieldValueAsString(cnUomAbbreviation); }
            set { SetFieldValue(cnUomAbbreviation, value); }
        }

        public bool UomDiscrete
        {
            get { return GetFieldValueAsBool(cnUomDiscrete); }
            set { SetFieldValue(cnUomDiscrete, value); }
        }

        public int UomTypeId
        {
            get { return GetFieldValueAsInt(cnUomTypeId); }
            set { SetFieldValue(cnUomTypeId, value); }
        }

        #endregion

        #region "Utility Functions"

        public WtUom [] RetrieveArray()
        {
            return PopulateArray(WtDbConnectionMgr.ExecuteSql(GetRetrieveSql()));
        }

        public static WtUom PopulateObject(WtSqlResults sqlResults, int nRow)
        {
            WtUom obj = new WtUom();
            obj.Populate(sqlResults, nRow);
            return obj;
        }

        public static WtUom[] PopulateArray(WtSqlResults sqlResults)
        {
            WtUom[] objs = new WtUom[sqlResults.RowCount];
            for (int i = 0; i < sqlResults.RowCount; i++)
            {
                // Each row gets a fresh WtUom, so Populate fills a field set that starts from the
                // constructor's registrations.
                objs[i] = new WtUom();
                objs[i].Populate(sqlResults, i);
            }
            return objs;
        }

        public WtUom Clone()
        {
            WtUom newObj = new WtUom();
            CopyFields(newObj);
            return newObj;
        }
        #endregion "Functions"
    }
}
