/*
 * Sends one inventory move to the remote transactions API and turns empty or failed replies into
 * exceptions. The constructor stores the asset id, the trackby values and the source transaction,
 * and CommitMove builds a single move request from them.
 */
using System;
using System.Collections.Generic;
using System.Net;
using IO.Swagger.Model;
using IO.Swagger.Api;
using Pelmevia.Mobile.Resources;
using Pelmevia.Mobile.PPC.Utility;
using Pelmevia.Generated;
using System.Data.SqlServerCe;

namespace Pelmevia.Mobile.PPC.Inventory.Rules
{
    public class WtMoveRules
    {
        private int m_Item;
        private Dictionary<string, string> m_tb;
        private WtTran m_tran;

        public WtMoveRules(int item, Dictionary<int, string> tbList, WtTran fromTran)
        {
            m_Item = item;
            // Holds the trackby values with their integer keys turned into text, e.g. 3 becomes
            // "3", as the request's TrackByParameters expects.
            m_tb = new Dictionary<string, string>();

            foreach (KeyValuePair<int, string> key in tbList)
            {
                m_tb.Add(key.Key.ToString(), key.Value);
            }

            m_tran = fromTran;

        }

        public bool CommitMove(SqlCeTransaction trans)
        {
            bool bResult = false;
            PublicTransactionsApi api = new PublicTransactionsApi(MobileApi.ApiClient);
            List<MoveTransactionRequestModel> update = new List<MoveTransactionRequestModel>();

            // A one-element list that moves the whole quantity from the transaction's LocationId
            // to its OtherLocationId.
            update.Add(new MoveTransactionRequestModel()
            {
                AssetId = m_Item,
                UserRemovalDateUtc = DateTime.UtcNow,
                AssetTransDate = DateTime.UtcNow,
                LocationId = m_tran.LocationId,
                NewLocation = new AssetTransactionLogicalLocation()
                {
                    LocationId = m_tran.OtherLocationId
                },
                TrackbyId = m_tran.TrackbyId,
                TransactionQuantity = Convert.ToDouble(m_tran.Quantity),
                UserId = WtPpcUtility.UserLoggedOn.UserID,
                TrackByParameters = m_tb,
                TransactAsWhole = true,
                TransactionRecordSource = Dns.GetHostName()
            });

            PelmeviaResultOfListOfInt32 result = api.PublicTransactionsPerformTransactionInventoryMoveRule(update);

            // A null reply, or one with neither data nor messages, counts as a failed move.
            if (result == null || (result.Data == null && result.Messages == null))
            {
                throw new Exception(WtLanguageStrings.MOBILEINVENTORY_PPC_MOVE_TRANS_ERROR);
            }

            // Only the first message is checked, and any status other than 200 throws with that
            // message's text.
            if (result.Messages != null && result.Messages.Count > 0 && result.Messages[0].HttpStatusCode != (int)System.Net.HttpStatusCode.OK)
            {
                throw new ApiException(result.Messages[0].Message);
            }

            // The method either returns true or throws, never false.
            bResult = true;

            return bResult;
        }
    }
}
