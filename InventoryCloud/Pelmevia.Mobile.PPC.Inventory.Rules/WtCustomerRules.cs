/*
 * Resolves customer numbers for inventory transactions: it looks first in the local SQL CE
 * customer table, then asks the online customer API, and creates the customer online and locally
 * when the logged-on user is allowed to and agrees. ProcessCustomer drives the flow: it decides
 * whether a customer is needed, checks the number's length, calls CustomerExists, and falls back
 * to a Yes/No prompt and AddCustomer. AddCustomer stores new local rows with SyncStatus 1, and
 * ClearNewRecordBit later rewrites such a row with SyncStatus 0.
 */
using System;

using Pelmevia.Generated;
using Pelmevia.DataAccess.SqlCe;
using Pelmevia.Rules;
using sz.WindowsCE.Forms;
using Pelmevia.Mobile.Resources;
using Pelmevia.Mobile.PPC.Utility;

using IO.Swagger.Api;
using IO.Swagger.Client;
using IO.Swagger.Model;
using System.Data.SqlServerCe;
using System.Windows.Forms;
using OpenNETCF.Windows.Forms;
using IO.Swagger;

using PelmeviaMobile.Core;

namespace Pelmevia.Mobile.PPC.Inventory.Rules
{
    /// <summary>
    /// Holds no state; only CustomerValid needs an instance, and the other methods are static.
    /// </summary>
    public class WtCustomerRules
    {
        public WtCustomerRules()
        {
        }
        /// <summary>
        /// Accepts a number whose trimmed length is from 1 to 31, so "  A12 " passes with length 3
        /// and "   " fails; a null argument throws from Trim.
        /// </summary>
        public bool CustomerValid(string CustomerNumber)
        {
            if (CustomerNumber.Trim().Length > 0 && CustomerNumber.Trim().Length <= 31)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Returns the local row when one is found. Otherwise it asks the API for an exact match on
        /// the trimmed number, builds an unsaved WtCustomer from the first hit and runs
        /// HiddenDownload before returning it. Any exception, including one from indexing an empty
        /// or null Data list, is swallowed and null is returned.
        /// </summary>
        public static WtCustomer CustomerExists(String CustomerNumber)
        {
            try
            {
                WtCustomer recCustomer = new WtCustomer();
                // Clears the default keys so the retrieve matches on customer_number alone.
                recCustomer.ClearKeys();
                recCustomer.AddKeyField(WtCustomer.cnCustomerNumber);
                recCustomer.CustomerNumber = CustomerNumber;
                if (recCustomer.Retrieve(WtPpcUtility.cn, null))
                {
                    return recCustomer;
                }
                else
                {
                    // check online for the customer
                    var apiInstance = new PublicCustomerApi(MobileApi.ApiClient);

                    // The local lookup above used the untrimmed number, while the API is given the
                    // trimmed one.
                    PelmeviaResultOfListOfCustomerSearchModel result = apiInstance.PublicCustomerGetCustomerExact(CustomerNumber.Trim());

                    if (result == null || (result.Data == null && result.Messages == null))
                    {
                        return null;
                    }
                    else if (result.Data[0].CustomerId.HasValue && result.Data[0].CustomerId > 0)
                    {
                        recCustomer = new WtCustomer();
                        recCustomer.CustomerId = result.Data[0].CustomerId ?? default(int);
                        recCustomer.CustomerNumber = result.Data[0].CustomerNumber;

                        // need to save down the customer
                        WtSyncRules.HiddenDownload();

                        return recCustomer;
                    }
                }
            }
            catch (Exception)
            {
            }

            return null;
        }

        /// <summary>
        /// Creates the customer through the API first and writes the local row only after the call
        /// succeeds, using the id the server returns. A failure throws before any insert. Only the
        /// first message's status is checked, and 200 counts as success.
        /// </summary>
        public static WtCustomer AddCustomer(string CustomerNumber, string FirstName, string LastName)
        {
            var apiInstance = new PublicCustomerApi(MobileApi.ApiClient);

            CustomerModel cust = new CustomerModel();

            cust.CustomerNumber = CustomerNumber;
            cust.CustomerFirstName = FirstName;
            cust.CustomerLastName = LastName;

            PelmeviaResultOfCustomerModel result = apiInstance.PublicCustomerPost(cust);

            if (result == null || (result.Data == null && result.Messages == null))
            {
                throw new Exception(WtLanguageStrings.MOBILEINVENTORY_PPC_FAIL_TO_CREATE_NEW_CUSTOMER);
            }
            else if (result.Messages != null && result.Messages.Count > 0 && result.Messages[0].HttpStatusCode != 200)
            {
                throw new Pelmevia.Mobile.PPC.Utility.ApiException(result.Messages[0].Message);
            }

            WtCustomer recCust = new WtCustomer();
            recCust.CustomerId = result.Data.CustomerId.Value;
            recCust.CustomerNumber = CustomerNumber;
            recCust.CustomerFirstName = FirstName;
            recCust.CustomerLastName = LastName;
            recCust.CompanyName = "";
            // Marks the row as created on the device; ClearNewRecordBit sets it back to 0.
            recCust.SyncStatus = 1;
            recCust.Insert(WtPpcUtility.cn, null);

            return recCust;
        }

        /// <summary>
        /// Reloads the local row by customer number, copies the name and company fields from
        /// recCust, sets SyncStatus to 0 and updates the row. It returns false when no row matches
        /// or when any step throws, and the exception is discarded.
        /// </summary>
        public static bool ClearNewRecordBit(WtCustomer recCust)
        {
            bool bok = false;
            try
            {
                WtCustomer recCust2 = new WtCustomer();
                recCust2.AddKeyField(WtCustomer.cnCustomerNumber);
                recCust2.CustomerNumber = recCust.CustomerNumber;
                if (recCust2.Retrieve(WtPpcUtility.cn, null))
                {
                    recCust2.CustomerNumber = recCust.CustomerNumber;
                    recCust2.CustomerFirstName = recCust.CustomerFirstName;
                    recCust2.CustomerLastName = recCust.CustomerLastName;
                    recCust2.CompanyName = recCust.CompanyName;
                    recCust2.SyncStatus = 0;
                    recCust2.Update(WtPpcUtility.cn, null);
                    bok = true;
                }

            }
            catch (Exception ex)
            {
                string err = ex.Message;
            }

            return bok;
        }

        /// <summary>
        /// This overload always checks the item's customer track-by.
        /// </summary>
        public static int ProcessCustomer(SqlCeTransaction trans, WtItem recItem, string sCustomer)
        {
            return ProcessCustomer(trans, recItem, sCustomer, true);
        }
        // make sure that customer and service order are already validated
        public static int ProcessCustomer(SqlCeTransaction trans, WtItem recItem, string sCustomer, bool bCheckTrackBy)
        {
            WtCustomer recCust = new WtCustomer();
            // A customer is needed when the item is tracked by customer (only if bCheckTrackBy is
            // set) or when a non-empty customer string is given; otherwise no lookup or prompt
            // happens.
            bool bCreateTrans = false;

            // determine if we are trackbyed
            if ((bCheckTrackBy) && (WtTrackByRules.IsTrackBy(recItem, WtTrackbyTypeId.Customer)))
            {
                bCreateTrans = true;
            }
            if (sCustomer != "")
            {
                bCreateTrans = true;
            }
            
            if (bCreateTrans)
            {
                // trackby length
                if (!WtTrackByRules.TrackLengthValid(sCustomer))
                {
                    throw new Exception(WtLanguageStrings.MOBILEINVENTORY_PPC_CUSTOMER_NOTVALID);
                }

                recCust = CustomerExists(sCustomer);
                if (recCust == null)
                {
                    // check if user can create a new customer
                    if (WtPpcUtility.UserLoggedOn.CanNewCustomer == true)
                    {
                        // Only an explicit No aborts; Yes creates the customer online and locally
                        // with blank names.
                        if (MessageBox.Show(WtLanguageStrings.MOBILEINVENTORY_PPC_CUSTOMER_NOTEXISTS +
                            " " + WtLanguageStrings.MOBILEINVENTORY_PPC_NEWCUSTOMER_PROMPT + " " + sCustomer + "?",
                            WtLanguageStrings.MOBILEINVENTORY_PPC_ERROR_TITLE,
                            MessageBoxButtons.YesNo, MessageBoxIcon.Question,
                            MessageBoxDefaultButton.Button1).Equals(DialogResult.No))
                        {
                            throw new Exception(WtLanguageStrings.MOBILEINVENTORY_PPC_CUSTOMER_NOTEXISTS);
                        }

                        recCust = WtCustomerRules.AddCustomer(sCustomer, "", "");
                    }
                    else
                    {
                        // Users without CanNewCustomer get this error instead of a prompt.
                        throw new Exception(WtLanguageStrings.MOBILEINVENTORY_PPC_NOT_NEW_CUSTOMER);
                    }
                }
            }
            // When no customer was needed, this returns the CustomerId of the fresh, unpopulated
            // WtCustomer made at the start.
            return recCust.CustomerId;
        }
    }
}
