/*
 * Maps rows of the DCF_pick_list_value table to objects. The constructor registers the table name
 * and four columns with the WtTableObject base, and the typed properties read and write those
 * columns by their string names. The static helpers turn WtSqlResults rows into filled objects.
 * RetrieveArray chains these steps: it gets retrieve SQL from the base, runs it through
 * WtDbConnectionMgr and hands the results to PopulateArray.
 */
namespace Pelmevia.Generated
{
    using Pelmevia.DataAccess.SqlCe;

    public class WtDCFPickListValue : Pelmevia.DataAccess.SqlCe.WtTableObject
    {
        /// <summary>
        /// These constants repeat the literals used in the constructor and properties, so renaming
        /// a column means editing both, or lookups by constant and by literal will disagree.
        /// </summary>
        public const string dbTableName = "DCF_pick_list_value";
        public const string cnDCFplvId = "DCFplv_id";
        public const string cnDCFId = "DCF_id";
        public const string cnDCFplvValue = "DCF_plv_value";
        public const string cnDCFplvDisplayOrder = "DCFplv_display_order";
        public WtDCFPickListValue()
        {
            this.SetTableName("DCF_pick_list_value");
            this.SetIdentity(false);
            this.AddField("DCFplv_id", 1, false);
            this.AddField("DCF_id", 1, false);
            this.AddField("DCF_plv_value", 0, false);
            this.AddField("DCFplv_display_order", 1, false);
        }
        public int DCFplvId
        {
            get
            {
                return this.GetFieldValueAsInt("DCFplv_id");
            }
            set
            {
                this.SetFieldValue("DCFplv_id", value);
            }
        }
        public int DCFId
        {
            get
            {
                return this.GetFieldValueAsInt("DCF_id");
            }
            set
            {
                this.SetFieldValue("DCF_id", value);
            }
        }
        public string DCFplvValue
        {
            get
            {
                return this.GetFieldValueAsString("DCF_plv_value");
            }
            set
            {
                this.SetFieldValue("DCF_plv_value", value);
            }
        }
        public int DCFplvDisplayOrder
        {
            get
            {
                return this.GetFieldValueAsInt("DCFplv_display_order");
            }
            set
            {
                this.SetFieldValue("DCFplv_display_order", value);
            }
        }
        /// <summary>
        /// Each returned element is a new instance filled from one result row, while this object
        /// only supplies the SQL.
        /// </summary>
        public WtDCFPickListValue[] RetrieveArray()
        {
            return WtDCFPickListValue.PopulateArray(Pelmevia.DataAccess.SqlCe.WtDbConnectionMgr.ExecuteSql(this.GetRetrieveSql()));
        }
        public static WtDCFPickListValue PopulateObject(Pelmevia.DataAccess.SqlCe.WtSqlResults sqlResults, int nRow)
        {
            WtDCFPickListValue table = new WtDCFPickListValue();
            table.Populate(sqlResults, nRow);
            return table;
        }
        public static WtDCFPickListValue[] PopulateArray(Pelmevia.DataAccess.SqlCe.WtSqlResults sqlResults)
        {
            // The array is sized from RowCount first, so zero rows gives an empty array rather
            // than null, and row i always lands at index i.
            WtDCFPickListValue[] tableArray = new WtDCFPickListValue[sqlResults.RowCount];
            for (int i = 0; (i < sqlResults.RowCount); i++)
            {
                tableArray[i] = new WtDCFPickListValue();
                tableArray[i].Populate(sqlResults, i);
            }
            return tableArray;
        }
        public WtDCFPickListValue Clone()
        {
            // The copy is built through the normal constructor, so it has the same table name and
            // field list before CopyFields fills it from this instance.
            WtDCFPickListValue newTable = new WtDCFPickListValue();
            this.CopyFields(newTable);
            return newTable;
        }
    }
}
