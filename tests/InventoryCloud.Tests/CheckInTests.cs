/*
 * Xunit tests for check-in. Each test opens a LoggedOnProgram, makes check-outs straight through
 * WifiApi on the shared MobileApi client, then drives CheckInForm field by field with
 * CheckOutTests.Enter. The assertions read on-hand quantities, checked-out totals from
 * item_inventory, the checkouts and trans tables, and the server's request log.
 * TestSupport.WhenShown answers a dialog such as FromLocationForm or SignatureCapture that opens
 * while its second argument runs. The check-outs are made inside the using block, while the
 * logged-on program exists.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using IO.Swagger.Api;
using IO.Swagger.Model;
using Pelmevia.Mobile.ImageCapture;
using Pelmevia.Mobile.PPC.Inventory;
using Pelmevia.Mobile.PPC.Utility;
using Xunit;

namespace InventoryCloud.Tests
{
    /// <summary>
    /// Check-in (CheckInForm, quick and batch, and FromLocationForm), driven through the screen against the server
    /// stand-in after check-outs made through the server, the program logged on as admin.
    /// </summary>
    public class CheckInTests
    {
        [Fact]
        public void AQuickCheckInReturnsTheQuantityToTheChosenLocationAndClearsTheCustomersCheckOut()
        {
            using (LoggedOnProgram program = new LoggedOnProgram())
            {
                CheckOut(1, 1, 4);   // 4 WIDGET-100 from A-01 to CUST-001
                List<string> messages = CheckOutTests.Run(new CheckInForm { Quick = true }, form =>
                {
                    CheckOutTests.Enter(form, "AssigneeEdit", "CUST-001");
                    CheckOutTests.Enter(form, "ItemEdit", "WIDGET-100");
                    CheckOutTests.Enter(form, "LocationEdit", "A-02");
                    CheckOutTests.Enter(form, "QuantityEdit", "4");
                });

                Assert.Empty(messages);
                // Location 1 keeps 96 (100 before, less the 4 checked out), because the check-in
                // puts the 4 at location 2 instead, which goes from 0 to 4.
                Assert.Equal(96, program.OnHand(1, 1));
                Assert.Equal(4, program.OnHand(1, 2));
                // The check-out must be gone both from the item_inventory total and from the
                // checkouts table.
                Assert.Equal(0, CheckedOut(program, 1, 1));
                Assert.Empty(program.Server.Query("SELECT * FROM checkouts"));
                // The type 301 row written by this check-in must carry the destination (2) as
                // location_id, the origin (1) as other_location_id, and customer 1.
                var tran = program.Server.Query("SELECT location_id, other_location_id, customer_id, trans_qty FROM trans WHERE trans_type = 301")[0];
                Assert.Equal(new[] { 2, 1, 1 }, new[] { tran.Int("location_id"), tran.Int("other_location_id"), tran.Int("customer_id") });
            }
        }

        [Fact]
        public void AnAmbiguousOriginAsksForTheFromLocationAndTheRetrySucceeds()
        {
            using (LoggedOnProgram program = new LoggedOnProgram())
            {
                // Two check-outs of the same item to the same customer, from A-01 and from N-01,
                // leave the origin open, so the form has to ask for it through FromLocationForm.
                CheckOut(1, 1, 2);   // from A-01
                CheckOut(1, 4, 2);   // from N-01
                List<string> messages = CheckOutTests.Run(new CheckInForm { Quick = true }, form =>
                {
                    CheckOutTests.Enter(form, "AssigneeEdit", "CUST-001");
                    CheckOutTests.Enter(form, "ItemEdit", "WIDGET-100");
                    CheckOutTests.Enter(form, "LocationEdit", "A-02");
                    // The handler is armed first; entering the quantity is what brings
                    // FromLocationForm up, and the handler answers with A-01 on Main Warehouse.
                    TestSupport.WhenShown<FromLocationForm>(from =>
                    {
                        CheckOutTests.Enter(from, "SiteEdit", "Main Warehouse");
                        CheckOutTests.Enter(from, "LocationEdit", "A-01");
                    }, () => CheckOutTests.Enter(form, "QuantityEdit", "2"));
                });

                Assert.Empty(messages);
                Assert.Equal(2, program.OnHand(1, 2));
                // Only the A-01 check-out is cleared; the N-01 one keeps its 2.
                Assert.Equal(0, CheckedOut(program, 1, 1));
                Assert.Equal(2, CheckedOut(program, 1, 4));
            }
        }

        [Fact]
        public void ABatchOfTwoRowsWithADrawnSignatureIsCheckedInInOneCall()
        {
            using (LoggedOnProgram program = new LoggedOnProgram())
            {
                CheckOut(1, 1, 3);   // WIDGET-100
                CheckOut(7, 1, 5);   // BOLT-700
                CheckOutTests.RequireSignature();
                StringWriter log = new StringWriter();
                // The server log is captured so that the check-in requests can be counted below.
                program.Server.Log = log;
                List<string> messages = CheckOutTests.Run(new CheckInForm(), form =>
                {
                    CheckOutTests.Enter(form, "AssigneeEdit", "CUST-001");
                    CheckOutTests.Enter(form, "ItemEdit", "WIDGET-100");
                    CheckOutTests.Enter(form, "LocationEdit", "A-02");
                    CheckOutTests.Enter(form, "QuantityEdit", "3");
                    CheckOutTests.Enter(form, "ItemEdit", "BOLT-700");
                    CheckOutTests.AssertOneRowEach(form, "AssigneeEdit", "ItemEdit", "SiteEdit", "LocationEdit", "QuantityEdit");
                    CheckOutTests.Enter(form, "LocationEdit", "A-02");
                    CheckOutTests.Enter(form, "QuantityEdit", "5");
                    Assert.Equal(new[] { "5", "3" }, CheckOutTests.Quantities(form));   // the newest row first
                    // Sign answers the signature screen that the commit opens; after the commit
                    // the item list must be empty.
                    TestSupport.WhenShown<SignatureCapture>(CheckOutTests.Sign, () => TestSupport.Click(form, "CommitButton_Click"));
                    Assert.Empty(TestSupport.Field<ListView>(form, "ItemListView").Items);
                });

                Assert.Empty(messages);
                Assert.Equal(3, program.OnHand(1, 2));
                // Location 2 must have held 200 of item 7 for this to read 205 once the 5 come
                // back.
                Assert.Equal(205, program.OnHand(7, 2));
                Assert.Empty(program.Server.Query("SELECT * FROM checkouts"));
                // Exactly one logged line names check-in-add-transaction, so both rows went up in
                // a single request.
                Assert.Single(log.ToString().Split('\n'), line => line.Contains("check-in-add-transaction"));
                var rows = program.Server.Query("SELECT signature_id FROM trans WHERE trans_type = 301");
                Assert.Equal(2, rows.Count);
                // Both transactions point at one stored signature with a positive id, so the
                // drawing was saved once and shared.
                Assert.True(rows[0].Int("signature_id") > 0);
                Assert.Equal(rows[0].Int("signature_id"), rows[1].Int("signature_id"));
                Assert.NotEmpty((byte[])program.Server.Query("SELECT signature FROM signature WHERE signature_id = @p0", rows[0].Int("signature_id"))[0]["signature"]);
            }
        }

        [Fact]
        public void AnUploadedSignatureIsStoredOnTheServer()
        {
            using (LoggedOnProgram program = new LoggedOnProgram())
            {
                int nSignatureId;
                // Uploads the bytes through WtSignatureRules directly, without a screen; the call
                // must report success.
                Assert.True(new Pelmevia.Mobile.PPC.Inventory.Rules.WtSignatureRules(1).InsertSignature(new byte[] { 1, 2, 3 }, null, out nSignatureId));

                // Reading row [0] relies on the table holding no signature before this upload.
                Assert.Equal(new byte[] { 1, 2, 3 }, (byte[])program.Server.Query("SELECT signature FROM signature")[0]["signature"]);
            }
        }

        [Fact]
        public void AnUnknownCustomerIsRefused()
        {
            using (new LoggedOnProgram())
            {
                // CUST-999 is not among the customers, so leaving the field is enough to raise the
                // message.
                List<string> messages = CheckOutTests.Run(new CheckInForm { Quick = true }, form => CheckOutTests.Enter(form, "AssigneeEdit", "CUST-999"));

                Assert.Equal(new[] { "Customer is not valid." }, messages.Distinct());   // shown again each time the field is left
            }
        }

        /// <summary>Checks a quantity of a plain item out of a location to CUST-001 through the server.</summary>
        static void CheckOut(int nItemId, int nLocationId, double dQuantity)
        {
            // The check-out goes straight to the server, not through a screen, always to customer
            // 1 (CUST-001 here) and without a signature.
            new WifiApi(MobileApi.ApiClient).WifiCheckOutAddTransaction(new CheckOutWithSignatureRequestModel
            {
                CheckOutRequestModelList = new List<CheckOutTransactionRequestModel>
                {
                    new CheckOutTransactionRequestModel { AssetId = nItemId, LocationId = nLocationId, CustomerId = 1, TransactionQuantity = dQuantity }
                }
            });
        }

        /// <summary>The server's checked-out quantity of an item that left a location.</summary>
        static double CheckedOut(LoggedOnProgram program, int nItemId, int nLocationId)
        {
            // TOTAL gives 0.0 instead of NULL when no row matches, so a fully checked-in item
            // reads as 0 and row [0] always exists.
            return program.Server.Query("SELECT TOTAL(checkout_qty) AS qty FROM item_inventory WHERE item_id = @p0 AND location_id = @p1", nItemId, nLocationId)[0].Double("qty");
        }
    }
}
