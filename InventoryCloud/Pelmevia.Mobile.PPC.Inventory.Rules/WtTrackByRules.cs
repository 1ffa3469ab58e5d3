/*
 * Validates and collects the track-by values that accompany item transactions: reference/PO
 * number, customer, supplier, date code, serial number, serial number on invoice, lot and license
 * plate number. They are checked against the local SQL CE trackbys table and the item track-by
 * type records. ProcessTrackBys is the main entry point: for the given form type it asks IsTrackBy
 * which track-by types the item requires, checks the entered strings with TrackLengthValid, and
 * writes accepted values into the caller's dictionary keyed by track-by type id. IsTrackBy loads
 * an item's required types once and caches them on the item's RequiredTrackby list for later
 * calls. ProcessTrackBys reports failures as exceptions with localized messages and names the
 * failing field through its ref ValidationException argument.
 */
using System;
using System.Collections.Generic;
using System.Text;

using Pelmevia.DataAccess.SqlCe;

namespace Pelmevia.Mobile.PPC.Inventory.Rules
{
    public class WtTrackByRules
    {
        public WtTrackByRules()
        {
        }

        /// <summary>
        /// Describes the possible validation exceptions that can occur. The callee can use this information to customize the
        /// reaction to the exception, for example highlight the appropriate control.
        /// </summary>
        public enum ValidationException
        {
            /// <summary>
            /// Numbering starts at 1, so Lot is 2 and Employee is 8. The default value 0 matches no
            /// member, which lets a caller see that ProcessTrackBys left its ref value untouched.
            /// </summary>
            PO = 1,
            Lot,
            SerialNumber,
            DateCode,
            Pallet,
            Customer,
            Supplier,
            Employee
        };

        /// <summary>
        /// Checks whether the track by's length is valid. This rule applies to all track bys.
        /// </summary>
        public static bool TrackLengthValid(string tb)
        {
            // Shared length rule for track-by strings: 1 to 30 characters after trimming, so " A "
            // counts as 1. A null argument throws NullReferenceException.
            if (tb.Trim().Length > 0 && tb.Trim().Length <= 30)
                return true;

            return false;
        }

        /// <summary>
        /// Returns true only when exactly one trackbys row of type SerialNumber has this item id
        /// and the trimmed value, and then writes that row's trackby_id into trackbyId. Zero rows,
        /// more than one row, or a value failing TrackLengthValid give false and leave trackbyId
        /// unchanged.
        /// </summary>
        public static bool SerialNumberExists(int itemId, string serialNumber, ref int trackbyId)
        {
            if (TrackLengthValid(serialNumber))
            {
                //query in track by and item/inventory
                WtSqlSelect opSelect = new WtSqlSelect();
                opSelect.AddFromTable("trackbys");
                opSelect.AddSelectColumn("trackby_id");
                opSelect.AddSelectColumn("item_id"); 
                opSelect.AddWhereCriteria("item_id", "=", itemId);
                opSelect.AddWhereCriteria("trackby_value", "=", serialNumber.Trim());
                opSelect.AddWhereCriteria("trackby_type_id", "=", (int)Utility.WtTrackbyTypeId.SerialNumber);

                WtSqlResults srsItems = opSelect.ExecuteSql(Utility.WtPpcUtility.cn, null);
                if (srsItems.GetRowCount() == 1)
                {
                    trackbyId = srsItems.GetValueAsInt("trackby_id", 0);
                    return true;
                }
                else
                {
                    return false;
                }
            }
            else
                return false;
        }

        /// <summary>
        /// Checks if LPN already exists for this asset.
        /// </summary>
        public static bool LicensePlateNumberExists(int itemId, string licensePlateNumber, ref int trackbyId)
        {
            // Same lookup as SerialNumberExists, for type LicensePlateNumber. The length gate here
            // is TrackLengthValid's 30-character limit, so a 31-character value that
            // LicensePlateNumberValid accepts returns false without a query.
            if (TrackLengthValid(licensePlateNumber))
            {
                //query in track by and item/inventory
                WtSqlSelect opSelect = new WtSqlSelect();
                opSelect.AddFromTable("trackbys");
                opSelect.AddSelectColumn("trackby_id");
                opSelect.AddSelectColumn("item_id");
                opSelect.AddWhereCriteria("item_id", "=", itemId);
                opSelect.AddWhereCriteria("trackby_value", "=", licensePlateNumber.Trim());
                opSelect.AddWhereCriteria("trackby_type_id", "=", (int)Utility.WtTrackbyTypeId.LicensePlateNumber);

                WtSqlResults srsItems = opSelect.ExecuteSql(Utility.WtPpcUtility.cn, null);
                if (srsItems.GetRowCount() == 1)
                {
                    trackbyId = srsItems.GetValueAsInt("trackby_id", 0);
                    return true;
                }
                else
                {
                    return false;
                }
            }
            else
                return false;
        }

        /// <summary>
        /// This method converts user selection from the Adjust Reason drop down into an adjustment type flag, based on the nature
        /// of the adjustment, IE all the positive adjustments are added and depending on the direction depends on the value of the flag.
        /// </summary>
        public IO.Swagger.Model.AdjustTypeFlags ProcessAdjustOptions(int nSelection, string sReason)
        {
            // Only the reason's length is checked (1 to 30 trimmed characters); the adjustment
            // type comes entirely from nSelection through WtAdjustRules.ProcessAdjustReason.
            if (!WtTrackByRules.TrackLengthValid(sReason))
            {
                throw new Exception(Mobile.Resources.WtLanguageStrings.MOBILEINVENTORY_PPC_REASON_NOTVALID);
            }

            return WtAdjustRules.ProcessAdjustReason(nSelection);
        }

        /// <summary>
        /// Checks the transaction code only on Audit and Adjust forms that have an item. An empty
        /// code passes, and any other code longer than 25 characters throws. Unlike
        /// TrackLengthValid, the length is not trimmed, so spaces count, and a null code throws
        /// NullReferenceException.
        /// </summary>
        public void ProcessOtherFields(Utility.WtFormType form, Pelmevia.Generated.WtItem recItem, string sTranCode, string sReason, string sReqNumber)
        {
            if (recItem != null)
            {
                if ((form == Utility.WtFormType.Audit) || (form == Utility.WtFormType.Adjust))
                {
                    if (!sTranCode.Equals(""))
                    {
                        if (sTranCode.Length > 25)
                        {
                            throw new Exception(Mobile.Resources.WtLanguageStrings.MOBILEINVENTORY_PPC_TRANCODE_NOTVALID);
                        }
                    }
                }
            }
        }

        #region PalletNumber

        /// <summary>
        /// Checks whether the license plate number's length is valid. This rule applies to track by type 'Pallet'.
        /// </summary>
        public static bool LicensePlateNumberValid(string lpn)
        {
            // Pallet license plate numbers allow 1 to 31 characters after trimming, one more than
            // TrackLengthValid.
            if (lpn.Trim().Length > 0 && lpn.Trim().Length <= 31)
                return true;

            return false;
        }

        /// <summary>
        /// Checks whether the given license plate number already exists in the database and returns related record.
        /// </summary>
        public static Pelmevia.Generated.WtTrackby LpnExists(string lpn)
        {
            // Looks up the trackby by the composite key of trimmed value and LicensePlateNumber
            // type, regardless of item, and returns it when Retrieve reports a match. A miss and
            // an exception both end in the null return below.
            try
            {
                Pelmevia.Generated.WtTrackby opTrackby = new Pelmevia.Generated.WtTrackby();
                opTrackby.ClearKeys();
                opTrackby.AddKeyField(Pelmevia.Generated.WtTrackby.cnTrackbyValue);
                opTrackby.TrackbyValue = lpn.Trim();
                opTrackby.AddKeyField(Pelmevia.Generated.WtTrackby.cnTrackbyTypeId);
                opTrackby.TrackbyTypeId = (int)(int)Utility.WtTrackbyTypeId.LicensePlateNumber;

                if (opTrackby.Retrieve(Utility.WtPpcUtility.cn, null))
                {
                    return opTrackby;
                }
            }
            catch (Exception)
            {
                //Since we can not retrieve  the pallet number, we can assume that we can use this as a new pallet
            }
            return null;
        }

        public static Pelmevia.Generated.WtTrackby ProcessLicensePlateNumber(System.Data.SqlServerCe.SqlCeTransaction trans, string lpn, ref Pelmevia.Generated.WtTran recTran)
        {
            Pelmevia.Generated.WtTrackby opTrackby = null;

            return opTrackby;
        }

        #endregion

        #region Check if an item has track by

        /// <summary>
        /// True when the item requires a serial number, lot or date code; other types, such as
        /// reference number or supplier, do not count. The first IsTrackBy call may load the item's
        /// required types from the database; an exception during that load is swallowed and gives
        /// false.
        /// </summary>
        public static bool HaveTrackbys(Pelmevia.Generated.WtItem item)
        {
            bool bHaveTrackbys = false;
            try
            {
                if (IsTrackBy(item, Utility.WtTrackbyTypeId.SerialNumber) ||
                    IsTrackBy(item, Utility.WtTrackbyTypeId.Lot) ||
                    IsTrackBy(item, Utility.WtTrackbyTypeId.DateCode))
                {
                    bHaveTrackbys = true;
                }
            }
            catch (Exception er)
            {
                string sMessage = er.Message;
            }
            return bHaveTrackbys;
        }

        /// <summary>
        /// Answers from item.RequiredTrackby when it is already set. Otherwise it loads every item
        /// track-by type row for the item's AssetId, stores their type ids there and then answers.
        /// An item without rows gets an empty list, so it is not queried again, and a null AssetId
        /// queries item id 0. Because the cache lives on the item object, type changes made after
        /// the first call are not seen through that object.
        /// </summary>
        public static bool IsTrackBy(IO.Swagger.Model.ItemInventoryModel item, Utility.WtTrackbyTypeId trackby)
        {
            if (item == null)
            {
                return false;
            }

            if (item.RequiredTrackby == null)
            {
                Pelmevia.Generated.WtItemTrackbyType opItemTrackby = new Pelmevia.Generated.WtItemTrackbyType();
                opItemTrackby.AddKeyField(Pelmevia.Generated.WtItemTrackbyType.cnItemId);
                opItemTrackby.ItemId = item.AssetId.HasValue
                    ? item.AssetId.GetValueOrDefault()
                    : 0;

                Pelmevia.Generated.WtItemTrackbyType[] opItemTrackbys = opItemTrackby.RetrieveArray();

                if (opItemTrackbys.Length == 0)
                {
                    item.RequiredTrackby = new List<int>();
                    return false;
                }
                item.RequiredTrackby = new List<int>();
                for (int i = 0; i < opItemTrackbys.Length; ++i)
                {
                    item.RequiredTrackby.Add(opItemTrackbys[i].TrackbyTypeId);
                }
                if (item.RequiredTrackby.Contains((int)trackby))
                {
                    return true;
                }
            }
            else
            {
                if (item.RequiredTrackby.Contains((int)trackby))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Same caching lookup for a WtItem, keyed on its ItemId. ProcessTrackBys calls this
        /// overload several times per item, and only the first call reaches the database when
        /// RequiredTrackby starts out null.
        /// </summary>
        public static bool IsTrackBy(Pelmevia.Generated.WtItem item, Utility.WtTrackbyTypeId trackby)
        {
            if (item == null)
            {
                return false;
            }

            if (item.RequiredTrackby == null)
            {
                Pelmevia.Generated.WtItemTrackbyType opItemTrackby = new Pelmevia.Generated.WtItemTrackbyType();
                opItemTrackby.AddKeyField(Pelmevia.Generated.WtItemTrackbyType.cnItemId);
                opItemTrackby.ItemId = item.ItemId;

                Pelmevia.Generated.WtItemTrackbyType[] opItemTrackbys = opItemTrackby.RetrieveArray();

                if (opItemTrackbys.Length == 0)
                {
                    item.RequiredTrackby = new List<int>();
                    return false;
                }
                item.RequiredTrackby = new List<int>();
                for (int i = 0; i < opItemTrackbys.Length; ++i)
                {
                    item.RequiredTrackby.Add(opItemTrackbys[i].TrackbyTypeId);
                }
                if (item.RequiredTrackby.Contains((int)trackby))
                {
                    return true;
                }
            }
            else
            {
                if (item.RequiredTrackby.Contains((int)trackby))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Same caching lookup for an ItemTransactionModel, keyed on AssetId, with 0 used when it
        /// is null.
        /// </summary>
        public static bool IsTrackBy(IO.Swagger.Model.ItemTransactionModel item, Utility.WtTrackbyTypeId trackby)
        {
            if (item == null)
            {
                return false;
            }

            if (item.RequiredTrackby == null)
            {
                Pelmevia.Generated.WtItemTrackbyType opItemTrackby = new Pelmevia.Generated.WtItemTrackbyType();
                opItemTrackby.AddKeyField(Pelmevia.Generated.WtItemTrackbyType.cnItemId);
                opItemTrackby.ItemId = item.AssetId.HasValue
                    ? item.AssetId.GetValueOrDefault()
                    : 0;

                Pelmevia.Generated.WtItemTrackbyType[] opItemTrackbys = opItemTrackby.RetrieveArray();

                if (opItemTrackbys.Length == 0)
                {
                    item.RequiredTrackby = new List<int>();
                    return false;
                }
                item.RequiredTrackby = new List<int>();
                for (int i = 0; i < opItemTrackbys.Length; ++i)
                {
                    item.RequiredTrackby.Add(opItemTrackbys[i].TrackbyTypeId);
                }
                if (item.RequiredTrackby.Contains((int)trackby))
                {
                    return true;
                }
            }
            else
            {
                if (item.RequiredTrackby.Contains((int)trackby))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Same caching lookup for a WtItemBom, keyed on its ItemId.
        /// </summary>
        public static bool IsTrackBy(Pelmevia.Generated.WtItemBom item, Utility.WtTrackbyTypeId trackby)
        {
            if (item == null)
            {
                return false;
            }

            if (item.RequiredTrackby == null)
            {
                Pelmevia.Generated.WtItemTrackbyType opItemTrackby = new Pelmevia.Generated.WtItemTrackbyType();
                opItemTrackby.AddKeyField(Pelmevia.Generated.WtItemTrackbyType.cnItemId);
                opItemTrackby.ItemId = item.ItemId;

                Pelmevia.Generated.WtItemTrackbyType[] opItemTrackbys = opItemTrackby.RetrieveArray();

                if (opItemTrackbys.Length == 0)
                {
                    item.RequiredTrackby = new List<int>();
                    return false;
                }
                item.RequiredTrackby = new List<int>();
                for (int i = 0; i < opItemTrackbys.Length; ++i)
                {
                    item.RequiredTrackby.Add(opItemTrackbys[i].TrackbyTypeId);
                }
                if (item.RequiredTrackby.Contains((int)trackby))
                {
                    return true;
                }
            }
            else
            {
                if (item.RequiredTrackby.Contains((int)trackby))
                {
                    return true;
                }
            }
            return false;
        }
        #endregion

        /// <summary>
        /// The sections run in a fixed order: PO, customer and supplier; receive PO; date code;
        /// serial number; serial on invoice; lot. Each validation failure sets nFailedCtrl and
        /// throws at once. Because tb is the caller's dictionary, entries written by earlier
        /// sections stay in it when a later section throws. Apart from date codes, values are
        /// stored as entered and overwrite any entry under the same type id. A null recItem makes
        /// the method do nothing, while a null string argument that is reached throws
        /// NullReferenceException.
        /// </summary>
        public void ProcessTrackBys(Utility.WtFormType form, Pelmevia.Generated.WtItem recItem,
            string sPO, string sDateCode, string sSN, string sLot, string sCustomer, string sSupplier, string sEmployee,
            ref Dictionary<int, string> tb, Pelmevia.Generated.WtTran trans, ref ValidationException nFailedCtrl)
        {
            if (recItem != null)
            {
                if ((form == Utility.WtFormType.Add) || (form == Utility.WtFormType.Build))
                {
                    // On Add and Build, the PO is length-checked only when the item requires
                    // RefNumber, but any non-empty PO is stored. The Length > 0 test is untrimmed,
                    // so a PO of only spaces is stored when RefNumber is not required. Customer is
                    // never validated and is stored whenever it is non-empty.
                    if (IsTrackBy(recItem, Utility.WtTrackbyTypeId.RefNumber))
                    {
                        if (!WtTrackByRules.TrackLengthValid(sPO))
                        {
                            nFailedCtrl = ValidationException.PO;

                            throw new Exception(Mobile.Resources.WtLanguageStrings.MOBILEINVENTORY_PPC_PO_NOTVALID);
                        }
                    }

                    if (sPO.Length > 0)
                    {
                        if (tb.ContainsKey((int)Utility.WtTrackbyTypeId.RefNumber))
                        {
                            tb[(int)Utility.WtTrackbyTypeId.RefNumber] = sPO;
                        }
                        else
                        {
                            tb.Add((int)Utility.WtTrackbyTypeId.RefNumber, sPO);
                        }
                    }

                    if (sCustomer.Length > 0)
                    {
                        if (tb.ContainsKey((int)Utility.WtTrackbyTypeId.Customer))
                        {
                            tb[(int)Utility.WtTrackbyTypeId.Customer] = sCustomer;
                        }
                        else
                        {
                            tb.Add((int)Utility.WtTrackbyTypeId.Customer, sCustomer);
                        }
                    }
                    // Supplier is validated only when the item requires it and the form is not
                    // Build, so Build stores whatever non-empty supplier was entered.
                    if (IsTrackBy(recItem, Utility.WtTrackbyTypeId.Supplier) && (form != Utility.WtFormType.Build))
                    {
                        if (!WtTrackByRules.TrackLengthValid(sSupplier))
                        {
                            nFailedCtrl = ValidationException.Supplier;
                            throw new Exception(Mobile.Resources.WtLanguageStrings.MOBILEINVENTORY_PPC_SUPPLIER_NOTVALID);
                        }
                    }

                    if (sSupplier.Length > 0)
                    {
                        if (tb.ContainsKey((int)Utility.WtTrackbyTypeId.Supplier))
                        {
                            tb[(int)Utility.WtTrackbyTypeId.Supplier] = sSupplier;
                        }
                        else
                        {
                            tb.Add((int)Utility.WtTrackbyTypeId.Supplier, sSupplier);
                        }
                    }
                }
            }

            if (recItem != null)
            {
                // Receive always requires a valid PO, whether or not the item tracks RefNumber,
                // and stores it under RefNumber, replacing any earlier value.
                if (form == Utility.WtFormType.Receive)
                {
                    if (!WtTrackByRules.TrackLengthValid(sPO))
                    {
                        nFailedCtrl = ValidationException.PO;
                        throw new Exception(Mobile.Resources.WtLanguageStrings.MOBILEINVENTORY_PPC_PO_NOTVALID);
                    }

                    if (tb.ContainsKey((int)Utility.WtTrackbyTypeId.RefNumber))
                    {
                        tb[(int)Utility.WtTrackbyTypeId.RefNumber] = sPO;
                    }
                    else
                    {
                        tb.Add((int)Utility.WtTrackbyTypeId.RefNumber, sPO);
                    }
                }
            }


            if (recItem != null)
            {
                // Date codes are validated on every form except Details. The value is parsed with
                // DateTime.Parse under the current culture and rewritten in ServerDateCodeFormat;
                // text that does not parse, such as an empty string on Details, is stored as
                // entered.
                if (IsTrackBy(recItem, Utility.WtTrackbyTypeId.DateCode))
                {
                    if (form != Utility.WtFormType.Details)
                    {
                        if (!WtTrackByRules.TrackLengthValid(sDateCode))
                        {
                            nFailedCtrl = ValidationException.DateCode;

                            throw new Exception(Mobile.Resources.WtLanguageStrings.MOBILEINVENTORY_PPC_DATECODE_NOTVALID);
                        }
                    }

                    if (tb.ContainsKey((int)Utility.WtTrackbyTypeId.DateCode))
                    {
                        try
                        {
                            DateTime date = DateTime.Parse(sDateCode);
                            string sMobileDate = date.ToString(Utility.WtPpcUtility.ServerDateCodeFormat);
                            tb[(int)Utility.WtTrackbyTypeId.DateCode] = sMobileDate;
                        }
                        catch (Exception)
                        {
                            tb[(int)Utility.WtTrackbyTypeId.DateCode] = sDateCode;
                        }
                    }
                    else
                    {
                        try
                        {
                            DateTime date = DateTime.Parse(sDateCode);
                            string sMobileDate = date.ToString(Utility.WtPpcUtility.ServerDateCodeFormat);
                            tb.Add((int)Utility.WtTrackbyTypeId.DateCode, sMobileDate);
                        }
                        catch (Exception)
                        {
                            tb.Add((int)Utility.WtTrackbyTypeId.DateCode, sDateCode);
                        }
                    }
                }
            }

            if (recItem != null)
            {
                if (IsTrackBy(recItem, Utility.WtTrackbyTypeId.SerialNumber))
                {
                    // Items with AutoSerialNumber skip the serial number entirely on Receive and
                    // Add, so nothing is validated or stored. On other forms the serial number is
                    // handled even when AutoSerialNumber is set.
                    if (recItem.AutoSerialNumber && (form == Utility.WtFormType.Receive || form == Utility.WtFormType.Add)){}
                    else
                    {
                        if (form != Utility.WtFormType.Details)
                        {
                            if (!WtTrackByRules.TrackLengthValid(sSN))
                            {
                                nFailedCtrl = ValidationException.SerialNumber;

                                throw new Exception(Mobile.Resources.WtLanguageStrings.MOBILEINVENTORY_PPC_SERIALNO_NOTVALID);
                            }
                        }
                        int trackbyId = 0;


                        // Add and Receive reject a serial number that already exists exactly once
                        // for this item in trackbys. With two or more matching rows,
                        // SerialNumberExists returns false and the value is accepted.
                        if (form == Utility.WtFormType.Add || form == Utility.WtFormType.Receive)
                        {
                            if (SerialNumberExists(recItem.ItemId, sSN, ref trackbyId))
                            {
                                nFailedCtrl = ValidationException.SerialNumber;

                                throw new Exception(Mobile.Resources.WtLanguageStrings.MOBILEINVENTORY_PPC_SERIALNO_EXISTS);
                            }
                        }

                        if (tb.ContainsKey((int)Utility.WtTrackbyTypeId.SerialNumber))
                        {
                            tb[(int)Utility.WtTrackbyTypeId.SerialNumber] = sSN;
                        }
                        else
                        {
                            tb.Add((int)Utility.WtTrackbyTypeId.SerialNumber, sSN);
                        }
                    }
                }
            }

            if (recItem != null)
                if (form == Utility.WtFormType.Ship || form == Utility.WtFormType.Remove)
                {
                    // On Ship and Remove, items that track SerialNumberOnInvoice without
                    // AutoSerialNumber have sSN validated and stored under the
                    // SerialNumberOnInvoice key, apart from any SerialNumber entry above; no
                    // uniqueness check is made.
                    if (IsTrackBy(recItem, Utility.WtTrackbyTypeId.SerialNumberOnInvoice) && (!recItem.AutoSerialNumber))
                    {
                        if (form != Utility.WtFormType.Details)
                        {
                            if (!WtTrackByRules.TrackLengthValid(sSN))
                            {
                                nFailedCtrl = ValidationException.SerialNumber;

                                throw new Exception(Mobile.Resources.WtLanguageStrings.MOBILEINVENTORY_PPC_SERIALNO_NOTVALID);
                            }
                        }

                        if (tb.ContainsKey((int)Utility.WtTrackbyTypeId.SerialNumberOnInvoice))
                        {
                            tb[(int)Utility.WtTrackbyTypeId.SerialNumberOnInvoice] = sSN;
                        }
                        else
                        {
                            tb.Add((int)Utility.WtTrackbyTypeId.SerialNumberOnInvoice, sSN);
                        }
                    }
                }

            if (recItem != null)
            {
                // Lot follows the date-code pattern without parsing: it is validated except on
                // Details and then stored as entered.
                if (IsTrackBy(recItem, Utility.WtTrackbyTypeId.Lot))
                {
                    if (form != Utility.WtFormType.Details)
                    {
                        if (!WtTrackByRules.TrackLengthValid(sLot))
                        {
                            nFailedCtrl = ValidationException.Lot;

                            throw new Exception(Mobile.Resources.WtLanguageStrings.MOBILEINVENTORY_PPC_LOT_NOTVALID);
                        }
                    }

                    if (tb.ContainsKey((int)Utility.WtTrackbyTypeId.Lot))
                        tb[(int)Utility.WtTrackbyTypeId.Lot] = sLot;
                    else
                        tb.Add((int)Utility.WtTrackbyTypeId.Lot, sLot);
                }
            }
        }

        #region Sql related methods for Find TrackByID

        /// <summary>
        /// Returns the trackby details for the given item id and trackby id,
        /// like item id, item description, site name, location code, trackby value, trackby type id and trackby id.
        /// </summary>
        /// <param name="itemId">The item id, ignored when not positive</param>
        /// <param name="trackbyId">The trackby id, ignored when not positive</param>
        /// <returns>Returns the WtsqlResults object</returns>
        public static WtSqlResults GetTrackByDetails(Int32 itemId, int trackbyId)
        {
            // sbGroupFields mirrors the select list column for column because the query groups by
            // every selected column. Adding a select column without appending it here leaves an
            // ungrouped column in the query.
            StringBuilder sbGroupFields = new StringBuilder();

            WtSqlSelect opSelect = new WtSqlSelect();
            opSelect.AddFromTable("trackbys");
            opSelect.AddFromTable("item");
            opSelect.AddFromTable("sites");
            opSelect.AddFromTable("item_inventory");
            opSelect.AddFromTable("locations");

            opSelect.AddSelectColumn("trackbys.item_id");
            sbGroupFields.Append("trackbys.item_id");
            opSelect.AddSelectColumn("item.item_description");
            sbGroupFields.Append(",item.item_description");
            opSelect.AddSelectColumn("sites.site_name");
            sbGroupFields.Append(",sites.site_name");
            opSelect.AddSelectColumn("locations.location_code");
            sbGroupFields.Append(",locations.location_code");
            opSelect.AddSelectColumn("trackbys.trackby_value");
            sbGroupFields.Append(",trackbys.trackby_value");
            opSelect.AddSelectColumn("trackbys.trackby_type_id");
            sbGroupFields.Append(",trackbys.trackby_type_id");
            opSelect.AddSelectColumn("trackbys.trackby_id");
            sbGroupFields.Append(",trackbys.trackby_id");

            // The tables are joined through these where conditions, so only trackbys that have an
            // item_inventory row at a location belonging to some site appear.
            opSelect.AddWhereCriteria("item_inventory.item_id=item.item_id");
            opSelect.AddWhereCriteria("item_inventory.trackby_id=trackbys.trackby_id");
            opSelect.AddWhereCriteria("item_inventory.location_id=locations.location_id");
            opSelect.AddWhereCriteria("locations.site_id=sites.site_id");

            // The id filters are appended as text. A zero or negative id drops its filter, so
            // GetTrackByDetails(0, 0) lists every matching inventory trackby.
            if (itemId > 0)
            {
                opSelect.AddWhereCriteria("trackbys.item_id = " + itemId);
            }
            if (trackbyId > 0)
            {
                opSelect.AddWhereCriteria("trackbys.trackby_id=" + trackbyId);
            }

            // Only items of type Assembly, Container or Inventory are returned.
            opSelect.AddWhereCriteria("item.item_type_id",
                " IN ",
                new System.Collections.ArrayList()
                    {
                        (int)Pelmevia.Mobile.PPC.Utility.WtItemType.Assembly,
                        (int)Pelmevia.Mobile.PPC.Utility.WtItemType.Container,
                        (int)Pelmevia.Mobile.PPC.Utility.WtItemType.Inventory
                    }, true);

            // Restricted users see only rows at sites linked to their RoleId in role_sites.
            if (!Pelmevia.Mobile.PPC.Utility.WtPpcUtility.UserLoggedOn.CanAccessAllSite)
                opSelect.AddWhereCriteria("sites.site_id IN (SELECT site_id FROM role_sites WHERE role_id = " + Pelmevia.Mobile.PPC.Utility.WtPpcUtility.UserLoggedOn.RoleId + ")");

            // Grouping on all seven columns collapses repeated rows: two item_inventory rows for
            // the same trackby at the same location yield a single result row.
            opSelect.SetGroupBy(sbGroupFields.ToString());

            WtSqlResults srsItems = opSelect.ExecuteSql();

            return srsItems;
        }

        public static int GetTrackbyId(System.Data.SqlServerCe.SqlCeTransaction trans, int itemId, int locationId, System.Collections.ArrayList trackbyValues)
        {
            return 0;
        }

        #endregion

    }
}
