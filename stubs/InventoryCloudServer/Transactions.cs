// Stand-in for the tenant's InventoryCloud server: the transaction history (trans), paged as the details screen
// reads it. The transaction endpoints themselves (add, remove, move, adjust, audit, check-in, check-out, auto-build,
// receive, pick, unpick) each go in a file of their own, Transactions.<Name>.cs, as [ServerPath] methods of this
// partial class using the helpers of Inventory.cs; until then their paths answer 501.
using System.Collections.Generic;
using System.Text;
using IO.Swagger.Model;

namespace InventoryCloudServer
{
    public partial class Server
    {
        static string TransTypeDescription(int nTransType)
        {
            switch (nTransType)
            {
                case 100: return "Add";
                case 110: return "Receive";
                case 150: return "Dispose";
                case 160: return "Remove";
                case 163: return "Pick";
                case 165: return "Remove Kit";
                case 170: return "Ship";
                case 200: return "Move In";
                case 250: return "Move Out";
                case 301: return "Check In (Customer)";
                case 302: return "Check In (Employee)";
                case 303: return "Check In (Supplier)";
                case 351: return "Check Out (Customer)";
                case 352: return "Check Out (Employee)";
                case 353: return "Check Out (Supplier)";
                case 400: return "Adjust In";
                case 450: return "Adjust Out";
                case 455: return "Adjust";
                case 550: return "Audit Reconcile";
                case 570: return "Audit Count";
                case 700: return "Build";
                case 750: return "Build Component";
                default: return ((WtTransType)nTransType).ToString();
            }
        }

        /// <summary>
        /// Transactions matching an InventorySearch (ItemId, LocationId, WorkingSites, track-by values), newest
        /// first, one page (Page from 0) of parms.max_query_size rows.
        /// </summary>
        [ServerPath("transactions/search-transactions")]
        [ServerPath("transactions/get-item-transactions")]
        object SearchTransactions(Call call)
        {
            InventorySearch search = call.Read<InventorySearch>();
            List<object> args = new List<object>();
            StringBuilder sbWhere = new StringBuilder(" WHERE 1 = 1");
            if ((search.ItemId ?? 0) > 0)
            {
                args.Add(search.ItemId.Value);
                sbWhere.Append(" AND tr.item_id = @p" + (args.Count - 1));
            }
            if ((search.LocationId ?? 0) > 0)
            {
                args.Add(search.LocationId.Value);
                sbWhere.Append(" AND tr.location_id = @p" + (args.Count - 1));
            }
            sbWhere.Append(IdFilter("l.site_id", search.WorkingSites));
            if (search.Trackby != null)
            {
                foreach (KeyValuePair<string, string> trackby in search.Trackby)
                {
                    int nType;
                    if (int.TryParse(trackby.Key, out nType) && !string.IsNullOrEmpty(trackby.Value))
                    {
                        args.Add(NormalizeTrackbyValue(nType, trackby.Value));
                        sbWhere.Append(" AND (t.trackby_type_id IS NULL OR t.trackby_type_id <> " + nType + " OR t.trackby_value = @p" + (args.Count - 1) + ")");
                    }
                }
            }
            int nPageSize = MaxQuerySize();
            int nPage = search.Page ?? 0;
            string sSql = "SELECT tr.id, tr.item_id, tr.trans_type, tr.trans_date, tr.trans_qty, item.item_number, item.item_description, l.location_code, s.site_name, t.trackby_type_id, t.trackby_value "
                + "FROM trans tr JOIN item ON item.item_id = tr.item_id LEFT JOIN locations l ON l.location_id = tr.location_id LEFT JOIN sites s ON s.site_id = l.site_id "
                + "LEFT JOIN trackbys t ON t.trackby_id = tr.trackby_id AND tr.trackby_id <> 0"
                + sbWhere + " ORDER BY tr.trans_date DESC, tr.id DESC LIMIT " + nPageSize + " OFFSET " + (nPage < 0 ? 0 : nPage) * nPageSize;

            List<ItemTransactionModel> transactions = new List<ItemTransactionModel>();
            foreach (Row row in m_store.Query(sSql, args.ToArray()))
            {
                ItemTransactionModel model = new ItemTransactionModel
                {
                    AssetTransactionId = row.Int("id"),
                    AssetId = row.Int("item_id"),
                    AssetTag = row.Text("item_number"),
                    AssetDescription = row.Text("item_description"),
                    TransTypeDescription = TransTypeDescription(row.Int("trans_type")),
                    TransDate = row.Date("trans_date"),
                    Quantity = row.Double("trans_qty"),
                    SiteName = row.Text("site_name"),
                    LocationCode = row.Text("location_code"),
                    RequiredTrackby = ItemTrackbyTypes(row.Int("item_id"))
                };
                SetTrackbyValue(row.Int("trackby_type_id"), row.Text("trackby_value"), v => model.SerialNumber = v, v => model.Lot = v, v => model.DateCode = v);
                transactions.Add(model);
            }
            return Reply<PelmeviaResultOfListOfItemTransactionModel>(transactions);
        }
    }
}
