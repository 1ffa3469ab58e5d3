/*
 * Collects remove transactions on the device and sends them to the online transactions API in one
 * batch. AddPendingRemove may be called several times; each call appends one request, or one per
 * auto serial number, to the shared list. CommitRemove then posts the whole list and turns an
 * empty or error response into an exception.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlServerCe;
using System.Windows.Forms;

using Pelmevia.Generated;
using Pelmevia.DataAccess.SqlCe;
using Pelmevia.Rules;
using IO.Swagger.Api;
using IO.Swagger.Client;
using IO.Swagger.Model;
using System.Net;
using Pelmevia.Mobile.Resources;
using Pelmevia.Mobile.PPC.Utility;

namespace Pelmevia.Mobile.PPC.Inventory.Rules
{
    public class WtRemoveRules
    {
        /// <summary>
        /// Requests queued by AddPendingRemove, in call order, until CommitRemove sends them.
        /// </summary>
        private List<RemoveTransactionRequestModel> removeTrans;
        /// <summary>
        /// Quantity of the most recent kit transaction; it stays zero until a kit call is made.
        /// </summary>
        private decimal m_kitQuantity;
        private Dictionary<string, string> m_tb;
        private WtTran m_tran;

        public decimal KitQuantity
        {
            get { return m_kitQuantity; }
        }

        public WtRemoveRules()
        {
            removeTrans = new List<RemoveTransactionRequestModel>();
        }

        public void AddPendingRemove(int itemId, Dictionary<int, string> tbList, int customerId, int employeeId, int? uomId, WtTran tran, bool bKitTran, List<string> autoSNs)
        {
            if (bKitTran)
            {
                m_kitQuantity = tran.Quantity;
            }

            m_tran = tran;
            m_tran.ItemId = itemId;

            // A new dictionary is made on each call, so requests queued earlier keep their own
            // parameters; the int keys become strings for the API.
            m_tb = new Dictionary<string, string>();
            foreach (KeyValuePair<int, string> item in tbList)
            {
                m_tb.Add(item.Key.ToString(), item.Value);
            }

            m_tran.CustomerId = customerId;

            // With no serial numbers, one request carries the whole quantity and the optional
            // alternate unit of measure.
            if (autoSNs == null || autoSNs.Count == 0)
            {
                removeTrans.Add(new RemoveTransactionRequestModel()
                {
                    AssetId = m_tran.ItemId,
                    UserRemovalDateUtc = DateTime.UtcNow,
                    AssetTransDate = DateTime.UtcNow,
                    LocationId = m_tran.LocationId,
                    TrackbyId = m_tran.TrackbyId,
                    TransactionQuantity = Convert.ToDouble(m_tran.Quantity),
                    CustomerId = m_tran.CustomerId,
                    UserId = WtPpcUtility.UserLoggedOn.UserID,
                    TrackByParameters = m_tb,
                    TransactionRecordSource = Dns.GetHostName(),
                    AlternateUnitOfMeasureId = uomId

                });
            }
            else
            {
                // With serial numbers, each one gets its own request of quantity 1, holding a copy
                // of the track-by parameters plus the serial under key 200001, so three serials
                // give three requests; these requests leave out AlternateUnitOfMeasureId.
                foreach (string sn in autoSNs)
                {
                    Dictionary<string, string> perSN = new Dictionary<string, string>(m_tb);
                    perSN.Add(200001.ToString(), sn);
                    removeTrans.Add(new RemoveTransactionRequestModel()
                    {
                        AssetId = m_tran.ItemId,
                        UserRemovalDateUtc = DateTime.UtcNow,
                        AssetTransDate = DateTime.UtcNow,
                        LocationId = m_tran.LocationId,
                        TrackbyId = m_tran.TrackbyId,
                        TransactionQuantity = 1,
                        CustomerId = m_tran.CustomerId,
                        UserId = WtPpcUtility.UserLoggedOn.UserID,
                        TrackByParameters = perSN,
                        TransactionRecordSource = Dns.GetHostName()

                    });
                }
            }
        }

        /// <summary>
        /// Posts all queued requests in one call and returns true when no exception is thrown; only
        /// the first message's status is inspected. The queued list is left as it is afterwards.
        /// </summary>
        public bool CommitRemove(SqlCeTransaction trans)
        {
            bool bResult = false;

            var apiInstance = new PublicTransactionsApi(MobileApi.ApiClient);
            
            PelmeviaResultOfListOfRemoveTransactionResponseModel result = apiInstance.PublicTransactionsPerformTransactionRemoveMultiple(removeTrans);

            if (result == null || (result.Data == null && result.Messages == null))
            {
                throw new Exception(WtLanguageStrings.MOBILEINVENTORY_PPC_REMOVE_TRANS_ERROR);
            }
            else if (result.Messages != null && result.Messages.Count > 0 && result.Messages[0].HttpStatusCode != 200)
            {
                throw new Pelmevia.Mobile.PPC.Utility.ApiException(result.Messages[0].Message);
            }

            bResult = true;

            return bResult;
        }
    }
}
