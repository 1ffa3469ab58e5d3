using System;
using System.Collections.Generic;
using System.Data.SqlServerCe;
using Pelmevia.DataAccess.SqlCe;
using Pelmevia.Generated;
using Pelmevia.Mobile.PPC.Utility;
using Pelmevia.Mobile.Resources;

namespace Pelmevia.Mobile.PPC.Inventory.Rules
{
    public class WtAddRules
    {
        int m_Item;
        /// <summary>
        /// Trackby values keyed by the ID written as a string, the form sent as TrackByParameters.
        /// </summary>
        Dictionary<string, string> m_tbList;
        /// <summary>
        /// When this list is non-empty, CommitAdd sends one request per serial number instead of
        /// one request for the whole quantity.
        /// </summary>
        List<string> m_autoSNs;
        WtTran m_tran;
        int m_supplier;
        int m_customer;
        int m_employee;
        int m_uomId;
        
        public WtAddRules(WtTran tran, int item,
                              Dictionary<int, string> tbList,
                              List<string> autoGenSerialNums,
                              int supplier,int customer,int employee,int uomId)
        {
            m_tran = tran;
            m_Item = item;
            m_tbList = new Dictionary<string, string>();
            
            foreach (KeyValuePair<int,string> pair in tbList)
            {
                // Dictionary.Add throws on a duplicate key, but the source keys are distinct ints,
                // so their strings are distinct too.
                m_tbList.Add(pair.Key.ToString(), pair.Value);
            }

            m_autoSNs = autoGenSerialNums;
            m_supplier = supplier;
            m_customer = customer;
            m_employee = employee;
            m_uomId = uomId;

        }
        public bool CommitAdd(SqlCeTransaction trans)
        {
            bool bSuccessful = false;

            IO.Swagger.Api.PublicTransactionsApi api = new IO.Swagger.Api.PublicTransactionsApi(MobileApi.ApiClient);

            List<IO.Swagger.Model.AddTransactionRequestModel> transRequest = new List<IO.Swagger.Model.AddTransactionRequestModel>();
            // A null or empty serial list gives a single request with the full quantity and the
            // shared trackby values.
            if (m_autoSNs == null || m_autoSNs.Count == 0)
            {
                transRequest.Add(
                    new IO.Swagger.Model.AddTransactionRequestModel()
                    {
                        AssetId = m_Item,
                        AssetTransCost = Convert.ToDouble(m_tran.TransCost),
                        AssetTransDate = DateTime.UtcNow,
                        LocationId = m_tran.LocationId,
                        TrackbyId = m_tran.TrackbyId,
                        TransactionQuantity = Convert.ToDouble(m_tran.Quantity),
                        UserId = WtPpcUtility.UserLoggedOn.UserID,
                        TrackByParameters = m_tbList,
                        SupplierId = m_supplier,
                        CustomerId = m_customer,
                        EmployeeId = m_employee,
                        TransactionRecordSource = System.Net.Dns.GetHostName(),
                        AlternateUnitOfMeasureId = m_uomId,
                        UomId = m_uomId
                    });
            }
            else
            {
                Dictionary<string, string> tbList;
                foreach (string sSN in m_autoSNs)
                {
                    // Each serial gets its own copy of the trackby values so the key added next
                    // never lands in the shared dictionary. On a shared dictionary, Add would
                    // throw at the second serial. Add also throws here if the caller's values
                    // already contain key 1001.
                    tbList = new Dictionary<string, string>(m_tbList);
                    tbList.Add(1001.ToString(), sSN);
                    // Quantity is fixed at 1 per serial. For example, three serials give three
                    // requests of quantity 1 each, whatever m_tran.Quantity holds.
                    transRequest.Add(
                        new IO.Swagger.Model.AddTransactionRequestModel()
                    {
                        AssetId = m_Item,
                        AssetTransCost = Convert.ToDouble(m_tran.TransCost),
                        AssetTransDate = DateTime.UtcNow,
                        LocationId = m_tran.LocationId,
                        TrackbyId = m_tran.TrackbyId,
                        TransactionQuantity = Convert.ToDouble(1d),
                        UserId = WtPpcUtility.UserLoggedOn.UserID,
                        TrackByParameters = tbList,
                        SupplierId = m_supplier,
                        CustomerId = m_customer,
                        EmployeeId = m_employee,
                        TransactionRecordSource = System.Net.Dns.GetHostName(),
                        AlternateUnitOfMeasureId = m_uomId,
                        UomId = m_uomId
                    });

                }
            }

            // A null response, or one with neither data nor messages, counts as failure and
            // throws.
            var response = api.PublicTransactionsPerformTransactionAddMultiple(transRequest);
            if (response == null || (response.Data == null && response.Messages == null))
            {
                throw new Exception(WtLanguageStrings.MOBILEINVENTORY_PPC_ADD_TRANS_ERROR);
            }
            // Only the first message is checked. A status other than 200 throws its text as an
            // ApiException.
            if (response.Messages != null && response.Messages.Count > 0 && response.Messages[0].HttpStatusCode != 200)
            {
                throw new ApiException(response.Messages[0].Message);
            }
            // CommitAdd either returns true or throws; it has no false path.
            bSuccessful = true;
            return bSuccessful;
        }
    }
}
