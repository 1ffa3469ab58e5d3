//
// Quantity rules class containing static methods to valid quantity entries namely.
//
using System;
using Pelmevia.Generated;
using Pelmevia.Mobile.PPC.Utility;
using Pelmevia.Mobile.Resources;
using IO.Swagger.Model;

namespace Pelmevia.Mobile.PPC.Inventory.Rules
{
    public class WtQuantityRules
    {
        public WtQuantityRules()
        {
        }

        /// <summary>
        /// Reports whether the text parses as a decimal under the current culture by attempting
        /// Convert.ToDecimal and catching any failure. A null string converts to zero and so counts
        /// as valid, while "" or "abc" returns false.
        /// </summary>
        public bool validValue(string qty)
        {
            try
            {
                Convert.ToDecimal(qty);
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Applies the general range check first. When serial-number tracking is requested, it then
        /// narrows the accepted value to exactly 1, or to 0 on Audit and Adjust forms. For example,
        /// "2" passes the general check on an Audit form but returns false here.
        /// </summary>
        public bool validRange(WtFormType form, String qty, bool bTrakSN)
        {
            bool valid = validRange(form, qty);
            if (valid)
                if (bTrakSN)
                    try
                    {
                        decimal lqty = Convert.ToDecimal(qty);
                        if (lqty.Equals(1))
                        {
                            valid = true;
                        }
                        else if (form == WtFormType.Audit || form == WtFormType.Adjust)
                        {
                            if (lqty.Equals(0))
                            {
                                valid = true;
                            }
                            else
                            {
                                valid = false;
                            }
                        }
                        else
                        {
                            valid = false;
                        }
                    }
                    catch (Exception) { }
            return valid;
        }

        /// <summary>
        /// Rejects unparsable and negative input. Zero is accepted only on Audit and Adjust forms,
        /// so "0" is true for Audit but false for CheckIn, while any positive value such as "3.5"
        /// is true on every form.
        /// </summary>
        public bool validRange(WtFormType form, String qty)
        {
            if (!validValue(qty))
            {
                return false;
            }

            decimal dQty = Convert.ToDecimal(qty);
            if (dQty >= 0)
            {
                if (form == WtFormType.Audit || form == WtFormType.Adjust)
                {
                    return true;
                }
                else if (dQty > (decimal)0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Runs the checks from general to specific, so the first failure decides which localized
        /// error message is thrown. It then stores the parsed quantity on the transaction before
        /// handing it to WtInventoryRules.ProcessRemainingQty.
        /// </summary>
        public void ProcessQuantity(WtFormType form, WtItem recItem,
            AdjustTypeFlags typ, String sQty, ref WtTran tran)
        {
            // Validate and process the current quantity transaction
            if (!validValue(sQty))
            {
                throw new Exception(WtLanguageStrings.MOBILEINVENTORY_PPC_QTY_NOTVALID);
            }
            if (!validRange(form, sQty))
            {
                throw new Exception(WtLanguageStrings.MOBILEINVENTORY_PPC_QTY_NOTINRANGE);
            }
            // Passing false skips the serial-number narrowing, so this call applies the same rules
            // as the range check before it.
            if (!validRange(form, sQty, false))
            {
                throw new Exception(WtLanguageStrings.MOBILEINVENTORY_PPC_QTY_NOT1);
            }

            tran.Quantity = Convert.ToDecimal(sQty);

            WtInventoryRules.ProcessRemainingQty(form, recItem, typ, tran);
        }

        /// <summary>
        /// Runs the same validation sequence fixed to the CheckIn form, so zero is rejected with
        /// the range message. It only sets the quantity and does no remaining-quantity processing.
        /// </summary>
        public void ProcessCheckInQuantity(WtItem recItem, String sQty, ref WtTran tran)
        {
            // Validate and process the current quantity transaction
            if (!validValue(sQty))
            {
                throw new Exception(WtLanguageStrings.MOBILEINVENTORY_PPC_QTY_NOTVALID);
            }
            if (!validRange(WtFormType.CheckIn, sQty))
            {
                throw new Exception(WtLanguageStrings.MOBILEINVENTORY_PPC_QTY_NOTINRANGE);
            }
            if (!validRange(WtFormType.CheckIn, sQty, false))
            {
                throw new Exception(WtLanguageStrings.MOBILEINVENTORY_PPC_QTY_NOT1);
            }

            tran.Quantity = Convert.ToDecimal(sQty);
        }
    }
}
