/*
 * Handles custom fields (DCFs) for assets. It fetches field definitions for an asset type from the
 * public DCF API and keeps the visible, device-bound ones. It stores their pick-list values in the
 * local pick-list table. It then reads and writes per-asset values in the DCF value table.
 * GetControls calls SavePickList, so the local pick lists are refreshed whenever controls are
 * loaded. Pick-list lookups elsewhere in the class read those cached rows. SaveDCFValue writes
 * inside a transaction that the caller supplies and marks each row with an insert or update sync
 * status. Most methods log exceptions through PelmeviaLogger and return a fallback value instead
 * of rethrowing.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlServerCe;
using System.Linq;
using IO.Swagger.Api;
using IO.Swagger.Model;
using Pelmevia.DataAccess.SqlCe;
using Pelmevia.Generated;
using Pelmevia.Mobile.PPC.Inventory.Forms.AddAsset;
using Pelmevia.Mobile.PPC.Inventory.Rules;
using Pelmevia.Mobile.PPC.Utility;
using Pelmevia.Mobile.Resources;
using Pelmevia.Utility;

namespace Pelmevia.Mobile.PPC.Inventory.Rules
{
    /// <summary>
    /// Instance methods work with one asset type or asset at a time; the static methods query local
    /// tables only.
    /// </summary>
    public class WtDCFRules
    {
        /// <summary>
        /// Returns the custom fields of the given asset type that have FfmSentToDevice and
        /// FfmVisible both set to true, after caching their pick lists.
        /// </summary>
        public List<MetaDataModel> GetControls(int nAssetTypeId)
        {
            PublicDCFApi publicDCFApi = new PublicDCFApi(MobileApi.ApiClient);
            var response = publicDCFApi.PublicDCFGetCustomFieldsForAssetType(nAssetTypeId);
            // A missing response, or one with neither data nor messages, is treated as a retrieval
            // failure.
            if (response == null || (response.Data == null && response.Messages == null))
            {
                throw (new Exception(WtLanguageStrings.MOBILEINVENTORY_PPC_CUSTOM_FIELD_RETRIEVE_ERROR));
            }
            else if (response.Messages != null && response.Messages.Count > 0 && response.Messages[0].HttpStatusCode != 200)
            {
                // Only the first message's status is checked; for example, a first message with
                // 404 throws an ApiException carrying that message text.
                throw (new ApiException(response.Messages[0].Message));
            }
            else if (response != null && response.Data != null && !(response.HasError ?? false))
            {
                // The same visibility filter is applied twice: once for the fields whose pick
                // lists are saved and once for the fields returned, so both sets match.
                SavePickList(response.Data.Where(x => x.FfmSentToDevice != null && (bool)x.FfmSentToDevice && x.FfmVisible != null && (bool)x.FfmVisible).ToList());
                return response.Data.Where(x => x.FfmSentToDevice != null && (bool)x.FfmSentToDevice && x.FfmVisible != null && (bool)x.FfmVisible).ToList();

            }
            // Reached when HasError is true, or when Data is null but the first message reports
            // 200; callers get null rather than an empty list.
            return null;
        }

        /// <summary>
        /// The numeric values are compared with the DCF type id column in AddGlobalField.
        /// </summary>
        enum DCFType
        {
            Global = 1,
            AssetTypeDependent = 2
        }
        /// <summary>
        /// Replaces the cached pick-list rows for each pick-list field in the list; fields of other
        /// data types are passed over.
        /// </summary>
        public void SavePickList(List<MetaDataModel> dcfList)
        {
            try
            {
                foreach (MetaDataModel dcf in dcfList)
                {
                    // FfmDataType is nullable; a null value compares unequal to PickList, so such
                    // a field is skipped.
                    if (dcf.FfmDataType == (int)DataType.PickList && dcf.FfmDataType != null)
                    {
                        // DELETE PICK LIST FOR THE DCF WITH ID IN dcf
                        WtSqlDelete sqlDelete = new WtSqlDelete();
                        sqlDelete.SetTableName(WtDCFPickListValue.dbTableName);
                        // All old rows for this field are deleted before the server's values are
                        // inserted, so values removed on the server disappear locally; a null
                        // DcfId deletes rows with id 0.
                        sqlDelete.AddWhereCriteria(WtDCFPickListValue.cnDCFId, "=", dcf.DcfId ?? 0);
                        sqlDelete.ExecuteSql();

                        // INSERT DATA INTO THE PICK LIST TABLE FROM PICK LIST DATA FROM SERVER
                        foreach (DCFPickListValueModel dcfPickListValue in dcf.DcfPickListValues)
                        {
                            // Each inserted row takes its DCF id from the pick-list value itself,
                            // not from the parent field, and any null numeric id becomes 0.
                            WtSqlInsert sqlInsert = new WtSqlInsert();
                            sqlInsert.SetTableName(WtDCFPickListValue.dbTableName);
                            sqlInsert.AddColumnValue(WtDCFPickListValue.cnDCFId, dcfPickListValue.DCFId ?? 0);
                            sqlInsert.AddColumnValue(WtDCFPickListValue.cnDCFplvDisplayOrder, dcfPickListValue.DCFplvDisplayOrder ?? 0);
                            sqlInsert.AddColumnValue(WtDCFPickListValue.cnDCFplvId, dcfPickListValue.DCFPLVId ?? 0);
                            sqlInsert.AddColumnValue(WtDCFPickListValue.cnDCFplvValue, dcfPickListValue.DCFplvValue);
                            sqlInsert.ExecuteSql();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // The first exception ends the loop; it is logged and not rethrown, so fields
                // after the failing one keep their old pick lists.
                PelmeviaLogger.Log(WtLogLevel.error, ex.ToString());
            }
        }
        /// <summary>
        /// Returns the value with the lowest display order for the field, or an empty string if
        /// there is no row or the query fails.
        /// </summary>
        public string GetDefaultValueForPickList(int DCFId)
        {
            try
            {
                WtSqlSelect sqlSelect = new WtSqlSelect();
                sqlSelect.AddFromTable(WtDCFPickListValue.dbTableName);
                sqlSelect.MaxRows = 1;
                sqlSelect.AddSelectColumn(WtDCFPickListValue.cnDCFplvValue);
                sqlSelect.AddWhereCriteria(WtDCFPickListValue.cnDCFId, "=", DCFId);
                sqlSelect.SetOrderBy(WtDCFPickListValue.cnDCFplvDisplayOrder + " ASC");
                WtSqlResults results = sqlSelect.ExecuteSql();
                if (results != null)
                {
                    if (results.RowCount == 1)
                    {
                        // MaxRows is 1, so this is the first row in ascending display order, and
                        // the single selected column is index 0.
                        return results.GetValueAsString(0, 0);
                    }
                }
            }
            catch (Exception ex)
            {
                PelmeviaLogger.Log(WtLogLevel.error, ex.ToString());
            }
            return "";
        }
        /// <summary>
        /// Returns the stored value of one field for one asset as a string, reading the column that
        /// matches the data type; for example, Number reads the number column.
        /// </summary>
        public string GetSavedValues(int nAssetId, int DCFId, int data_type)
        {
            string retValue = "";
            try
            {
                WtSqlSelect sqlSelect = new WtSqlSelect();
                sqlSelect.AddFromTable(WtDCFValue.dbTableName);
                // Text, PickList and ExtendedText share the text column; any other type code falls
                // through to the date column.
                if (data_type == (int)DataType.Text || data_type == (int)DataType.PickList || data_type == (int)DataType.ExtendedText)
                    sqlSelect.AddSelectColumn(WtDCFValue.cnDCFTextValue);
                else if (data_type == (int)DataType.Number)
                    sqlSelect.AddSelectColumn(WtDCFValue.cnDCFNumberValue);
                else
                    sqlSelect.AddSelectColumn(WtDCFValue.cnDCFDateValue);
                sqlSelect.AddWhereCriteria(WtDCFValue.cnDCFValueAssociationId, "=", nAssetId);
                sqlSelect.AddWhereCriteria(WtDCFValue.cnDCFId, "=", DCFId);
                WtSqlResults results = sqlSelect.ExecuteSql();
                // A value is returned only when exactly one row matches; no row or several rows
                // leave the empty string.
                if (results.RowCount == 1)
                {
                    if (data_type == (int)DataType.Text || data_type == (int)DataType.PickList || data_type == (int)DataType.ExtendedText)
                    {
                        retValue = results.GetValueAsString(WtDCFValue.cnDCFTextValue, 0);
                    }
                    else if (data_type == (int)DataType.Number)
                    {
                        retValue = results.GetValueAsString(WtDCFValue.cnDCFNumberValue, 0);
                    }
                    else
                    {
                        retValue = results.GetValueAsString(WtDCFValue.cnDCFDateValue, 0);
                    }
                }
            }
            catch (Exception ex)
            {
                PelmeviaLogger.Log(WtLogLevel.error, ex.ToString());
                return retValue;
            }
            return retValue;
        }

        /// <summary>
        /// Writes one field value for one asset, updating the existing row or inserting a new one,
        /// all on WtPpcUtility.cn inside the caller's transaction.
        /// </summary>
        public bool SaveDCFValue(int nAssetId, int nDCFId, DataType dataType,
            string sValue, decimal nValue, DateTime dtValue, SqlCeTransaction sqlTrans)
        {
            try
            {
                WtSqlSelect selectValue = new WtSqlSelect();
                selectValue.AddFromTable(WtDCFValue.dbTableName);
                selectValue.AddSelectColumn(WtDCFValue.cnDCFId);
                selectValue.AddSelectColumn(WtDCFValue.cnDCFValueAssociationId);
                selectValue.AddWhereCriteria(WtDCFValue.cnDCFValueAssociationId, "=", nAssetId);
                selectValue.AddWhereCriteria(WtDCFValue.cnDCFId, "=", nDCFId);

                // The lookup runs inside the same transaction so it sees rows the caller has
                // already written but not yet committed.
                WtSqlResults selectValueResult = selectValue.ExecuteSql(WtPpcUtility.cn, sqlTrans);
                // More than one matching row takes neither branch, so nothing is written and the
                // method returns false.
                if (selectValueResult.RowCount == 1)
                {
                    WtSqlUpdate updateValue = new WtSqlUpdate();
                    updateValue.SetTableName(WtDCFValue.dbTableName);
                    if (dataType == DataType.Text || dataType == DataType.PickList || dataType == DataType.ExtendedText)
                        updateValue.AddColumnValue(WtDCFValue.cnDCFTextValue, sValue);
                    else if (dataType == DataType.Number)
                        updateValue.AddColumnValue(WtDCFValue.cnDCFNumberValue, nValue);
                    else if (dataType == DataType.DateTime)
                    {
                        // DateTime.MinValue means no date was given, so the date column is left
                        // unchanged here and omitted from the insert below.
                        if (dtValue != DateTime.MinValue)
                        {
                            updateValue.AddColumnValue(WtDCFValue.cnDCFDateValue, dtValue);
                        }
                    }
                    // The row is flagged with the Update sync status even when no value column was
                    // added, for example for a date of MinValue.
                    updateValue.AddColumnValue(WtDCFValue.cnSyncStatus, (int)WtSyncStatus.Update);
                    updateValue.AddWhereCriteria(WtDCFValue.cnDCFId, "=", selectValueResult.GetValueAsInt(WtDCFValue.cnDCFId, 0));
                    updateValue.AddWhereCriteria(WtDCFValue.cnDCFValueAssociationId, "=", selectValueResult.GetValueAsInt(WtDCFValue.cnDCFValueAssociationId, 0));
                    updateValue.ExecuteSql(WtPpcUtility.cn, sqlTrans);
                    return true;
                }
                else if (selectValueResult.RowCount == 0)
                {
                    // A new row gets the Insert sync status rather than Update, so the new value
                    // is recorded as an insert.
                    WtSqlInsert insertValue = new WtSqlInsert();
                    insertValue.SetTableName(WtDCFValue.dbTableName);
                    insertValue.AddColumnValue(WtDCFValue.cnDCFValueAssociationId, nAssetId);
                    insertValue.AddColumnValue(WtDCFValue.cnDCFId, nDCFId);
                    if (dataType == DataType.Text || dataType == DataType.PickList || dataType == DataType.ExtendedText)
                        insertValue.AddColumnValue(WtDCFValue.cnDCFTextValue, sValue);
                    else if (dataType == DataType.Number)
                        insertValue.AddColumnValue(WtDCFValue.cnDCFNumberValue, nValue);
                    else if (dataType == DataType.DateTime)
                    {
                        if (dtValue != DateTime.MinValue)
                        {
                            insertValue.AddColumnValue(WtDCFValue.cnDCFDateValue, dtValue);
                        }
                    }
                    insertValue.AddColumnValue(WtDCFValue.cnSyncStatus, (int)WtSyncStatus.Insert);
                    insertValue.ExecuteSql(WtPpcUtility.cn, sqlTrans);
                    return true;
                }
            }
            catch (Exception ex)
            {
                PelmeviaLogger.Log(WtLogLevel.error, ex.ToString());
                return false;
            }
            // Reached only when the lookup returned more than one row.
            return false;
        }

        /// <summary>
        /// Links every global custom field to the given item id by inserting one row per field into
        /// the DCF/asset-type table, in label order.
        /// </summary>
        public static bool AddGlobalField(int nItemId)
        {
            try
            {
                WtSqlSelect sqlSelect = new WtSqlSelect();
                sqlSelect.AddFromTable(WtDCF.dbTableName);
                sqlSelect.AddSelectColumn(WtDCF.dbTableName + "." + WtDCF.cnDCFLabel);
                sqlSelect.AddSelectColumn(WtDCF.dbTableName + "." + WtDCF.cnDCFId);
                // DISTINCT on label and id keeps a field from being linked twice if it appears
                // more than once in the result.
                sqlSelect.Distinct = true;

                sqlSelect.AddWhereCriteria(WtDCF.cnDCFTypeId, "=", (int)DCFType.Global);
                WtSqlResults results = sqlSelect.ExecuteSql();
                if (results.RowCount > 0)
                {
                    var dcfDescBasedSortedList = new List<KeyValuePair<string, int>>();
                    for (int i = 0; i < results.RowCount; i++)
                    {
                        dcfDescBasedSortedList.Add(new KeyValuePair<string, int>(results.GetValueAsString(WtDCF.cnDCFLabel, i), results.GetValueAsInt(WtDCF.cnDCFId, i)));
                    }

                    // Sorting uses string.CompareTo, which compares labels by current-culture
                    // rules, so the insert order follows the labels alphabetically.
                    dcfDescBasedSortedList.Sort(Compare);

                    int nDisplayOrder = 1;
                    foreach (KeyValuePair<string, int> entry in dcfDescBasedSortedList)
                    {
                        // Each row pairs the field's id with nItemId as the asset type id.
                        WtSqlInsert sqlInsert = new WtSqlInsert();
                        sqlInsert.SetTableName(WtDCFAssetType.dbTableName);
                        sqlInsert.AddColumnValue(WtDCFAssetType.cnDCFId, entry.Value);
                        sqlInsert.AddColumnValue(WtDCFAssetType.cnAssetTypeId, nItemId);
                        sqlInsert.ExecuteSql();
                        nDisplayOrder = nDisplayOrder + 1;
                    }
                    return true;
                }
                // No global fields is still a success; false is returned only when an exception is
                // caught.
                return true;
            }
            catch (Exception ex)
            {
                PelmeviaLogger.Log(WtLogLevel.error, ex.ToString());
                return false;
            }
        }

        /// <summary>
        /// Orders the pairs by label for the Sort call; ids play no part in the comparison.
        /// </summary>
        private static int Compare(KeyValuePair<string, int> a, KeyValuePair<string, int> b)
        {
            return a.Key.CompareTo(b.Key);
        }
        /// <summary>
        /// True only when exactly one cached pick-list row of the field has exactly this value; no
        /// match or duplicate matches return false.
        /// </summary>
        public static bool CustomValuesContains(int DCF_id, string textValue)
        {
            try
            {
                WtSqlSelect sqlSelect = new WtSqlSelect();
                sqlSelect.AddFromTable(WtDCFPickListValue.dbTableName);
                sqlSelect.AddSelectColumn(WtDCFPickListValue.cnDCFplvId);
                sqlSelect.AddWhereCriteria(WtDCFPickListValue.cnDCFplvValue, "=", textValue);
                sqlSelect.AddWhereCriteria(WtDCFPickListValue.cnDCFId, "=", DCF_id);
                WtSqlResults results = sqlSelect.ExecuteSql();
                if (results.RowCount == 1)
                {
                    return true;
                }
            }
            catch (Exception ex)
            {
                PelmeviaLogger.Log(WtLogLevel.error, ex.ToString());
                return false;
            }
            return false;
        }

        /// <summary>
        /// Returns the cached pick-list values of a field in display order; the list is empty when
        /// none exist.
        /// </summary>
        public static List<string> LoadDynamicCtrlPredefinedValues(string DCFID)
        {
            List<string> retVal = new List<string>();
            try
            {
                WtSqlSelect sqlSelect = new WtSqlSelect();
                sqlSelect.AddFromTable(WtDCFPickListValue.dbTableName);
                sqlSelect.AddSelectColumn(WtDCFPickListValue.cnDCFplvValue);
                // The field id is passed as a string here, unlike the int id used by the other
                // pick-list queries.
                sqlSelect.AddWhereCriteria(WtDCFPickListValue.cnDCFId, "=", DCFID);
                sqlSelect.SetOrderBy(WtDCFPickListValue.cnDCFplvDisplayOrder);

                WtSqlResults results = sqlSelect.ExecuteSql();
                for (int i = 0; i < results.RowCount; i++)
                {
                    string sValue = results.GetValueAsString(WtDCFPickListValue.cnDCFplvValue, i);
                    retVal.Add(sValue);
                }
            }
            catch (Exception ex)
            {
                // Only the exception message is logged, and values already added to the list are
                // still returned.
                PelmeviaLogger.Log(WtLogLevel.error, "LoadDynamicCtrlPredefinedValues(): " + ex.Message);

            }
            return retVal;
        }

    }
}
