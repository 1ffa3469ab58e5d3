using System;
using System.Collections.Generic;
using System.Data.SqlServerCe;
using Pelmevia.DataAccess.SqlCe;
using Pelmevia.Generated;
using Pelmevia.Mobile.PPC.Utility;
using Pelmevia.Mobile.Resources;
using IO.Swagger.Api;
using IO.Swagger.Model;

namespace Pelmevia.Mobile.PPC.Inventory.Rules
{
    /// <summary>
    /// Builds and sends a single quantity adjustment, and looks up adjust reasons in the local
    /// database.
    /// </summary>
    public class WtAdjustRules
    {
        AdjustTypeFlags m_adjustType;
        int m_Item;
        Dictionary<string, string> m_tbList;
        string m_transCode;
        WtTran m_tran;

        /// <summary>
        /// Prepares the adjustment of an item at the tran's location: its type, the item's track by values, the
        /// trans code, and the tran holding location, reason and quantity.
        /// </summary>
        public WtAdjustRules(AdjustTypeFlags adjustType, int item, Dictionary<int, string> tbList, string transCode, WtTran tran)
        {
            m_adjustType = adjustType;
            m_Item = item;
            m_tbList = new Dictionary<string, string>();

            // The request takes string keys, so trackby type 3 becomes "3"; a null tbList throws
            // here.
            foreach (KeyValuePair<int, string> pair in tbList)
            {
                m_tbList.Add(pair.Key.ToString(), pair.Value);
            }

            m_transCode = transCode;
            m_tran = tran;
        }

        /// <summary>
        /// Sends the adjustment to the server.
        /// </summary>
        /// <returns>true when the server took it; throws with the server's message when it refused it</returns>
        public bool CommitAdjust(SqlCeTransaction trans)
        {
            bool bSuccessful = false;

            // The adjustment goes straight to the server; the local transaction is not touched.
            PublicTransactionsApi api = new PublicTransactionsApi(MobileApi.ApiClient);

            List<AdjustmentRequestModel> adjustRequest = new List<AdjustmentRequestModel>();
            adjustRequest.Add(
                new AdjustmentRequestModel()
                {
                    AssetId = m_Item,
                    AssetTransDate = DateTime.UtcNow,
                    LocationId = m_tran.LocationId,
                    TransactionQuantity = Convert.ToDouble(m_tran.Quantity),
                    AdjustType = m_adjustType,
                    ReasonId = m_tran.ReasonId,
                    TransCode = m_transCode,
                    UserId = WtPpcUtility.UserLoggedOn.UserID,
                    TrackByParameters = m_tbList,
                    TransactionRecordSource = System.Net.Dns.GetHostName()
                });

            var response = api.PublicTransactionsAdjustQuantities(adjustRequest);
            // No response, or one with neither data nor messages, counts as a failure with the
            // generic adjust error.
            if (response == null || (response.Data == null && response.Messages == null))
            {
                throw new Exception(WtLanguageStrings.MOBILEINVENTORY_PPC_ADJUST_TRANS_ERROR);
            }
            // Only the first message's status is checked; data without messages counts as success.
            if (response.Messages != null && response.Messages.Count > 0 && response.Messages[0].HttpStatusCode != 200)
            {
                throw new ApiException(response.Messages[0].Message);
            }
            bSuccessful = true;
            return bSuccessful;
        }

        /// <summary>
        /// Turns the computation chosen on the Adjust screen (0 by count, 1 adjust down, 2 adjust up) into the
        /// adjustment's type.
        /// </summary>
        public static AdjustTypeFlags ProcessAdjustReason(int nSelection)
        {
            switch (nSelection)
            {
                case 1:
                    return AdjustTypeFlags.RelativeDown;
                case 2:
                    return AdjustTypeFlags.RelativeUp;
                // Any other selection, including 0 and out-of-range values, adjusts to an absolute
                // count.
                default:
                    return AdjustTypeFlags.AdjustAbsolute;
            }
        }

        /// <summary>
        /// Retrieves the adjust reason with the given code for the given computation method (adjust_reason)
        /// </summary>
        /// <returns>WtReasonAdjust object, null when there is none</returns>
        public static WtReasonAdjust ReasonExists(string adjustCode, int adjustReason)
        {
            WtReasonAdjust recReason = new WtReasonAdjust();
            recReason.ClearKeys();
            recReason.AddKeyField(WtReasonAdjust.cnAdjustCode);
            // The code is trimmed before lookup; a null code throws.
            recReason.AdjustCode = adjustCode.Trim();
            recReason.AddKeyField(WtReasonAdjust.cnAdjustReason);
            recReason.AdjustReason = adjustReason;

            if (recReason.Retrieve(WtPpcUtility.cn, null))
                return recReason;

            return null;
        }

        /// <summary>
        /// Tells whether the code is an adjust reason of the given computation method
        /// </summary>
        public static bool ValidReason(string adjustCode, int adjustReason)
        {
            return ReasonExists(adjustCode, adjustReason) != null;
        }

        /// <summary>
        /// The first adjust reason (by sort order) of the given computation method
        /// </summary>
        /// <returns>its code, empty when the method has none</returns>
        public static string GetFirstAdjustCode(int adjustReason)
        {
            WtSqlSelect opSelect = new WtSqlSelect();
            opSelect.AddFromTable(WtReasonAdjust.dbTableName);
            opSelect.AddSelectColumn(WtReasonAdjust.cnAdjustCode);
            opSelect.AddWhereCriteria(WtReasonAdjust.cnAdjustReason, "=", adjustReason);
            // Ascending sort order, so row 0 is the reason listed first.
            opSelect.SetOrderBy(WtReasonAdjust.cnSortOrder);

            WtSqlResults srsResults = opSelect.ExecuteSql(WtPpcUtility.cn, null);
            if (srsResults.GetRowCount() > 0)
            {
                return srsResults.GetValueAsString(WtReasonAdjust.cnAdjustCode, 0);
            }

            return "";
        }
    }
}
