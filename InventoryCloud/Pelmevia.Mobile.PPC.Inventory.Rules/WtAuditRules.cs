/*
 * Sends a single audit count for one item and location to the public audit API, and offers two
 * lookups of audit windows in the local database. CommitAudit builds its request from the WtTran
 * given to the constructor and throws when the response is empty or reports an error.
 * AuditWindowExists and SiteInAuditWindow are static and use no instance state.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlServerCe;
using Pelmevia.DataAccess.SqlCe;
using Pelmevia.Generated;
using Pelmevia.Mobile.PPC.Utility;
using Pelmevia.Mobile.Resources;

namespace Pelmevia.Mobile.PPC.Inventory.Rules
{
    public class WtAuditRules
    {
        int m_Item;
        Dictionary<string, string> m_tb;
        string m_sTranCode;
        WtTran m_tran;
        /// <summary>
        /// Passed through unchanged as TransactAsWhole in the audit request.
        /// </summary>
        bool m_transactAsWhole;

        public WtAuditRules(int item,
                          Dictionary<int, string> tbList,
                          string sTranCode,
                          WtTran trans,
                          bool bTransactAsWhole)
        {
            m_Item = item;
            m_tb = new Dictionary<string, string>();
            // Trackby IDs become string keys, the form sent as TrackByParameters.
            foreach (KeyValuePair<int, string> pair in tbList)
            {
                m_tb.Add(pair.Key.ToString(), pair.Value);
            }
            m_sTranCode = sTranCode;
            m_tran = trans;
            m_transactAsWhole = bTransactAsWhole;
        }

        public bool CommitAudit(SqlCeTransaction trans)
        {
            bool bSuccessful = false;

            IO.Swagger.Api.PublicAuditApi aapi = new IO.Swagger.Api.PublicAuditApi(MobileApi.ApiClient);

            List<IO.Swagger.Model.AuditCountRequestModel> auditRequest = new List<IO.Swagger.Model.AuditCountRequestModel>();
            // Only one count goes out per call. The counted quantity is m_tran.Quantity, converted
            // to a double.
            auditRequest.Add(new IO.Swagger.Model.AuditCountRequestModel()
            {
                AssetId = m_Item,
                AssetTransDate = DateTime.UtcNow,
                LocationId = m_tran.LocationId,
                TrackbyId = m_tran.TrackbyId,
                ActualQuantityCounted = Convert.ToDouble(m_tran.Quantity),
                UserId = WtPpcUtility.UserLoggedOn.UserID,
                TrackByParameters = m_tb,
                TransactAsWhole = m_transactAsWhole,
                TransactionRecordSource = System.Net.Dns.GetHostName()
            });

            var response = aapi.PublicAuditPerformTransactionAuditCountRule(auditRequest);
            // A null response, or one with no data and no messages, throws with the localized
            // audit error.
            if (response == null || (response.Data == null && response.Messages == null)) {
                throw new Exception(WtLanguageStrings.MOBILEINVENTORY_PPC_AUDIT_TRANS_ERROR);
            }
            // Only the first message's status is examined; a status other than 200 throws that
            // message as an ApiException.
            if (response.Messages != null && response.Messages.Count > 0 && response.Messages[0].HttpStatusCode != 200)
            {
                throw new ApiException(response.Messages[0].Message);
            }
            bSuccessful = true;
            return bSuccessful;
        }

        public static WtAuditWindow AuditWindowExists(string AuditWindowName)
        {
            try
            {
                WtAuditWindow aw = new WtAuditWindow();
                // The window is looked up by name rather than by its default key. The keys are
                // cleared and audit_window_name is made the only key before Retrieve.
                aw.ClearKeys();
                aw.AddKeyField("audit_window_name");
                aw.AuditWindowName = AuditWindowName;
                // Returns the filled record on a match. A miss, or any exception during the
                // lookup, yields null.
                if (aw.Retrieve(WtPpcUtility.cn, null))
                {
                    return aw;
                }
            }
            catch (Exception)
            {
                //assume not found
            }
            return null;
        }
        public static bool SiteInAuditWindow(int auditWindowId, int siteId)
        {
            // Queries the audit_window_site table for a row that matches both the window and the
            // site. Any matching row means the site belongs to the window.
            WtSqlSelect sql = new WtSqlSelect();
            sql.AddFromTable("audit_window_site");
            sql.AddSelectColumn("site_id");
            sql.AddWhereCriteria("site_id", "=", siteId);
            sql.AddWhereCriteria("audit_window_id", "=", auditWindowId);

            WtSqlResults results = sql.ExecuteSql();

            if (results.RowCount > 0)
            {
                return true;
            }
            return false;
        }

    }
}
