/*
 * Builds an assembly request for one item from a transaction, a trackby list, the device host name
 * and the logged-on user's working sites, then sends it to the process-order API to auto-build the
 * assembly. A missing or empty response throws; otherwise the caller gets the API's messages when
 * the first one reports a non-200 status, and an empty list otherwise.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Data.SqlServerCe;

using IO.Swagger.Model;
using IO.Swagger.Api;
using Pelmevia.Generated;
using Pelmevia.Mobile.PPC.Utility;
using Pelmevia.Mobile;
using Pelmevia.Mobile.Resources;

namespace Pelmevia.Mobile.PPC.Inventory.Rules
{
    public class WtBuildRules
    {
        private int m_ItemId;
        private Dictionary<string,string> m_tbList;
        private WtTran m_tran;

        /// <summary>
        /// Trackby keys become strings, e.g. 7 becomes "7", to fit the request's string-keyed
        /// dictionary; a null tbList throws in the loop.
        /// </summary>
        public WtBuildRules(WtTran tran, int item, Dictionary<int, string> tbList)
        {
            m_tran = tran;
            m_ItemId = item;
            m_tbList = new Dictionary<string, string>();

            foreach(KeyValuePair<int,string> pair in tbList)
            {
                m_tbList.Add(pair.Key.ToString(), pair.Value);
            }
        }

        public List<WtResult> CommitBuild(SqlCeTransaction trans)
        {
            List<WtResult> wtMessages = new List<WtResult>();
            PublicItemProcessOrderApi api = new PublicItemProcessOrderApi(MobileApi.ApiClient);

            AssembleRequestModel body = new AssembleRequestModel();
            body.AssemblyItemId = m_ItemId;
            body.Cost = Convert.ToDouble(m_tran.TransCost);
            body.LocationId =m_tran.LocationId;
            body.Quantity = Convert.ToDouble(m_tran.Quantity);
            body.Trackbys = m_tbList;
            body.RecordSource = Dns.GetHostName();
            body.WorkingSiteIds = WtPpcUtility.UserLoggedOn.WorkingSites;

            PelmeviaResultOfProcessOrderResponseModel apiResult = api.PublicItemProcessOrderAutoBuildAssembly(body);

            if (apiResult == null || (apiResult.Data==null && apiResult.Messages==null))
            {
                throw new Exception(WtLanguageStrings.MOBILEINVENTORY_PPC_BUILD_TRANS_ERROR);
            }

            // Only the first message's status is checked, so a list whose first entry is 200 falls
            // through to the empty result.
            if(apiResult.Messages != null && apiResult.Messages.Count > 0 && apiResult.Messages[0].HttpStatusCode != 200)
            {
                return apiResult.Messages;
            }

            return wtMessages;
        }
    }
}
