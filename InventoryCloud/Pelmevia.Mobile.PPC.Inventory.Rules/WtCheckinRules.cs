/*
 * Builds a check-in request for one item from a pending transaction and sends it to the web API,
 * either alone or batched with others under one signature. The constructor copies the item,
 * transaction and trackby values into a CheckInTransactionRequestModel once, and SetFromLocation
 * is the only later change that reaches that model. CommitCheckInSingle posts that one model. The
 * static CommitCheckInPlural gathers the models of many instances into one signed request. Both
 * methods either return true or throw.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Data.SqlServerCe;
using System.Windows.Forms;
using System.Net;
using Pelmevia.Mobile.PPC.Utility;
using Pelmevia.Generated;
using Pelmevia.Utility;
using Pelmevia.Language;
using Pelmevia.Mobile.Resources;
using IO.Swagger.Api;
using IO.Swagger.Model;

namespace Pelmevia.Mobile.PPC.Inventory.Rules
{
    public class WtCheckinRules
    {
        private WtItem m_Item;
        private Dictionary<string, string> m_tb;
        private WtTran m_tran;
        /// <summary>
        /// This is the request that both commit methods send; it is filled in the constructor and
        /// changed afterwards only by SetFromLocation.
        /// </summary>
        CheckInTransactionRequestModel commitModel;
          
        public WtItem Item
        {
            get { return m_Item; }
        }

        public Dictionary<string, string> Trackbys
        {
            get { return m_tb; }
        }

        public WtTran Transaction
        {
            get { return m_tran; }
        }

        /// <summary>
        /// The location is set on both the transaction and the request, because the request took
        /// its own copy of LocationId at construction and would otherwise keep the old value.
        /// </summary>
        public void SetFromLocation(int fromLocationId)
        {
            m_tran.LocationId = fromLocationId;
            commitModel.LocationId = fromLocationId;
        }

        /// <summary>
        /// Full constructor.
        /// </summary>
        /// <param name="item">Item being transacted</param>
        /// <param name="tran">Pending transaction already created by OK screen</param>
        public WtCheckinRules(WtItem item, Dictionary<int, string> tbList,
            int customer, int supplier, int employee, WtTran tran)
        {
            m_Item = item;
            m_tran = tran;
            m_tb = new Dictionary<string, string>();
            // Integer keys become strings for the request; for example, key 12 becomes "12".
            foreach (KeyValuePair<int, string> kvp in tbList)
            {
                m_tb.Add(kvp.Key.ToString(), kvp.Value);
            }

            // AssetTransDate is taken in UTC when this object is built, not when it is committed,
            // and TransactionRecordSource is the device's host name.
            this.commitModel = new CheckInTransactionRequestModel()
            {
                 AssetId = m_Item.ItemId,
                 CustomerId = customer,
                 MoveToLocation = new AssetTransactionLogicalLocation() { LocationId = m_tran.OtherLocationId }, //move to location can be null so we use it as the other location
                 SupplierId = supplier,
                 EmployeeId = employee,
                 AssetTransDate = DateTime.UtcNow,
                 LocationId = m_tran.LocationId,
                 TrackbyId = m_tran.TrackbyId,
                 TransactionQuantity = Convert.ToDouble(m_tran.Quantity),
                 UserId = WtPpcUtility.UserLoggedOn.UserID,
                 TrackByParameters = m_tb,
                 TransactAsWhole = true,
                 TransactionRecordSource = Dns.GetHostName(),
            };
        }

        public bool CommitCheckInSingle(SqlCeTransaction trans)
        {

            PublicTransactionsApi api = new PublicTransactionsApi(MobileApi.ApiClient);
            var models = new List<CheckInTransactionRequestModel>();
            models.Add(commitModel);
            // The endpoint takes a list, so the single model is sent as a list of one.
            var apiResults = api.PublicTransactionsCheckInAddTransaction(models);
            //we must be logged in if not, it should raise an error
              if(apiResults == null || (apiResults.Data == null && apiResults.Messages == null))
                throw new Exception(WtLanguageStrings.MOBILEINVENTORY_PPC_CHECKIN_TRANS_ERROR);
            else if (apiResults.Messages != null && apiResults.Messages.Count > 0 && apiResults.Messages[0].HttpStatusCode != (int)System.Net.HttpStatusCode.OK)
                throw new ApiException(apiResults.Messages[0].Message, apiResults.Messages[0].ResultCode); 
            
            // Reached only when no error was found; of the returned messages, only the first one's
            // status is checked.
            return true;
        }

        public static bool CommitCheckInPlural(SqlCeTransaction trans, System.Collections.ArrayList multipleTrans, string signature)
        {
            bool bOk = false;
            WifiApi api = new WifiApi(MobileApi.ApiClient);
            CheckInWithSignatureRequestModel model = new CheckInWithSignatureRequestModel();
            List<CheckInTransactionRequestModel> commitModels = new List<CheckInTransactionRequestModel>();
            // Each element must be a WtCheckinRules; any other type in the list makes the foreach
            // cast throw.
            foreach (WtCheckinRules item in multipleTrans)
                commitModels.Add(item.commitModel);

            model.CheckInRequestModelList = commitModels;
            model.Signature = signature;
                 var apiResults = api.WifiCheckInAddTransaction(model);
            //we must be logged in if not, it should raise an error
            if (apiResults == null || (apiResults.Data == null && apiResults.Messages == null))
                throw new Exception(WtLanguageStrings.MOBILEINVENTORY_PPC_CHECKIN_TRANS_ERROR);
            if (apiResults.Messages != null && apiResults.Messages.Count > 0 )
            {
                // Unlike the single path, every message is checked, and all messages whose status
                // is not 200 are passed together to one ApiException.
                if (apiResults.Messages.Any(x => x.HttpStatusCode != (int)System.Net.HttpStatusCode.OK))
                {
                    throw new ApiException(apiResults.Messages.Where(x => x.HttpStatusCode != (int)System.Net.HttpStatusCode.OK).ToList());
                }
                
            }
            // Set only after all checks pass, so the method never returns false.
            bOk = true;

            return bOk;
        }


    }

}
