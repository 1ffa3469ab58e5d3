/*
 * Reads unit-of-measure rows and their conversions from the shared local connection
 * WtPpcUtility.cn and flattens them into UomModel objects. GetUomUp and GetUomDown both join the
 * uom table to itself through uom_conversion, but they follow the link in opposite directions. Up
 * returns the stored conversion factor, while Down returns its reciprocal and skips units that
 * have no conversion. GetUom reads a single unit without any conversion data. UomExists looks up a
 * WtUom by name first, then by abbreviation.
 */
using System;
using System.Collections.Generic;
using Pelmevia.Mobile.PPC.Utility;
using Pelmevia.DataAccess.SqlCe;
using System.Data.SqlServerCe;
using Pelmevia.Generated;

namespace Pelmevia.Mobile.PPC.Inventory.Rules
{
    public class WtUomRules
    {
        /// <summary>
        /// The two table aliases tell apart the two copies of uom in the self-join. The
        /// associated_* names are column aliases, so the associated unit's uom_id, uom_name,
        /// uom_abbreviation and uom_discrete do not collide with the base unit's columns when
        /// results are read by name.
        /// </summary>
        private static string baseUomTableName = "base_uom";
        private static string associatedUomTableName = "associated_uom";
        private static string associatedUomId = "associated_id";
        private static string associatedUomName = "associated_name";
        private static string associatedUomAbbreviation = "associated_abbreviation";
        private static string associatedUomDiscrete = "associated_discrete";

        public static List<UomModel> GetUomUp(int baseUom)
        {
            List<UomModel> poUomModel = new List<UomModel>();
            WtSqlSelect poSelect = new WtSqlSelect();
            poSelect.AddSelectColumn(baseUomTableName + ".uom_id");
            poSelect.AddSelectColumn(baseUomTableName + ".uom_name");
            poSelect.AddSelectColumn(baseUomTableName + ".uom_abbreviation");
            poSelect.AddSelectColumn(baseUomTableName + ".uom_discrete");
            poSelect.AddSelectColumn("uom_conversion.uom_conversion_factor");
            poSelect.AddSelectColumn(associatedUomTableName + ".uom_id AS " + associatedUomId);
            poSelect.AddSelectColumn(associatedUomTableName + ".uom_name AS " + associatedUomName);
            poSelect.AddSelectColumn(associatedUomTableName + ".uom_abbreviation AS " + associatedUomAbbreviation);
            poSelect.AddSelectColumn(associatedUomTableName + ".uom_discrete AS " + associatedUomDiscrete);
            // These are LEFT OUTER JOINs, so a base unit with no conversion still yields one row,
            // with empty conversion and associated columns. The base unit matches related_uom_id,
            // and the associated unit is the conversion's uom_id.
            poSelect.AddFromTable("uom base_uom " +
             " LEFT OUTER JOIN uom_conversion ON " +
             " base_uom.uom_id = uom_conversion.related_uom_id " +
             " LEFT OUTER JOIN uom associated_uom " +
             " ON uom_conversion.uom_id = associated_uom.uom_id");
            // Only the requested unit's rows are kept. An unknown id produces zero rows and,
            // below, an empty list.
            poSelect.AddWhereCriteria(baseUomTableName + ".uom_id", "=", baseUom);
            WtSqlResults poUomResults = poSelect.ExecuteSql(WtPpcUtility.cn, null);
            // With no rows the method returns the empty list created at the start, never null.
            if (poUomResults.RowCount > 0)
            {
                for (int liCount = 0; liCount < poUomResults.RowCount; liCount++)
                {
                    UomModel poUom = new UomModel();
                    poUom.UomId = poUomResults.GetValueAsInt("uom_id", liCount);
                    poUom.UomName = poUomResults.GetValueAsString("uom_name", liCount);
                    poUom.UomAbbreviation = poUomResults.GetValueAsString("uom_abbreviation", liCount);
                    poUom.Discrete = poUomResults.GetValueAsBool("uom_discrete", liCount);
                    // The factor is read exactly as stored in uom_conversion, with no inversion in
                    // this direction.
                    poUom.UomConversion = poUomResults.GetValueAsDecimal("uom_conversion_factor", liCount);
                    poUom.AssociatedId = poUomResults.GetValueAsInt(associatedUomId, liCount);
                    poUom.AssociatedName = poUomResults.GetValueAsString(associatedUomName, liCount);
                    poUom.AssociatedAbbreviation = poUomResults.GetValueAsString(associatedUomAbbreviation, liCount);
                    poUom.AssociatedDiscrete = poUomResults.GetValueAsBool(associatedUomDiscrete, liCount);
                    poUomModel.Add(poUom);
                }
            }

            return poUomModel;
        }

        public static List<UomModel> GetUomDown(int baseUom)
        {
            List<UomModel> poUomModel = new List<UomModel>();
            WtSqlSelect poSelect = new WtSqlSelect();
            poSelect.AddSelectColumn(baseUomTableName + ".uom_id");
            poSelect.AddSelectColumn(baseUomTableName + ".uom_name");
            poSelect.AddSelectColumn(baseUomTableName + ".uom_abbreviation");
            poSelect.AddSelectColumn(baseUomTableName + ".uom_discrete");
            // The factor is inverted in the query. For example, a conversion row storing 12 comes
            // back as 1 / 12, about 0.0833, so this value is on the opposite side of the
            // relationship from the one GetUomUp reports.
            poSelect.AddSelectColumn("( 1 / uom_conversion.uom_conversion_factor ) AS uom_conversion_factor");
            poSelect.AddSelectColumn(associatedUomTableName + ".uom_id AS " + associatedUomId);
            poSelect.AddSelectColumn(associatedUomTableName + ".uom_name AS " + associatedUomName);
            poSelect.AddSelectColumn(associatedUomTableName + ".uom_abbreviation AS " + associatedUomAbbreviation);
            poSelect.AddSelectColumn(associatedUomTableName + ".uom_discrete AS " + associatedUomDiscrete);
            // These joins are written as a FROM list plus column-to-column where conditions, which
            // makes them inner joins. A base unit with no uom_conversion row therefore returns no
            // rows here, unlike GetUomUp.
            poSelect.AddFromTable("uom", baseUomTableName);
            poSelect.AddFromTable("uom_conversion");
            // This is the mirror of GetUomUp: the base unit matches the conversion's uom_id, and
            // the associated unit matches related_uom_id.
            poSelect.AddWhereCriteria(baseUomTableName + ".uom_id", "=", "uom_conversion.uom_id", false);
            poSelect.AddFromTable("uom", associatedUomTableName);
            poSelect.AddWhereCriteria("uom_conversion.related_uom_id", "=", associatedUomTableName + ".uom_id", false);
            poSelect.AddWhereCriteria(baseUomTableName + ".uom_id", "=", baseUom);
            WtSqlResults poUomResults = poSelect.ExecuteSql(WtPpcUtility.cn, null);
            if (poUomResults.RowCount > 0)
            {
                for (int liCount = 0; liCount < poUomResults.RowCount; liCount++)
                {
                    UomModel poUom = new UomModel();
                    poUom.UomId = poUomResults.GetValueAsInt("uom_id", liCount);
                    poUom.UomName = poUomResults.GetValueAsString("uom_name", liCount);
                    poUom.UomAbbreviation = poUomResults.GetValueAsString("uom_abbreviation", liCount);
                    poUom.Discrete = poUomResults.GetValueAsBool("uom_discrete", liCount);
                    poUom.UomConversion = poUomResults.GetValueAsDecimal("uom_conversion_factor", liCount);
                    poUom.AssociatedId = poUomResults.GetValueAsInt(associatedUomId, liCount);
                    poUom.AssociatedName = poUomResults.GetValueAsString(associatedUomName, liCount);
                    poUom.AssociatedAbbreviation = poUomResults.GetValueAsString(associatedUomAbbreviation, liCount);
                    poUom.AssociatedDiscrete = poUomResults.GetValueAsBool(associatedUomDiscrete, liCount);
                    poUomModel.Add(poUom);
                }
            }

            return poUomModel;
        }

        /// <summary>
        /// This returns null unless exactly one uom row matches. The result carries only id, name,
        /// abbreviation and discrete, leaving UomConversion and the associated fields at their
        /// defaults.
        /// </summary>
        public static UomModel GetUom(int uomId)
        {
            WtSqlSelect poSelect = new WtSqlSelect();
            poSelect.AddSelectColumn("uom.uom_id");
            poSelect.AddSelectColumn("uom.uom_name");
            poSelect.AddSelectColumn("uom.uom_abbreviation");
            poSelect.AddSelectColumn("uom.uom_discrete");
            poSelect.AddFromTable("uom");
            poSelect.AddWhereCriteria("uom.uom_id", "=", uomId);
            WtSqlResults poUomResults = poSelect.ExecuteSql(WtPpcUtility.cn, null);
            // Both zero rows and more than one row fall through to the null return.
            if (poUomResults.RowCount == 1)
            {
                UomModel poUom = new UomModel();
                poUom.UomId = poUomResults.GetValueAsInt("uom_id", 0);
                poUom.UomName = poUomResults.GetValueAsString("uom_name", 0);
                poUom.UomAbbreviation = poUomResults.GetValueAsString("uom_abbreviation", 0);
                poUom.Discrete = poUomResults.GetValueAsBool("uom_discrete", 0);
                return poUom;
            }

            return null;
        }

        /// <summary>
        /// The same string is tried as a uom_name and then as a uom_abbreviation. The first
        /// Retrieve that succeeds returns its populated WtUom. If neither matches, or if either
        /// lookup throws, the method returns null, so a caller receives null in both cases.
        /// </summary>
        public static WtUom UomExists(string uomName)
        {
            try
            {
                WtUom poUom = new WtUom();
                // Replacing the key set makes Retrieve look the row up by uom_name instead of the
                // object's default key.
                poUom.ClearKeys();
                poUom.AddKeyField("uom_name");
                poUom.UomName = uomName;
                if (poUom.Retrieve(WtPpcUtility.cn, null))
                {
                    return poUom;
                }
                else
                {
                    // A new WtUom is used so the name key and the value from the first attempt do
                    // not carry into the abbreviation lookup.
                    poUom = new WtUom();
                    poUom.ClearKeys();
                    poUom.AddKeyField("uom_abbreviation");
                    poUom.UomAbbreviation = uomName;
                    if (poUom.Retrieve(WtPpcUtility.cn, null))
                        return poUom;
                }
            }
            catch (Exception)
            { }
            return null;
        }

    }

    /// <summary>
    /// This is a plain data holder. The conversion and associated-unit properties are filled only
    /// by GetUomUp and GetUomDown, while GetUom sets just the first four values it reads.
    /// </summary>
    public class UomModel
    {
        public int UomId { get; set; }
        public string UomName { get; set; }
        public string UomAbbreviation { get; set; }
        /// <summary>
        /// GetUomUp stores the raw factor here, while GetUomDown stores its reciprocal.
        /// </summary>
        public decimal UomConversion { get; set; }
        public bool Discrete { get; set; }
        public int AssociatedId { get; set; }
        public string AssociatedName { get; set; }
        public string AssociatedAbbreviation { get; set; }
        public bool AssociatedDiscrete { get; set; }
    }
}
