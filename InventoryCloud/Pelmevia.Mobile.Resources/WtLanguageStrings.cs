/*
 * Serves user-facing text for the mobile inventory client through static read-only properties:
 * error and warning messages, prompts, button captions, field labels, column headers and window
 * titles. Each property passes its own key to FoundInHash, which reads the shared Hashtable
 * m_htLanguageStrings. When that lookup returns an empty string, the property falls back to a
 * hard-coded English default. The table is a public static field that other code fills or
 * replaces, and while it is null every property returns its default. Nothing is cached, so a newly
 * assigned table takes effect on the next property read; ProductName is a separate static value
 * kept alongside.
 */
using System;
using System.Collections;

namespace Pelmevia.Mobile.Resources
{
    /// <summary>
    /// All members are static, so the class acts as a process-wide text provider: callers read
    /// properties on the type itself, and an instance holds nothing of its own.
    /// </summary>
    public class WtLanguageStrings
    {
        /// <summary>
        /// Does no work, because the table and the product name are static fields shared by every
        /// caller whether or not an instance exists.
        /// </summary>
        public WtLanguageStrings()
        {
        }

        /// <summary>
        /// Maps key strings to translated text. It starts null, which FoundInHash treats as having
        /// no translations, so all properties return their defaults until some code assigns a
        /// table. Each stored value must be non-null, because FoundInHash calls ToString on it;
        /// non-string values are accepted and turned into text that way.
        /// </summary>
        public static Hashtable m_htLanguageStrings = null;
        /// <summary>
        /// Backing field for ProductName. It starts empty rather than null, so reading the property
        /// before any assignment gives an empty string rather than null.
        /// </summary>
        private static string m_ProductName = "";

        /// <summary>
        /// Plain accessor pair over m_ProductName with no checks; whatever is assigned, null
        /// included, comes back unchanged on the next read.
        /// </summary>
        public static string ProductName
        {
            get { return m_ProductName; }
            set { m_ProductName = value; }
        }

        /// <summary>
        /// Returns the table's text for sKey, or an empty string when the table is missing or lacks
        /// the key. Every property tests the result with Length &gt; 0, so an empty return is the
        /// single signal that selects the built-in default. Key matching follows whatever equality
        /// comparer the Hashtable was created with.
        /// </summary>
        public static String FoundInHash(String sKey)
        {
            // The null test must come first: && skips ContainsKey when no table is assigned, so an
            // unset table gives the not-found result instead of a NullReferenceException. sKey
            // itself must not be null, because Hashtable.ContainsKey throws ArgumentNullException
            // for a null key.
            if (m_htLanguageStrings != null && m_htLanguageStrings.ContainsKey(sKey))
                return m_htLanguageStrings[sKey].ToString().Replace("\\n", "\n");

            // Reached when the table is null or has no entry for the key. A present entry whose
            // text is empty also produces an empty string, from the line above, so callers cannot
            // tell the two cases apart.
            return "";
        }

        //Error messages on the device
        //-------------------------------------------------------------------
        public static String MOBILEINVENTORY_PPC_ERROR_TITLE
        {
            // This getter shows the pattern every property in the class repeats: look up a key,
            // return the table text if it is non-empty, otherwise return the literal default. The
            // lookup runs on each read, so text a caller stored earlier keeps its old value after
            // the table changes.
            get
            {
                // The key is a separate string literal, not derived from the property name.
                // Renaming the property leaves the lookup intact, but editing this literal cuts
                // the link to every existing translation for it.
                String sString = FoundInHash("MOBILEINVENTORY_PPC_ERROR_TITLE");

                // Tests Length > 0 instead of null, because FoundInHash returns an empty string,
                // never null, on a miss. The same test also rejects an entry stored as empty text:
                // a table mapping this key to an empty string still yields the default below, so a
                // translation cannot blank out this text.
                if (sString.Length > 0) { return sString; }

                // Returned whenever the table is unset or holds no usable text for the key,
                // including at start-up before any table is loaded.
                return "Inventory Cloud";
            }
        }

        /// <summary>
        /// Here, as in the rest of the class, the key is spelled exactly like the property name, so
        /// a maintainer can find the table entry for a property by its name alone.
        /// </summary>
        public static String MOBILEINVENTORY_PPC_FAIL_TO_CREATE_NEW_LOC
        {
            get
            {
                String sString = FoundInHash("MOBILEINVENTORY_PPC_FAIL_TO_CREATE_NEW_LOC");

                if (sString.Length > 0) { return sString; }

                // The default has no format placeholders and no line breaks, so a caller can show
                // it exactly as returned.
                return "Failed to create new location.";
            }
        }

        /// <summary>
        /// The default names Yes and No as the choices. A translation must keep naming the buttons
        /// that the showing dialog offers, because nothing here ties the wording to the buttons.
        /// </summary>
        public static String MOBILEINVENTORY_PPC_WARNING_OVER_RECEIVED
        {
            get
            {
                String sString = FoundInHash("MOBILEINVENTORY_PPC_WARNING_OVER_RECEIVED");

                if (sString.Length > 0) { return sString; }

                return "Warning: This transaction is about to receive more than the quantity on order. Click Yes to allow the transaction, No to Cancel.";
            }
        }

        /// <summary>
        /// Error counterpart of the over-received warning above: it describes the same situation,
        /// but the wording offers no choice. The two have separate keys, so each can be translated
        /// on its own.
        /// </summary>
        public static String MOBILEINVENTORY_PPC_ERROR_OVER_RECEIVED
        {
            get
            {
                String sString = FoundInHash("MOBILEINVENTORY_PPC_ERROR_OVER_RECEIVED");

                if (sString.Length > 0) { return sString; }

                return "Error: This transaction is about to receive more than the quantity on order and you are not allowed to over receive.";
            }
        }

        /// <summary>
        /// Mirrors the over-received warning with picking in place of receiving, including the Yes
        /// and No button names in the text.
        /// </summary>
        public static String MOBILEINVENTORY_PPC_WARNING_OVER_PICKED
        {
            get
            {
                String sString = FoundInHash("MOBILEINVENTORY_PPC_WARNING_OVER_PICKED");

                if (sString.Length > 0) { return sString; }

                return "Warning: This transaction is about to pick more than the quantity on order. Click Yes to allow the transaction, No to Cancel.";
            }
        }

        /// <summary>
        /// Its key differs from the matching warning's only in ERROR versus WARNING. A slip between
        /// the two literals would fetch the other message without any error being raised.
        /// </summary>
        public static String MOBILEINVENTORY_PPC_ERROR_OVER_PICKED
        {
            get
            {
                String sString = FoundInHash("MOBILEINVENTORY_PPC_ERROR_OVER_PICKED");

                if (sString.Length > 0) { return sString; }

                return "Error: This transaction is about to pick more than the quantity on order and you are not allowed to over pick.";
            }
        }

        /// <summary>
        /// First of three parallel create-failure messages, for customer, supplier and employee.
        /// Each has its own key and default, so translating one leaves the others on their English
        /// text.
        /// </summary>
        public static String MOBILEINVENTORY_PPC_FAIL_TO_CREATE_NEW_CUSTOMER
        {
            get
            {
                String sString = FoundInHash("MOBILEINVENTORY_PPC_FAIL_TO_CREATE_NEW_CUSTOMER");

                if (sString.Length > 0) { return sString; }

                return "Failed to create new customer.";
            }
        }

        public static String MOBILEINVENTORY_PPC_FAIL_TO_CREATE_NEW_SUPPLIER
        {
            get
            {
                String sString = FoundInHash("MOBILEINVENTORY_PPC_FAIL_TO_CREATE_NEW_SUPPLIER");

                if (sString.Length > 0) { return sString; }

                return "Failed to create new supplier.";
            }
        }

        /// <summary>
        /// Completes the customer, supplier and employee trio of create-failure messages; the
        /// sentence shape matches the other two.
        /// </summary>
        public static String MOBILEINVENTORY_PPC_FAIL_TO_CREATE_NEW_EMPLOYEE
        {
            get
            {
                String sString = FoundInHash("MOBILEINVENTORY_PPC_FAIL_TO_CREATE_NEW_EMPLOYEE");

                if (sString.Length > 0) { return sString; }

                return "Failed to create new employee.";
            }
        }

        /// <summary>
        /// Duplicate-number message for customers. The supplier and employee versions that follow
        /// use the same sentence with only the record kind changed, each under its own key.
        /// </summary>
        public static String MOBILEINVENTORY_PPC_CUSTOMER_ALREADY_EXIST
        {
            get
            {
                String sString = FoundInHash("MOBILEINVENTORY_PPC_CUSTOMER_ALREADY_EXIST");

                if (sString.Length > 0) { return sString; }

                return "Failed to create the customer. The customer number already exists in the database.";
            }
        }

        public static String MOBILEINVENTORY_PPC_SUPPLIER_ALREADY_EXIST
        {
            get
            {
                String sString = FoundInHash("MOBILEINVENTORY_PPC_SUPPLIER_ALREADY_EXIST");

                if (sString.Length > 0) { return sString; }

                return "Failed to create the supplier. The supplier number already exists in the database.";
            }
        }

        public static String MOBILEINVENTORY_PPC_EMPLOYEE_ALREADY_EXIST
        {
            get
            {
                String sString = FoundInHash("MOBILEINVENTORY_PPC_EMPLOYEE_ALREADY_EXIST");

                if (sString.Length > 0) { return sString; }

                return "Failed to create the employee. The employee number already exists in the database.";
            }
        }

        /// <summary>
        /// Instructional text that names the OK button; a translation should name the same button
        /// that the calling screen actually shows.
        /// </summary>
        public static String MOBILEINVENTORY_PPC_SELECT_ONE_RECORD
        {
            get
            {
                String sString = FoundInHash("MOBILEINVENTORY_PPC_SELECT_ONE_RECORD");

                if (sString.Length > 0) { return sString; }

                return "Please select a record from the list and click OK.";
            }
        }

        /// <summary>
        /// The default is a question that names the Yes button. Nothing here checks whether a
        /// translated value keeps a question form that fits a Yes/No dialog.
        /// </summary>
        public static String MOBILEINVENTORY_PPC_DO_YOU_WANT_TO_REDO_KIT_ITEM
        {
            get
            {
                String sString = FoundInHash("MOBILEINVENTORY_PPC_DO_YOU_WANT_TO_REDO_KIT_ITEM");

                if (sString.Length > 0) { return sString; }

                return "Are you sure you want to undo all the transactions for this item in the kit?. Click Yes to undo all transactions of this item in the kit.";
            }
        }

        /// <summary>
        /// No placeholder, so the location's name cannot be inserted into this text; any name shown
        /// with it has to be joined by the caller.
        /// </summary>
        public static String MOBILEINVENTORY_PPC_LOCATION_ALREADY_EXIST
        {
            get
            {
                String sString = FoundInHash("MOBILEINVENTORY_PPC_LOCATION_ALREADY_EXIST");

                if (sString.Length > 0) { return sString; }

                return "This location already exists.";
            }
        }

        /// <summary>
        /// Separate key from MOBILEINVENTORY_PPC_ITEM_NOTVALID further down, even though both
        /// report a bad item, so the two can carry different translations.
        /// </summary>
        public static String MOBILEINVENTORY_PPC_NEWITEM_INVALID_ITEM
        {
            get
            {
                String sString = FoundInHash("MOBILEINVENTORY_PPC_NEWITEM_INVALID_ITEM");

                if (sString.Length > 0) { return sString; }

                return "Invalid item number.";
            }
        }

        /// <summary>
        /// Related in meaning to MOBILE_INVENTORY_PPC_SPECIFY_FROM_TITLE near the end of the class.
        /// That key spells the prefix as MOBILE_INVENTORY with an extra underscore, so a search for
        /// one prefix will not find both.
        /// </summary>
        public static String MOBILEINVENTORY_PPC_FROM_LOCATION_REQUIRED
        {
            get
            {
                String sString = FoundInHash("MOBILEINVENTORY_PPC_FROM_LOCATION_REQUIRED");

                if (sString.Length > 0) { return sString; }

                return "Please specify the from location or cancel the transaction.";
            }
        }

        /// <summary>
        /// The key starts with MOBILE_PPC rather than MOBILEINVENTORY_PPC. Table entries must use
        /// this exact prefix, otherwise the lookup misses and the English default is shown.
        /// </summary>
        public static String MOBILE_PPC_SIGNATURE_BLANK
        {
            get
            {
                String sString = FoundInHash("MOBILE_PPC_SIGNATURE_BLANK");

                if (sString.Length > 0) { return sString; }

                return "You cannot leave this screen until you capture a signature.";
            }
        }

        /// <summary>
        /// Plain fallback sentence; like every other property, a translated entry replaces it
        /// entirely rather than being combined with it.
        /// </summary>
        public static String MOBILEINVENTORY_PPC_SIGNATURE_ERROR
        {
            get
            {
                String sString = FoundInHash("MOBILEINVENTORY_PPC_SIGNATURE_ERROR");

                if (sString.Length > 0) { return sString; }

                return "There was an error saving the signature.";
            }
        }

        /// <summary>
        /// The trackby wording exists only in the default text; the key carries no parameter, so
        /// the same sentence is used whichever values were selected.
        /// </summary>
        public static String MOBILEINVENTORY_PPC_TRACKBY_USED
        {
            get
            {
                String sString = FoundInHash("MOBILEINVENTORY_PPC_TRACKBY_USED");

                if (sString.Length > 0) { return sString; }

                return "The selected trackby values are already part of the kit.";
            }
        }

        /// <summary>
        /// Another key with the shorter MOBILE_PPC prefix, which table authors must copy exactly.
        /// </summary>
        public static String MOBILE_PPC_VALIDATION_NO_VALUE
        {
            get
            {
                String sString = FoundInHash("MOBILE_PPC_VALIDATION_NO_VALUE");

                if (sString.Length > 0) { return sString; }

                // Composite format text with one placeholder, {0}, which a caller fills, for
                // example String.Format(text, "Lot") gives Please fill out Lot. A translated value
                // must keep {0} and add no higher index, because String.Format throws
                // FormatException when an index exceeds the number of arguments supplied.
                return "Please fill out {0}.";
            }
        }

        public static String MOBILEINVENTORY_PPC_ERROR_RETRIEVE_USERINFO
        {
            get
            {
                String sString = FoundInHash("MOBILEINVENTORY_PPC_ERROR_RETRIEVE_USERINFO");

                if (sString.Length > 0) { return sString; }

                return "Error retrieving user info.";
            }
        }

        /// <summary>
        /// MOBILEINVENTORY_PPC_SYNC_FAIL further down has the same sentence, prefixed with two
        /// asterisks, under a different key. Changing one entry in the table does not change the
        /// other.
        /// </summary>
        public static String MOBILEINVENTORY_PPC_ERROR_DOWNLOAD_DB
        {
            get
            {
                String sString = FoundInHash("MOBILEINVENTORY_PPC_ERROR_DOWNLOAD_DB");

                if (sString.Length > 0) { return sString; }

                return "Failed to download cached database.";
            }
        }

        /// <summary>
        /// No placeholder for a cause, so whatever detail explains the failure has to be shown
        /// separately by the caller.
        /// </summary>
        public static String MOBILEINVENTORY_PPC_ERROR_SETTING_SECURITY
        {
            get
            {
                String sString = FoundInHash("MOBILEINVENTORY_PPC_ERROR_SETTING_SECURITY");

                if (sString.Length > 0) { return sString; }

                return "Failed to set security.";
            }
        }

        /// <summary>
        /// The key lacks any PPC prefix; it must appear in the table exactly as DEVICE_NAME_INVALID
        /// to be found.
        /// </summary>
        public static String DEVICE_NAME_INVALID
        {
            get
            {
                String sString = FoundInHash("DEVICE_NAME_INVALID");

                if (sString.Length > 0) { return sString; }

                // The two \n escapes give an empty line between the sentences. A table entry gets
                // the same layout by storing backslash-n pairs, which FoundInHash converts into
                // real newlines.
                return "The Device Name is invalid.\n\nPlease enter a different name to specify this device.";
            }
        }

        /// <summary>
        /// Needs two format arguments even though it shows three slots, because {0} appears twice.
        /// </summary>
        public static String DEVICE_NAME_SUGGESTION
        {
            get
            {
                String sString = FoundInHash("DEVICE_NAME_SUGGESTION");

                if (sString.Length > 0) { return sString; }

                // Example: String.Format(text, "Scanner1", "Scanner2") puts Scanner1 in both {0}
                // spots and Scanner2 in {1}. A translation may reuse or reorder the indexes freely
                // but must not go beyond {1}, or String.Format throws FormatException when given
                // two arguments.
                return "This device has previously used '{0}' for the Device Name.\n\nClick Yes to use: {0}\n\nClick No to continue with: {1}";
            }
        }

        /// <summary>
        /// Key uses an IPSYNC prefix, unlike its neighbours; the lookup depends only on this exact
        /// literal, not on any grouping by prefix.
        /// </summary>
        public static String IPSYNC_ERROR_VALIDATING_DEVICE_NAME
        {
            get
            {
                String sString = FoundInHash("IPSYNC_ERROR_VALIDATING_DEVICE_NAME");

                if (sString.Length > 0) { return sString; }

                return "Error validating Device Name.";
            }
        }

        /// <summary>
        /// MSG_ prefix key. The PO and Order # required messages are separate entries, so each
        /// needs its own translation.
        /// </summary>
        public static String MSG_PO_REQUIRED
        {
            get
            {
                String sString = FoundInHash("MSG_PO_REQUIRED");

                if (sString.Length > 0) { return sString; }

                return "PO field required.";
            }
        }

        public static String MSG_ORDERNO_REQUIRED
        {
            get
            {
                String sString = FoundInHash("MSG_ORDERNO_REQUIRED");

                if (sString.Length > 0) { return sString; }

                return "Order # field required.";
            }
        }

        /// <summary>
        /// Printer failure text with a general wording. MOBILEINVENTORY_PPC_PRINTER_CONNECT_FAILED
        /// further down is a separate key with different default wording, so the two can diverge in
        /// translation.
        /// </summary>
        public static String CONNECT_PRINTER_FAILED
        {
            get
            {
                String sString = FoundInHash("CONNECT_PRINTER_FAILED");

                if (sString.Length > 0) { return sString; }

                return "Failed to connect to printer. Please make sure your device can communicate with your printer.";
            }
        }

        /// <summary>
        /// Takes one format argument, the failure detail.
        /// </summary>
        public static String PRINT_RECEIPT_FAILED
        {
            get
            {
                String sString = FoundInHash("PRINT_RECEIPT_FAILED");

                if (sString.Length > 0) { return sString; }

                // The colon and space before {0} leave the inserted detail set off from the fixed
                // text. Example: String.Format(text, "timeout") yields Failed to print receipt :
                // timeout.
                return "Failed to print receipt : {0}";
            }
        }

        /// <summary>
        /// Short fixed sentence; the key and the default are the only two places this wording
        /// exists here.
        /// </summary>
        public static String MOBILEINVENTORY_PPC_DB_ERROR
        {
            get
            {
                String sString = FoundInHash("MOBILEINVENTORY_PPC_DB_ERROR");

                if (sString.Length > 0) { return sString; }

                return "PocketPC database error.";
            }
        }

        /// <summary>
        /// Starts a run of is-not-valid messages, one per field. None takes a placeholder, so the
        /// field name is fixed inside each default and each field needs its own translated entry.
        /// </summary>
        public static String MOBILEINVENTORY_PPC_SITE_NOTVALID
        {
            get
            {
                String sString = FoundInHash("MOBILEINVENTORY_PPC_SITE_NOTVALID");

                if (sString.Length > 0) { return sString; }

                return "Site is not valid.";
            }
        }

        /// <summary>
        /// Differs from the site message only by the To prefix in its wording and key; which one to
        /// show is up to the caller.
        /// </summary>
        public static String MOBILEINVENTORY_PPC_TO_SITE_NOTVALID
        {
            get
            {
                String sString = FoundInHash("MOBILEINVENTORY_PPC_TO_SITE_NOTVALID");

                if (sString.Length > 0) { return sString; }

                return "To Site is not valid.";
            }
        }

        /// <summary>
        /// The default spells out License Plate Number, while the matching column header later uses
        /// the short form LPN; they are independent keys.
        /// </summary>
        public static String MOBILEINVENTORY_PPC_LPN_NOTVALID
        {
            get
            {
                String sString = FoundInHash("MOBILEINVENTORY_PPC_LPN_NOTVALID");

                if (sString.Length > 0) { return sString; }

                return "License Plate Number is not valid.";
            }
        }

        public static String MOBILEINVENTORY_PPC_LOCATION_NOTVALID
        {
            get
            {
                String sString = FoundInHash("MOBILEINVENTORY_PPC_LOCATION_NOTVALID");

                if (sString.Length > 0) { return sString; }

                return "Location is not valid.";
            }
        }

        /// <summary>
        /// Destination counterpart of the location message above, kept as its own key.
        /// </summary>
        public static String MOBILEINVENTORY_PPC_TO_LOCATION_NOTVALID
        {
            get
            {
                String sString = FoundInHash("MOBILEINVENTORY_PPC_TO_LOCATION_NOTVALID");

                if (sString.Length > 0) { return sString; }

                return "To Location is not valid.";
            }
        }

        /// <summary>
        /// Customer, supplier and employee each get their own not-valid entry that follows the same
        /// pattern.
        /// </summary>
        public static String MOBILEINVENTORY_PPC_CUSTOMER_NOTVALID
        {
            get
            {
                String sString = FoundInHash("MOBILEINVENTORY_PPC_CUSTOMER_NOTVALID");

                if (sString.Length > 0) { return sString; }

                return "Customer is not valid.";
            }
        }

        public static String MOBILEINVENTORY_PPC_SUPPLIER_NOTVALID
        {
            get
            {
                String sString = FoundInHash("MOBILEINVENTORY_PPC_SUPPLIER_NOTVALID");

                if (sString.Length > 0) { return sString; }

                return "Supplier is not valid.";
            }
        }

        public static String MOBILEINVENTORY_PPC_EMPLOYEE_NOTVALID
        {
            get
            {
                String sString = FoundInHash("MOBILEINVENTORY_PPC_EMPLOYEE_NOTVALID");

                if (sString.Length > 0) { return sString; }

                return "Employee is not valid.";
            }
        }

        /// <summary>
        /// Separate from MOBILEINVENTORY_PPC_NEWITEM_INVALID_ITEM earlier; both report a bad item
        /// but can be translated differently.
        /// </summary>
        public static String MOBILEINVENTORY_PPC_ITEM_NOTVALID
        {
            get
            {
                String sString = FoundInHash("MOBILEINVENTORY_PPC_ITEM_NOTVALID");

                if (sString.Length > 0) { return sString; }

                return "Item is not valid.";
            }
        }

        /// <summary>
        /// The default spells out Unit of Measure, while the labels further down use the
        /// abbreviation UOM.
        /// </summary>
        public static String MOBILEINVENTORY_PPC_UOM_NOTVALID
        {
            get
            {
                String sString = FoundInHash("MOBILEINVENTORY_PPC_UOM_NOTVALID");

                if (sString.Length > 0) { return sString; }

                return "Unit of Measure is not valid.";
            }
        }

        /// <summary>
        /// The key says PO while the default text says Ref#. The user only ever sees the default or
        /// the table's value, never the key, so the two need not agree.
        /// </summary>
        public static String MOBILEINVENTORY_PPC_PO_NOTVALID
        {
            get
            {
                String sString = FoundInHash("MOBILEINVENTORY_PPC_PO_NOTVALID");

                if (sString.Length > 0) { return sString; }

                return "Ref# is not valid.";
            }
        }

        public static String MOBILEINVENTORY_PPC_LOT_NOTVALID
        {
            get
            {
                String sString = FoundInHash("MOBILEINVENTORY_PPC_LOT_NOTVALID");

                if (sString.Length > 0) { return sString; }

                return "Lot is not valid.";
            }
        }

        /// <summary>
        /// Trans Code wording also appears in MOBILEINVENTORY_PPC_TRANCODE_LABEL; the two keys are
        /// looked up independently.
        /// </summary>
        public static String MOBILEINVENTORY_PPC_TRANCODE_NOTVALID
        {
            get
            {
                String sString = FoundInHash("MOBILEINVENTORY_PPC_TRANCODE_NOTVALID");

                if (sString.Length > 0) { return sString; }

                return "Trans Code is not valid.";
            }
        }

        /// <summary>
        /// The default names the field adjust reason, while the later label key is REASON with the
        /// short text Reason.
        /// </summary>
        public static String MOBILEINVENTORY_PPC_REASON_NOTVALID
        {
            get
            {
                String sString = FoundInHash("MOBILEINVENTORY_PPC_REASON_NOTVALID");

                if (sString.Length > 0) { return sString; }

                return "The adjust reason is not valid.";
            }
        }

        public static String MOBILEINVENTORY_PPC_DATECODE_NOTVALID
        {
            get
            {
                String sString = FoundInHash("MOBILEINVENTORY_PPC_DATECODE_NOTVALID");

                if (sString.Length > 0) { return sString; }

                return "Date code is not valid.";
            }
        }

        /// <summary>
        /// Serial # in the default matches the wording of the serial label and column header,
        /// though all three are separate entries.
        /// </summary>
        public static String MOBILEINVENTORY_PPC_SERIALNO_NOTVALID
        {
            get
            {
                String sString = FoundInHash("MOBILEINVENTORY_PPC_SERIALNO_NOTVALID");

                if (sString.Length > 0) { return sString; }

                return "Serial # is not valid.";
            }
        }

        /// <summary>
        /// General quantity message; the more specific range, equal-to-one and non-discrete
        /// quantity cases have their own keys further down.
        /// </summary>
        public static String MOBILEINVENTORY_PPC_QTY_NOTVALID
        {
            get
            {
                String sString = FoundInHash("MOBILEINVENTORY_PPC_QTY_NOTVALID");

                if (sString.Length > 0) { return sString; }

                return "Quantity is not valid.";
            }
        }

        /// <summary>
        /// The key names cost, but the default text is generic and expects the field name as its
        /// first argument.
        /// </summary>
        public static String MOBILEINVENTORY_PPC_COST_NOTVALID
        {
            get
            {
                String sString = FoundInHash("MOBILEINVENTORY_PPC_COST_NOTVALID");

                if (sString.Length > 0) { return sString; }

                // {0} opens the sentence, so the caller's argument leads. Example:
                // String.Format(text, "Cost") gives Cost Invalid. Valid value can only be a
                // number. A translation must still include {0} exactly once or more, with no
                // higher index.
                return "{0} Invalid. Valid value can only be a number";
            }
        }

        /// <summary>
        /// Names the field and tells the user what to do, in two sentences; no argument is
        /// inserted.
        /// </summary>
        public static String MOBILEINVENTORY_PPC_SITE_BLANK
        {
            get
            {
                String sString = FoundInHash("MOBILEINVENTORY_PPC_SITE_BLANK");

                if (sString.Length > 0) { return sString; }

                return "Site field is empty. Please enter a Site.";
            }
        }

        /// <summary>
        /// Start of the blank-number trio for customer, supplier and employee, each under its own
        /// key.
        /// </summary>
        public static String MOBILEINVENTORY_PPC_CUSTOMER_NUMBER_BLANK
        {
            get
            {
                String sString = FoundInHash("MOBILEINVENTORY_PPC_CUSTOMER_NUMBER_BLANK");

                if (sString.Length > 0) { return sString; }

                return "Customer Number cannot be blank.";
            }
        }

        public static String MOBILEINVENTORY_PPC_SUPPLIER_NUMBER_BLANK
        {
            get
            {
                String sString = FoundInHash("MOBILEINVENTORY_PPC_SUPPLIER_NUMBER_BLANK");

                if (sString.Length > 0) { return sString; }

                return "Supplier Number cannot be blank.";
            }
        }

        public static String MOBILEINVENTORY_PPC_EMPLOYEE_NUMBER_BLANK
        {
            get
            {
                String sString = FoundInHash("MOBILEINVENTORY_PPC_EMPLOYEE_NUMBER_BLANK");

                if (sString.Length > 0) { return sString; }

                return "Employee Number cannot be blank.";
            }
        }

        /// <summary>
        /// Fixed message for an equal source and destination; the comparison itself happens
        /// elsewhere, and this property only supplies the wording.
        /// </summary>
        public static String MOBILEINVENTORY_PPC_FROM_AND_TO_THE_SAME
        {
            get
            {
                String sString = FoundInHash("MOBILEINVENTORY_PPC_FROM_AND_TO_THE_SAME");

                if (sString.Length > 0) { return sString; }

                return "The From and To locations cannot be the same.";
            }
        }

        /// <summary>
        /// One sentence covers both a missing site and missing access, so the text alone does not
        /// tell the user which case applied.
        /// </summary>
        public static String MOBILEINVENTORY_PPC_SITE_NOTEXISTS
        {
            get
            {
                String sString = FoundInHash("MOBILEINVENTORY_PPC_SITE_NOTEXISTS");

                if (sString.Length > 0) { return sString; }

                return "Site does not exist or you do not have security access to this site.";
            }
        }

        /// <summary>
        /// Start of a run of does-not-exist messages, one per record kind, each looked up under its
        /// own key.
        /// </summary>
        public static String MOBILEINVENTORY_PPC_LPN_NOTEXISTS
        {
            get
            {
                String sString = FoundInHash("MOBILEINVENTORY_PPC_LPN_NOTEXISTS");

                if (sString.Length > 0) { return sString; }

                return "License Plate Number does not exist.";
            }
        }

        public static String MOBILEINVENTORY_PPC_LOCATION_NOTEXISTS
        {
            get
            {
                String sString = FoundInHash("MOBILEINVENTORY_PPC_LOCATION_NOTEXISTS");

                if (sString.Length > 0) { return sString; }

                return "Location does not exist.";
            }
        }

        public static String MOBILEINVENTORY_PPC_SUPPLIER_NOTEXISTS
        {
            get
            {
                String sString = FoundInHash("MOBILEINVENTORY_PPC_SUPPLIER_NOTEXISTS");

                if (sString.Length > 0) { return sString; }

                return "Supplier does not exist.";
            }
        }

        public static String MOBILEINVENTORY_PPC_CUSTOMER_NOTEXISTS
        {
            get
            {
                String sString = FoundInHash("MOBILEINVENTORY_PPC_CUSTOMER_NOTEXISTS");

                if (sString.Length > 0) { return sString; }

                return "Customer does not exist.";
            }
        }

        public static String MOBILEINVENTORY_PPC_EMPLOYEE_NOTEXISTS
        {
            get
            {
                String sString = FoundInHash("MOBILEINVENTORY_PPC_EMPLOYEE_NOTEXISTS");

                if (sString.Length > 0) { return sString; }

                return "Employee does not exist.";
            }
        }

        /// <summary>
        /// Shorter not-found wording than its neighbours; PO and order number have separate keys
        /// with parallel texts.
        /// </summary>
        public static String MOBILEINVENTORY_PPC_PO_NOTEXISTS
        {
            get
            {
                String sString = FoundInHash("MOBILEINVENTORY_PPC_PO_NOTEXISTS");

                if (sString.Length > 0) { return sString; }

                return "PO not found.";
            }
        }

        public static String MOBILEINVENTORY_PPC_ORDER_NOTEXISTS
        {
            get
            {
                String sString = FoundInHash("MOBILEINVENTORY_PPC_ORDER_NOTEXISTS");

                if (sString.Length > 0) { return sString; }

                return "Order number not found.";
            }
        }

        /// <summary>
        /// Item counterpart of the not-found run; it differs from MOBILEINVENTORY_PPC_ITEM_NOTVALID
        /// in key and wording.
        /// </summary>
        public static String MOBILEINVENTORY_PPC_ITEM_NOTEXISTS
        {
            get
            {
                String sString = FoundInHash("MOBILEINVENTORY_PPC_ITEM_NOTEXISTS");

                if (sString.Length > 0) { return sString; }

                return "Item not found.";
            }
        }

        /// <summary>
        /// The default ends with a colon and has no placeholder, so the new location's name must be
        /// appended by the caller after the returned text. A translation should end in a way that
        /// still reads well with a name added after it.
        /// </summary>
        public static String MOBILEINVENTORY_PPC_NEWLOCATION_PROMPT
        {
            get
            {
                String sString = FoundInHash("MOBILEINVENTORY_PPC_NEWLOCATION_PROMPT");

                if (sString.Length > 0) { return sString; }

                return "Do you want to add this new location:";
            }
        }

        /// <summary>
        /// Same trailing-colon shape as the location prompt, for suppliers.
        /// </summary>
        public static String MOBILEINVENTORY_PPC_NEWSUPPLIER_PROMPT
        {
            get
            {
                String sString = FoundInHash("MOBILEINVENTORY_PPC_NEWSUPPLIER_PROMPT");

                if (sString.Length > 0) { return sString; }

                return "Do you want to add this new supplier:";
            }
        }

        /// <summary>
        /// Same trailing-colon shape, for customers.
        /// </summary>
        public static String MOBILEINVENTORY_PPC_NEWCUSTOMER_PROMPT
        {
            get
            {
                String sString = FoundInHash("MOBILEINVENTORY_PPC_NEWCUSTOMER_PROMPT");

                if (sString.Length > 0) { return sString; }

                return "Do you want to add this new customer:";
            }
        }

        /// <summary>
        /// Same trailing-colon shape, for employees; all four prompts are independent keys.
        /// </summary>
        public static String MOBILEINVENTORY_PPC_NEWEMPLOYEE_PROMPT
        {
            get
            {
                String sString = FoundInHash("MOBILEINVENTORY_PPC_NEWEMPLOYEE_PROMPT");

                if (sString.Length > 0) { return sString; }

                return "Do you want to add this new employee:";
            }
        }

        /// <summary>
        /// This default is the only one in its group without a closing period; the text is returned
        /// exactly as written.
        /// </summary>
        public static String MOBILEINVENTORY_PPC_ITEM_NOTINVENTORIED
        {
            get
            {
                String sString = FoundInHash("MOBILEINVENTORY_PPC_ITEM_NOTINVENTORIED");

                if (sString.Length > 0) { return sString; }

                return "Item is not inventoried";
            }
        }

        /// <summary>
        /// Needs four format arguments, {0} through {3}, given in the order total, processed,
        /// available, requested.
        /// </summary>
        public static String MOBILEINVENTORY_PPC_MSG_KIT_OVERFLOW_TOT_PROC_AVAIL_REQ
        {
            get
            {
                String sString = FoundInHash("MOBILEINVENTORY_PPC_MSG_KIT_OVERFLOW_TOT_PROC_AVAIL_REQ");

                if (sString.Length > 0) { return sString; }

                // The \n escapes put each figure on its own line. Example: String.Format(text, 10,
                // 8, 2, 5) gives one line each for Total Quantity = 10, Processed Quantity = 8,
                // Available Quantity = 2 and Requested Quantity = 5. A translation may move the
                // indexes but must not exceed {3}.
                return "Going over the kit limit. Would you like to keep this transaction? \nTotal Quantity = {0}\nProcessed Quantity = {1}\nAvailable Quantity = {2}\nRequested Quantity = {3}";
            }
        }

        /// <summary>
        /// One format argument for the kit identifier, plus a built-in line break.
        /// </summary>
        public static String MOBILEINVENTORY_PPC_MSG_KIT_COMPLETED_DO_YOU_WANT_TO_COMMIT
        {
            get
            {
                String sString = FoundInHash("MOBILEINVENTORY_PPC_MSG_KIT_COMPLETED_DO_YOU_WANT_TO_COMMIT");

                if (sString.Length > 0) { return sString; }

                // {0} sits mid-sentence and \n starts the commit question on a new line. The text
                // names OK and Cancel, so it belongs with a dialog offering those two buttons.
                return "The kit {0} is completed.\nDo you want to commit kit? Click OK to commit kit otherwise click Cancel.";
            }
        }

        /// <summary>
        /// Names Yes as continue and No as commit-and-end; a translation must preserve that
        /// mapping, because the meaning of the buttons is stated only in this text.
        /// </summary>
        public static String MOBILEINVENTORY_PPC_MSG_DO_YOU_WANT_TO_STILLGOING
        {
            get
            {
                String sString = FoundInHash("MOBILEINVENTORY_PPC_MSG_DO_YOU_WANT_TO_STILLGOING");

                if (sString.Length > 0) { return sString; }

                return "The kit is completed. Do you want process more quantities on this kit? Click Yes to continue or No to commit and end current kit processing.";
            }
        }

        /// <summary>
        /// Names OK as confirm-cancel and Cancel as stay, which is easy to invert in translation;
        /// the dialog's real behaviour is decided elsewhere.
        /// </summary>
        public static String MOBILEINVENTORY_PPC_MSG_ASK_LEAVING_KIT_NOW
        {
            get
            {
                String sString = FoundInHash("MOBILEINVENTORY_PPC_MSG_ASK_LEAVING_KIT_NOW");

                if (sString.Length > 0) { return sString; }

                return "You have not finished removing the kit yet. Click OK to confirm you would like to cancel removing the kit, otherwise click Cancel to stay.";
            }
        }

        /// <summary>
        /// The default ends with a colon and a space and has no placeholder, so it is meant to have
        /// the remaining quantity appended. Example: text + "4" reads Quantity remaining: 4. A
        /// translation should keep the trailing separator.
        /// </summary>
        public static String MOBILEINVENTORY_PPC_NOT_ENOUGH_QTY_IN_STOCK_REMAINING
        {
            get
            {
                String sString = FoundInHash("MOBILEINVENTORY_PPC_NOT_ENOUGH_QTY_IN_STOCK_REMAINING");

                if (sString.Length > 0) { return sString; }

                return "There is not enough quantity in stock to complete the transaction. Quantity remaining: ";
            }
        }

        /// <summary>
        /// Short fixed statement, separate from MOBILEINVENTORY_PPC_SERIALNO_NOTVALID.
        /// </summary>
        public static String MOBILEINVENTORY_PPC_SERIALNO_EXISTS
        {
            get
            {
                String sString = FoundInHash("MOBILEINVENTORY_PPC_SERIALNO_EXISTS");

                if (sString.Length > 0) { return sString; }

                return "Serial # already exists.";
            }
        }

        /// <summary>
        /// No bounds are inserted into the text; the valid range has to be shown by the caller if
        /// needed.
        /// </summary>
        public static String MOBILEINVENTORY_PPC_QTY_NOTINRANGE
        {
            get
            {
                String sString = FoundInHash("MOBILEINVENTORY_PPC_QTY_NOTINRANGE");

                if (sString.Length > 0) { return sString; }

                return "Quantity is not within the valid range.";
            }
        }

        /// <summary>
        /// Fixed rule text; the check against 1 happens in the calling code, not here.
        /// </summary>
        public static String MOBILEINVENTORY_PPC_QTY_NOT1
        {
            get
            {
                String sString = FoundInHash("MOBILEINVENTORY_PPC_QTY_NOT1");

                if (sString.Length > 0) { return sString; }

                return "Quantity must be equal to 1.";
            }
        }

        public static String MOBILEINVENTORY_PPC_ITEM_NOTONPO
        {
            get
            {
                String sString = FoundInHash("MOBILEINVENTORY_PPC_ITEM_NOTONPO");

                if (sString.Length > 0) { return sString; }

                return "Item is not on PO.";
            }
        }

        /// <summary>
        /// Long two-part default that also states the reason; it carries no placeholder for the
        /// item.
        /// </summary>
        public static String MOBILEINVENTORY_PPC_ITEM_NOTONORDER
        {
            get
            {
                String sString = FoundInHash("MOBILEINVENTORY_PPC_ITEM_NOTONORDER");

                if (sString.Length > 0) { return sString; }

                return "Item is not on Order or item is on a drop ship purchase order. Items that are on drop ship purchase orders can only fulfill on PC";
            }
        }

        /// <summary>
        /// Kit counterpart of the not-on-PO and not-on-order messages.
        /// </summary>
        public static String MOBILEINVENTORY_PPC_ITEM_NOTONKIT
        {
            get
            {
                String sString = FoundInHash("MOBILEINVENTORY_PPC_ITEM_NOTONKIT");

                if (sString.Length > 0) { return sString; }

                return "Item not part of this kit.";
            }
        }

        /// <summary>
        /// The key says PICK, but the default asks the user to enter a PO number.
        /// </summary>
        public static String MOBILEINVENTORY_PPC_PICK_A_PO
        {
            get
            {
                String sString = FoundInHash("MOBILEINVENTORY_PPC_PICK_A_PO");

                if (sString.Length > 0) { return sString; }

                return "Please enter PO number.";
            }
        }

        public static String MOBILEINVENTORY_PPC_PICK_A_ORDER
        {
            get
            {
                String sString = FoundInHash("MOBILEINVENTORY_PPC_PICK_A_ORDER");

                if (sString.Length > 0) { return sString; }

                return "Please enter an Order number.";
            }
        }

        /// <summary>
        /// Lists the accepted filter kinds inside the text, so a translation must carry the whole
        /// list; the property cannot build it from parts.
        /// </summary>
        public static String MOBILEINVENTORY_PPC_NO_FILTER_OPTION
        {
            get
            {
                String sString = FoundInHash("MOBILEINVENTORY_PPC_NO_FILTER_OPTION");

                if (sString.Length > 0) { return sString; }

                return "You must set either an item number, site and location, or container filter";
            }
        }

        /// <summary>
        /// Narrower than the previous filter message: only an item number filter is named.
        /// </summary>
        public static String MOBILEINVENTORY_PPC_NO_FILTER_REQUIRED
        {
            get
            {
                String sString = FoundInHash("MOBILEINVENTORY_PPC_NO_FILTER_REQUIRED");

                if (sString.Length > 0) { return sString; }

                return "You must set an item number filter to view transactions.";
            }
        }

        /// <summary>
        /// Generic fallback message with no detail slot.
        /// </summary>
        public static String MOBILEINVENTORY_PPC_ERROR_UNKNOWN
        {
            get
            {
                String sString = FoundInHash("MOBILEINVENTORY_PPC_ERROR_UNKNOWN");

                if (sString.Length > 0) { return sString; }

                return "Unknown error";
            }
        }

        /// <summary>
        /// The default names the product and describes a folder change. The key spelling must be
        /// copied exactly into the table for the lookup to succeed.
        /// </summary>
        public static String MOBILEINVENTORY_PPC_DATABASE_REGISTED_NEW_LOCATION
        {
            get
            {
                String sString = FoundInHash("MOBILEINVENTORY_PPC_DATABASE_REGISTED_NEW_LOCATION");

                if (sString.Length > 0) { return sString; }

                return "InventoryCloud is running from a different folder. This folder is now set as the current InventoryCloud folder.";
            }
        }

        /// <summary>
        /// Start of four not-allowed-to-create messages, for location, supplier, customer and
        /// employee. Each is a full paragraph with no placeholder.
        /// </summary>
        public static String MOBILEINVENTORY_PPC_NOT_NEW_LOCATION
        {
            get
            {
                String sString = FoundInHash("MOBILEINVENTORY_PPC_NOT_NEW_LOCATION");

                if (sString.Length > 0) { return sString; }

                return "The location you have entered does not exist in the database. And you are not allowed to create new locations. Please enter an existing location.";
            }
        }

        public static String MOBILEINVENTORY_PPC_NOT_NEW_SUPPLIER
        {
            get
            {
                String sString = FoundInHash("MOBILEINVENTORY_PPC_NOT_NEW_SUPPLIER");

                if (sString.Length > 0) { return sString; }

                return "The supplier you have entered does not exist in the database. And you are not allowed to create new suppliers. Please enter an existing supplier.";
            }
        }

        public static String MOBILEINVENTORY_PPC_NOT_NEW_CUSTOMER
        {
            get
            {
                String sString = FoundInHash("MOBILEINVENTORY_PPC_NOT_NEW_CUSTOMER");

                if (sString.Length > 0) { return sString; }

                return "The customer you have entered does not exist in the database. And you are not allowed to create new customers. Please enter an existing customer.";
            }
        }

        /// <summary>
        /// Last of the not-allowed-to-create messages; its wording follows the same three-sentence
        /// shape as the others.
        /// </summary>
        public static String MOBILEINVENTORY_PPC_NOT_NEW_EMPLOYEE
        {
            get
            {
                String sString = FoundInHash("MOBILEINVENTORY_PPC_NOT_NEW_EMPLOYEE");

                if (sString.Length > 0) { return sString; }

                return "The employee you have entered does not exist in the database. And you are not allowed to create new employee. Please enter an existing employee.";
            }
        }

        /// <summary>
        /// Ends with a colon, so it reads as a heading for a following list of fields.
        /// </summary>
        public static String MOBILEINVENTORY_PPC_ITEM_FILLOUT_LABEL
        {
            get
            {
                String sString = FoundInHash("MOBILEINVENTORY_PPC_ITEM_FILLOUT_LABEL");

                if (sString.Length > 0) { return sString; }

                return "Require the user to fill out:";
            }
        }

        /// <summary>
        /// Another colon-terminated heading; the capitalisation in the default is returned exactly
        /// as written.
        /// </summary>
        public static String MOBILEINVENTORY_PPC_ITEM_TRACKBY_LABEL
        {
            get
            {
                String sString = FoundInHash("MOBILEINVENTORY_PPC_ITEM_TRACKBY_LABEL");

                if (sString.Length > 0) { return sString; }

                return "Item To Be Tracked BY:";
            }
        }

        /// <summary>
        /// One format argument, the field name.
        /// </summary>
        public static String MOBILEINVENTORY_PPC_FIELD_REQUIRED
        {
            get
            {
                String sString = FoundInHash("MOBILEINVENTORY_PPC_FIELD_REQUIRED");

                if (sString.Length > 0) { return sString; }

                // {0} leads the sentence. Example: String.Format(text, "Lot") gives Lot is
                // required.
                return "{0} is required.";
            }
        }

        /// <summary>
        /// One format argument, the custom field name.
        /// </summary>
        public static String MOBILEINVENTORY_PPC_CUSTOM_FIELD_NOTVALID
        {
            get
            {
                String sString = FoundInHash("MOBILEINVENTORY_PPC_CUSTOM_FIELD_NOTVALID");

                if (sString.Length > 0) { return sString; }

                // Example: String.Format(text, "Color") gives Color value is not valid. A
                // translation must keep {0} and use no higher index.
                return "{0} value is not valid.";
            }
        }

        /// <summary>
        /// Names the allowed item kinds in the text itself; no argument is inserted.
        /// </summary>
        public static String MOBILEINVENTORY_PPC_EDITITEM_NOT_EDITABLE
        {
            get
            {
                String sString = FoundInHash("MOBILEINVENTORY_PPC_EDITITEM_NOT_EDITABLE");

                if (sString.Length > 0) { return sString; }

                return "Only inventory and assembly items can be edited on the device.";
            }
        }

        /// <summary>
        /// One format argument, the item kind that was refused.
        /// </summary>
        public static String MOBILEINVENTORY_PPC_ITEM_TYPE_NOT_ALLOW
        {
            get
            {
                String sString = FoundInHash("MOBILEINVENTORY_PPC_ITEM_TYPE_NOT_ALLOW");

                if (sString.Length > 0) { return sString; }

                // Example: String.Format(text, "Service") gives Service item is not allowed.
                // Please enter a valid item and try again.
                return "{0} item is not allowed. Please enter a valid item and try again.";
            }
        }

        /// <summary>
        /// Fixed duplicate-number message for items, parallel to the customer, supplier and
        /// employee duplicate messages earlier.
        /// </summary>
        public static String MOBILEINVENTORY_PPC_ITEM_ERROR_DUPLICATE_ITEM_NUMBER
        {
            get
            {
                String sString = FoundInHash("MOBILEINVENTORY_PPC_ITEM_ERROR_DUPLICATE_ITEM_NUMBER");

                if (sString.Length > 0) { return sString; }

                return "An item with the same item number already exists! Please enter a different item number and try again";
            }
        }

        /// <summary>
        /// Edit-failure message; the add-failure message that follows is a separate key.
        /// </summary>
        public static String MOBILEINVENTORY_PPC_ITEM_ERROR_EDIT
        {
            get
            {
                String sString = FoundInHash("MOBILEINVENTORY_PPC_ITEM_ERROR_EDIT");

                if (sString.Length > 0) { return sString; }

                return "There are errors when update this item.";
            }
        }

        public static String MOBILEINVENTORY_PPC_ITEM_ERROR_ADD
        {
            get
            {
                String sString = FoundInHash("MOBILEINVENTORY_PPC_ITEM_ERROR_ADD");

                if (sString.Length > 0) { return sString; }

                return "There are errors when add a new item.";
            }
        }

        /// <summary>
        /// Begins a run of defaults that open with two asterisks. They are literal characters
        /// returned as written, and a translated value shows them only if it includes them.
        /// </summary>
        public static String MOBILEINVENTORY_PPC_ITEM_UPDATE_ERROR
        {
            get
            {
                String sString = FoundInHash("MOBILEINVENTORY_PPC_ITEM_UPDATE_ERROR");

                if (sString.Length > 0) { return sString; }

                return "** Error updating item";
            }
        }

        /// <summary>
        /// One of a family of per-transaction error messages; each transaction kind has its own
        /// key, so a missing translation affects only that kind.
        /// </summary>
        public static String MOBILEINVENTORY_PPC_ADD_TRANS_ERROR
        {
            get
            {
                String sString = FoundInHash("MOBILEINVENTORY_PPC_ADD_TRANS_ERROR");

                if (sString.Length > 0) { return sString; }

                return "** Error performing Add Transaction.";
            }
        }

        public static String MOBILEINVENTORY_PPC_BUILD_TRANS_ERROR
        {
            get
            {
                String sString = FoundInHash("MOBILEINVENTORY_PPC_BUILD_TRANS_ERROR");

                if (sString.Length > 0) { return sString; }

                // The default text says Auto Build while the key says BUILD; only the default or
                // the table value reaches the user.
                return "** Error performing Auto Build Transaction.";
            }
        }

        public static String MOBILEINVENTORY_PPC_ADJUST_TRANS_ERROR
        {
            get
            {
                String sString = FoundInHash("MOBILEINVENTORY_PPC_ADJUST_TRANS_ERROR");

                if (sString.Length > 0) { return sString; }

                return "** Error performing Adjust Transaction.";
            }
        }

        public static String MOBILEINVENTORY_PPC_AUDIT_TRANS_ERROR
        {
            get
            {
                String sString = FoundInHash("MOBILEINVENTORY_PPC_AUDIT_TRANS_ERROR");

                if (sString.Length > 0) { return sString; }

                return "** Error performing Audit Transaction.";
            }
        }

        public static String MOBILEINVENTORY_PPC_CHECKIN_TRANS_ERROR
        {
            get
            {
                String sString = FoundInHash("MOBILEINVENTORY_PPC_CHECKIN_TRANS_ERROR");

                if (sString.Length > 0) { return sString; }

                return "** Error performing Check In Transaction.";
            }
        }

        public static String MOBILEINVENTORY_PPC_CHECKOUT_TRANS_ERROR
        {
            get
            {
                String sString = FoundInHash("MOBILEINVENTORY_PPC_CHECKOUT_TRANS_ERROR");

                if (sString.Length > 0) { return sString; }

                return "** Error performing Check Out Transaction.";
            }
        }

        public static String MOBILEINVENTORY_PPC_MOVE_TRANS_ERROR
        {
            get
            {
                String sString = FoundInHash("MOBILEINVENTORY_PPC_MOVE_TRANS_ERROR");

                if (sString.Length > 0) { return sString; }

                // The default ends with a period, unlike the ship message below; texts are
                // returned exactly as written.
                return "** Error performing Move Transaction.";
            }
        }

        public static String MOBILEINVENTORY_PPC_RECEIVE_TRANS_ERROR
        {
            get
            {
                String sString = FoundInHash("MOBILEINVENTORY_PPC_RECEIVE_TRANS_ERROR");

                if (sString.Length > 0) { return sString; }

                return "** Error performing Receive Transaction.";
            }
        }

        public static String MOBILEINVENTORY_PPC_REMOVE_TRANS_ERROR
        {
            get
            {
                String sString = FoundInHash("MOBILEINVENTORY_PPC_REMOVE_TRANS_ERROR");

                if (sString.Length > 0) { return sString; }

                return "** Error performing Remove Transaction.";
            }
        }

        public static String MOBILEINVENTORY_PPC_REVERSE_SHIP_TRANS_ERROR
        {
            get
            {
                String sString = FoundInHash("MOBILEINVENTORY_PPC_REVERSE_SHIP_TRANS_ERROR");

                if (sString.Length > 0) { return sString; }

                // Reverse-ship and ship messages are separate keys with nearly identical defaults.
                return "** Error performing reverse Ship Transaction.";
            }
        }

        public static String MOBILEINVENTORY_PPC_SHIP_TRANS_ERROR
        {
            get
            {
                String sString = FoundInHash("MOBILEINVENTORY_PPC_SHIP_TRANS_ERROR");

                if (sString.Length > 0) { return sString; }

                return "** Error performing Ship Transaction";
            }
        }

        /// <summary>
        /// Start of a run of retrieve-error messages, also prefixed with two asterisks.
        /// </summary>
        public static String MOBILEINVENTORY_PPC_CUSTOM_FIELD_RETRIEVE_ERROR
        {
            get
            {
                String sString = FoundInHash("MOBILEINVENTORY_PPC_CUSTOM_FIELD_RETRIEVE_ERROR");

                if (sString.Length > 0) { return sString; }

                return "** Error retrieving custom fields.";
            }
        }

        public static String MOBILEINVENTORY_PPC_ITEM_RETRIEVE_ERROR
        {
            get
            {
                String sString = FoundInHash("MOBILEINVENTORY_PPC_ITEM_RETRIEVE_ERROR");

                if (sString.Length > 0) { return sString; }

                return "** Error retrieving item.";
            }
        }

        public static String MOBILEINVENTORY_PPC_DELTA_RETRIEVE_ERROR
        {
            get
            {
                String sString = FoundInHash("MOBILEINVENTORY_PPC_DELTA_RETRIEVE_ERROR");

                if (sString.Length > 0) { return sString; }

                // The default names an operation inside the text; that name is fixed and not
                // filled from any argument.
                return "** Error Getting Delta - GetConsumeDelta.";
            }
        }

        public static String MOBILEINVENTORY_PPC_PURCHASE_ORDER_RETRIEVE_ERROR
        {
            get
            {
                String sString = FoundInHash("MOBILEINVENTORY_PPC_PURCHASE_ORDER_RETRIEVE_ERROR");

                if (sString.Length > 0) { return sString; }

                // Purchase-order and pick-order retrieval errors share wording apart from the
                // order kind.
                return "** There was an error retrieving the purchase orders.";
            }
        }

        public static String MOBILEINVENTORY_PPC_PICK_ORDER_RETRIEVE_ERROR
        {
            get
            {
                String sString = FoundInHash("MOBILEINVENTORY_PPC_PICK_ORDER_RETRIEVE_ERROR");

                if (sString.Length > 0) { return sString; }

                return "** There was an error retrieving the pick orders.";
            }
        }

        public static String MOBILEINVENTORY_PPC_TRACKBY_RETRIEVE_ERROR
        {
            get
            {
                String sString = FoundInHash("MOBILEINVENTORY_PPC_TRACKBY_RETRIEVE_ERROR");

                if (sString.Length > 0) { return sString; }

                return "** Error searching for trackby values";
            }
        }


        /// <summary>
        /// Same sentence as MOBILEINVENTORY_PPC_ERROR_DOWNLOAD_DB, plus two leading asterisks,
        /// under its own key; a table can give the two different wording.
        /// </summary>
        public static String MOBILEINVENTORY_PPC_SYNC_FAIL
        {
            get
            {
                String sString = FoundInHash("MOBILEINVENTORY_PPC_SYNC_FAIL");

                if (sString.Length > 0) { return sString; }

                return "** Failed to download cached database.";
            }
        }

        /// <summary>
        /// Asks the user to press OK and then browse, so it belongs with a dialog that offers OK.
        /// </summary>
        public static String MOBILEINVENTORY_PPC_DB_MISSING
        {
            get
            {
                String sString = FoundInHash("MOBILEINVENTORY_PPC_DB_MISSING");

                if (sString.Length > 0) { return sString; }

                return "** Could not find the mobile device SQL database. Click OK to browse for the database file";
            }
        }

        /// <summary>
        /// The asterisks touch the first word, with no space after them; the text is returned
        /// exactly as written.
        /// </summary>
        public static String MOBILEINVENTORY_PPC_USERNAME_REQUIRED
        {
            get
            {
                String sString = FoundInHash("MOBILEINVENTORY_PPC_USERNAME_REQUIRED");

                if (sString.Length > 0) { return sString; }

                return "**Username and password must be supplied.";
            }
        }

        /// <summary>
        /// Show and hide keyboard captions are a pair of separate keys; a caller switching between
        /// them reads both properties.
        /// </summary>
        public static String MENU_SHOW_KEYBOARD
        {
            get
            {
                String sString = FoundInHash("MENU_SHOW_KEYBOARD");

                if (sString.Length > 0) { return sString; }

                return "Show Keyboard";
            }
        }

        public static String MENU_HIDE_KEYBOARD
        {
            get
            {
                String sString = FoundInHash("MENU_HIDE_KEYBOARD");

                if (sString.Length > 0) { return sString; }

                return "Hide Keyboard";
            }
        }

        /// <summary>
        /// Start of the plain button captions. The keys have no PPC prefix and end in _BUTTON, and
        /// they must be written that way in the table.
        /// </summary>
        public static String OK_BUTTON
        {
            get
            {
                String sString = FoundInHash("OK_BUTTON");

                if (sString.Length > 0) { return sString; }

                return "OK";
            }
        }

        public static String COMMIT_BUTTON
        {
            get
            {
                String sString = FoundInHash("COMMIT_BUTTON");

                if (sString.Length > 0) { return sString; }

                return "Commit";
            }
        }

        public static String SAVE_BUTTON
        {
            get
            {
                String sString = FoundInHash("SAVE_BUTTON");

                if (sString.Length > 0) { return sString; }

                return "Save";
            }
        }

        public static String CANCEL_BUTTON
        {
            get
            {
                String sString = FoundInHash("CANCEL_BUTTON");

                if (sString.Length > 0) { return sString; }

                return "Cancel";
            }
        }

        /// <summary>
        /// Close and Exit are distinct keys with distinct defaults, so a translation can keep them
        /// apart.
        /// </summary>
        public static String CLOSE_BUTTON
        {
            get
            {
                String sString = FoundInHash("CLOSE_BUTTON");

                if (sString.Length > 0) { return sString; }

                return "Close";
            }
        }

        public static String EXIT_BUTTON
        {
            get
            {
                String sString = FoundInHash("EXIT_BUTTON");

                if (sString.Length > 0) { return sString; }

                return "Exit";
            }
        }

        public static String SUMMARY_BUTTON
        {
            get
            {
                String sString = FoundInHash("SUMMARY_BUTTON");

                if (sString.Length > 0) { return sString; }

                return "Summary";
            }
        }

        public static String RESET_BUTTON
        {
            get
            {
                String sString = FoundInHash("RESET_BUTTON");

                if (sString.Length > 0) { return sString; }

                return "Reset";
            }
        }

        /// <summary>
        /// The key says RESETKITITEM while the default caption is Undo; the reset caption under
        /// RESET_BUTTON is a separate entry.
        /// </summary>
        public static String MOBILEINVENTORY_PPC_BUTTON_RESETKITITEM
        {
            get
            {
                String sString = FoundInHash("MOBILEINVENTORY_PPC_BUTTON_RESETKITITEM");

                if (sString.Length > 0) { return sString; }

                return "Undo";
            }
        }

        public static String FIND_BUTTON
        {
            get
            {
                String sString = FoundInHash("FIND_BUTTON");

                if (sString.Length > 0) { return sString; }

                return "Find";
            }
        }

        public static String NEW_BUTTON
        {
            get
            {
                String sString = FoundInHash("NEW_BUTTON");

                if (sString.Length > 0) { return sString; }

                return "New";
            }
        }

        /// <summary>
        /// Same default as MOBILEINVENTORY_PPC_MAIN_TRANSACTIONS_TITLE further down, but each has
        /// its own key.
        /// </summary>
        public static String TRANS_BUTTON
        {
            get
            {
                String sString = FoundInHash("TRANS_BUTTON");

                if (sString.Length > 0) { return sString; }

                return "Transactions";
            }
        }

        public static String INVENTORY_BUTTON
        {
            get
            {
                String sString = FoundInHash("INVENTORY_BUTTON");

                if (sString.Length > 0) { return sString; }

                return "Inventory";
            }
        }

        /// <summary>
        /// Same default as MOBILEINVENTORY_PPC_MAIN_DETAILS_INVENTORY later; changing one table
        /// entry does not affect the other.
        /// </summary>
        public static String DETAILS_BUTTON
        {
            get
            {
                String sString = FoundInHash("DETAILS_BUTTON");

                if (sString.Length > 0) { return sString; }

                return "Details";
            }
        }

        /// <summary>
        /// Start of captions whose defaults begin with an asterisk and a space; the marker is part
        /// of the returned text.
        /// </summary>
        public static String PRINT_BUTTON
        {
            get
            {
                String sString = FoundInHash("PRINT_BUTTON");

                if (sString.Length > 0) { return sString; }

                return "* Print";
            }
        }

        public static String SELECT_ALL_BUTTON
        {
            get
            {
                String sString = FoundInHash("SELECT_ALL_BUTTON");

                if (sString.Length > 0) { return sString; }

                return "* Select All";
            }
        }

        public static String SIGNATURE_BUTTON
        {
            get
            {
                String sString = FoundInHash("SIGNATURE_BUTTON");

                if (sString.Length > 0) { return sString; }

                return "* Signature";
            }
        }

        public static String UNPICK_BUTTON
        {
            get
            {
                String sString = FoundInHash("UNPICK_BUTTON");

                if (sString.Length > 0) { return sString; }

                return "* Unpick";
            }
        }

        /// <summary>
        /// Colon-terminated label texts for quantity fields; no values are inserted.
        /// </summary>
        public static String MOBILEINVENTORY_PPC_UOM_QUANTITY_LABEL
        {
            get
            {
                String sString = FoundInHash("MOBILEINVENTORY_PPC_UOM_QUANTITY_LABEL");

                if (sString.Length > 0) { return sString; }

                return "UOM. Qty:";
            }
        }

        public static String MOBILEINVENTORY_PPC_EA_QUANTITY_LABEL
        {
            get
            {
                String sString = FoundInHash("MOBILEINVENTORY_PPC_EA_QUANTITY_LABEL");

                if (sString.Length > 0) { return sString; }

                return "EA.Qty:";
            }
        }

        public static String MOBILEINVENTORY_PPC_UOM_LABEL
        {
            get
            {
                String sString = FoundInHash("MOBILEINVENTORY_PPC_UOM_LABEL");

                if (sString.Length > 0) { return sString; }

                return "UOM";
            }
        }

        /// <summary>
        /// Key name and default wording differ: the key says EACHES, the text says Qty/UOM.
        /// </summary>
        public static String MOBILEINVENTORY_PPC_EACHES_LABEL
        {
            get
            {
                String sString = FoundInHash("MOBILEINVENTORY_PPC_EACHES_LABEL");

                if (sString.Length > 0) { return sString; }

                return "Qty/UOM";
            }
        }



        /// <summary>
        /// Generic search window title; the specific titles that follow each have their own key.
        /// </summary>
        public static String MOBILEINVENTORY_PPC_SEARCH_TITLE
        {
            get
            {
                String sString = FoundInHash("MOBILEINVENTORY_PPC_SEARCH_TITLE");

                if (sString.Length > 0) { return sString; }

                return "Search Info";
            }
        }

        /// <summary>
        /// Start of the per-kind search titles, one key for each record kind searched.
        /// </summary>
        public static String MOBILEINVENTORY_PPC_SEARCH_TITLE_SUPPLIER
        {
            get
            {
                String sString = FoundInHash("MOBILEINVENTORY_PPC_SEARCH_TITLE_SUPPLIER");

                if (sString.Length > 0) { return sString; }

                return "Search Suppliers";
            }
        }

        public static String MOBILEINVENTORY_PPC_SEARCH_TITLE_CUSTOMER
        {
            get
            {
                String sString = FoundInHash("MOBILEINVENTORY_PPC_SEARCH_TITLE_CUSTOMER");

                if (sString.Length > 0) { return sString; }

                return "Search Customers";
            }
        }

        public static String MOBILEINVENTORY_PPC_SEARCH_TITLE_EMPLOYEE
        {
            get
            {
                String sString = FoundInHash("MOBILEINVENTORY_PPC_SEARCH_TITLE_EMPLOYEE");

                if (sString.Length > 0) { return sString; }

                return "Search Employees";
            }
        }

        public static String MOBILEINVENTORY_PPC_SEARCH_TITLE_LOCATION
        {
            get
            {
                String sString = FoundInHash("MOBILEINVENTORY_PPC_SEARCH_TITLE_LOCATION");

                if (sString.Length > 0) { return sString; }

                return "Search Locations";
            }
        }

        public static String MOBILEINVENTORY_PPC_SEARCH_TITLE_MFG
        {
            get
            {
                String sString = FoundInHash("MOBILEINVENTORY_PPC_SEARCH_TITLE_MFG");

                if (sString.Length > 0) { return sString; }

                return "Search Manufacturers";
            }
        }

        public static String MOBILEINVENTORY_PPC_SEARCH_TITLE_SITE
        {
            get
            {
                String sString = FoundInHash("MOBILEINVENTORY_PPC_SEARCH_TITLE_SITE");

                if (sString.Length > 0) { return sString; }

                return "Search Sites";
            }
        }

        public static String MOBILEINVENTORY_PPC_SEARCH_TITLE_CUSTOMFIELD
        {
            get
            {
                String sString = FoundInHash("MOBILEINVENTORY_PPC_SEARCH_TITLE_CUSTOMFIELD");

                if (sString.Length > 0) { return sString; }

                return "Search Custom Fields";
            }
        }

        public static String MOBILEINVENTORY_PPC_SEARCH_TITLE_ITEM
        {
            get
            {
                String sString = FoundInHash("MOBILEINVENTORY_PPC_SEARCH_TITLE_ITEM");

                if (sString.Length > 0) { return sString; }

                return "Search Items";
            }
        }

        public static String MOBILEINVENTORY_PPC_SEARCH_TITLE_PO
        {
            get
            {
                String sString = FoundInHash("MOBILEINVENTORY_PPC_SEARCH_TITLE_PO");

                if (sString.Length > 0) { return sString; }

                return "Search PO";
            }
        }

        public static String MOBILEINVENTORY_PPC_SEARCH_TITLE_ORDERNO
        {
            get
            {
                String sString = FoundInHash("MOBILEINVENTORY_PPC_SEARCH_TITLE_ORDERNO");

                if (sString.Length > 0) { return sString; }

                return "Search Order#";
            }
        }

        /// <summary>
        /// Kit Info sits among the search titles but does not begin with Search; the default is
        /// returned as written.
        /// </summary>
        public static String MOBILEINVENTORY_PPC_SEARCH_TITLE_KITINFO
        {
            get
            {
                String sString = FoundInHash("MOBILEINVENTORY_PPC_SEARCH_TITLE_KITINFO");

                if (sString.Length > 0) { return sString; }

                return "Kit Info";
            }
        }

        public static String MOBILEINVENTORY_PPC_SEARCH_TITLE_TRACKBY
        {
            get
            {
                String sString = FoundInHash("MOBILEINVENTORY_PPC_SEARCH_TITLE_TRACKBY");

                if (sString.Length > 0) { return sString; }

                return "Trackby";
            }
        }

        /// <summary>
        /// Start of column header texts, several of them with an asterisk prefix in the default.
        /// </summary>
        public static String MOBILEINVENTORY_PPC_SEARCH_COLUMNHEADER_LOC_LIC
        {
            get
            {
                String sString = FoundInHash("MOBILEINVENTORY_PPC_SEARCH_COLUMNHEADER_LOC_LIC");

                if (sString.Length > 0) { return sString; }

                return "* Loc/LPN";
            }
        }

        public static String MOBILEINVENTORY_PPC_SEARCH_COLUMNHEADER_LOC_LIC_TYPE
        {
            get
            {
                String sString = FoundInHash("MOBILEINVENTORY_PPC_SEARCH_COLUMNHEADER_LOC_LIC_TYPE");

                if (sString.Length > 0) { return sString; }

                return "* Type";
            }
        }

        public static String MOBILEINVENTORY_PPC_SEARCH_COLUMNHEADER_CUSTOMFIELD
        {
            get
            {
                String sString = FoundInHash("MOBILEINVENTORY_PPC_SEARCH_COLUMNHEADER_CUSTOMFIELD");

                if (sString.Length > 0) { return sString; }

                return "* Custom Field";
            }
        }

        /// <summary>
        /// Kit quantity headers use abbreviated defaults such as Proc Qty; any shortening in a
        /// translation is up to the table.
        /// </summary>
        public static String MOBILEINVENTORY_PPC_SEARCH_COLUMNHEADER_KIT_TOTAL_QTY
        {
            get
            {
                String sString = FoundInHash("MOBILEINVENTORY_PPC_SEARCH_COLUMNHEADER_KIT_TOTAL_QTY");

                if (sString.Length > 0) { return sString; }

                return "Total Qty";
            }
        }

        public static String MOBILEINVENTORY_PPC_SEARCH_COLUMNHEADER_KIT_PROC_QTY
        {
            get
            {
                String sString = FoundInHash("MOBILEINVENTORY_PPC_SEARCH_COLUMNHEADER_KIT_PROC_QTY");

                if (sString.Length > 0) { return sString; }

                return "Proc Qty";
            }
        }

        public static String MOBILEINVENTORY_PPC_SEARCH_COLUMNHEADER_AVAIL_QTY
        {
            get
            {
                String sString = FoundInHash("MOBILEINVENTORY_PPC_SEARCH_COLUMNHEADER_AVAIL_QTY");

                if (sString.Length > 0) { return sString; }

                return "Avail. Qty";
            }
        }

        public static String MOBILEINVENTORY_PPC_SEARCH_COLUMNHEADER_CO_QTY
        {
            get
            {
                String sString = FoundInHash("MOBILEINVENTORY_PPC_SEARCH_COLUMNHEADER_CO_QTY");

                if (sString.Length > 0) { return sString; }

                return "Check Out Qty";
            }
        }

        /// <summary>
        /// Fixed advisory text with no count inserted; the result limit itself is applied outside
        /// this class.
        /// </summary>
        public static String MOBILEINVENTORY_PPC_SEARCH_OVER_MAX
        {
            get
            {
                String sString = FoundInHash("MOBILEINVENTORY_PPC_SEARCH_OVER_MAX");

                if (sString.Length > 0) { return sString; }

                return "The search has returned the maximum number of results. You may need to modify your search criteria.";
            }
        }


        /// <summary>
        /// Same default as MOBILEINVENTORY_PPC_MAIN_TITLE, but a separate key, so the logon and
        /// main titles can differ in translation.
        /// </summary>
        public static String MOBILEINVENTORY_PPC_LOGON_TITLE
        {
            get
            {
                String sString = FoundInHash("MOBILEINVENTORY_PPC_LOGON_TITLE");

                if (sString.Length > 0) { return sString; }

                return "InventoryCloud";
            }
        }

        /// <summary>
        /// Colon-terminated field labels for the logon screen; user name and password are separate
        /// keys.
        /// </summary>
        public static String MOBILEINVENTORY_PPC_LOGON_USER
        {
            get
            {
                String sString = FoundInHash("MOBILEINVENTORY_PPC_LOGON_USER");

                if (sString.Length > 0) { return sString; }

                return "User Name:";
            }
        }

        public static String MOBILEINVENTORY_PPC_LOGON_PASSWORD
        {
            get
            {
                String sString = FoundInHash("MOBILEINVENTORY_PPC_LOGON_PASSWORD");

                if (sString.Length > 0) { return sString; }

                return "Password:";
            }
        }

        /// <summary>
        /// Single-instance message; the detection happens elsewhere, and this property only
        /// supplies the words.
        /// </summary>
        public static String MOBILEINVENTORY_PPC_ALREADY_RUNNING
        {
            get
            {
                String sString = FoundInHash("MOBILEINVENTORY_PPC_ALREADY_RUNNING");

                if (sString.Length > 0) { return sString; }

                return "InventoryCloud is already running.";
            }
        }

        /// <summary>
        /// Label text without a colon, unlike the logon labels above; texts are returned exactly as
        /// written.
        /// </summary>
        public static String MOBILE_PPC_DEVICE_NAME
        {
            get
            {
                String sString = FoundInHash("MOBILE_PPC_DEVICE_NAME");

                if (sString.Length > 0) { return sString; }

                return "Device Name";
            }
        }

        /// <summary>
        /// Label for a tenant address field. Only the caption comes from here; the address itself
        /// is not stored in this class.
        /// </summary>
        public static String MOBILE_PPC_TENANT_URL
        {
            get
            {
                String sString = FoundInHash("MOBILE_PPC_TENANT_URL");

                if (sString.Length > 0) { return sString; }

                return "Tenant Url";
            }
        }

        public static String MOBILEINVENTORY_PPC_MAIN_TITLE
        {
            get
            {
                String sString = FoundInHash("MOBILEINVENTORY_PPC_MAIN_TITLE");

                if (sString.Length > 0) { return sString; }

                return "InventoryCloud";
            }
        }

        /// <summary>
        /// Start of main-menu action captions, each a single word in the default.
        /// </summary>
        public static String MOBILEINVENTORY_PPC_MAIN_ADD_INVENTORY
        {
            get
            {
                String sString = FoundInHash("MOBILEINVENTORY_PPC_MAIN_ADD_INVENTORY");

                if (sString.Length > 0) { return sString; }

                return "Add";
            }
        }

        public static String MOBILEINVENTORY_PPC_MAIN_REMOVE_INVENTORY
        {
            get
            {
                String sString = FoundInHash("MOBILEINVENTORY_PPC_MAIN_REMOVE_INVENTORY");

                if (sString.Length > 0) { return sString; }

                return "Remove";
            }
        }

        public static String MOBILEINVENTORY_PPC_MAIN_BUILD_INVENTORY
        {
            get
            {
                String sString = FoundInHash("MOBILEINVENTORY_PPC_MAIN_BUILD_INVENTORY");

                if (sString.Length > 0) { return sString; }

                return "Build";
            }
        }

        public static String MOBILEINVENTORY_PPC_MAIN_MOVE_INVENTORY
        {
            get
            {
                String sString = FoundInHash("MOBILEINVENTORY_PPC_MAIN_MOVE_INVENTORY");

                if (sString.Length > 0) { return sString; }

                return "Move";
            }
        }

        public static String MOBILEINVENTORY_PPC_MAIN_ADJUST_INVENTORY
        {
            get
            {
                String sString = FoundInHash("MOBILEINVENTORY_PPC_MAIN_ADJUST_INVENTORY");

                if (sString.Length > 0) { return sString; }

                return "Adjust";
            }
        }

        public static String MOBILEINVENTORY_PPC_MAIN_RECEIVE_INVENTORY
        {
            get
            {
                String sString = FoundInHash("MOBILEINVENTORY_PPC_MAIN_RECEIVE_INVENTORY");

                if (sString.Length > 0) { return sString; }

                return "Receive";
            }
        }

        /// <summary>
        /// The key says SHIP but the default caption is Pick, matching the pick wording used in
        /// other messages.
        /// </summary>
        public static String MOBILEINVENTORY_PPC_MAIN_SHIP_INVENTORY
        {
            get
            {
                String sString = FoundInHash("MOBILEINVENTORY_PPC_MAIN_SHIP_INVENTORY");

                if (sString.Length > 0) { return sString; }

                return "Pick";
            }
        }

        public static String MOBILEINVENTORY_PPC_MAIN_DETAILS_INVENTORY
        {
            get
            {
                String sString = FoundInHash("MOBILEINVENTORY_PPC_MAIN_DETAILS_INVENTORY");

                if (sString.Length > 0) { return sString; }

                return "Details";
            }
        }

        /// <summary>
        /// New Item and Edit Item captions are separate keys from the item error messages
        /// elsewhere.
        /// </summary>
        public static String MOBILEINVENTORY_PPC_MAIN_NEW_ITEM_INVENTORY
        {
            get
            {
                String sString = FoundInHash("MOBILEINVENTORY_PPC_MAIN_NEW_ITEM_INVENTORY");

                if (sString.Length > 0) { return sString; }

                return "New Item";
            }
        }

        public static String MOBILEINVENTORY_PPC_MAIN_EDIT_ITEM_INVENTORY
        {
            get
            {
                String sString = FoundInHash("MOBILEINVENTORY_PPC_MAIN_EDIT_ITEM_INVENTORY");

                if (sString.Length > 0) { return sString; }

                return "Edit Item";
            }
        }

        public static String MOBILEINVENTORY_PPC_MAIN_AUDIT_INVENTORY
        {
            get
            {
                String sString = FoundInHash("MOBILEINVENTORY_PPC_MAIN_AUDIT_INVENTORY");

                if (sString.Length > 0) { return sString; }

                return "Audit";
            }
        }

        public static String MOBILEINVENTORY_PPC_MAIN_CHECKIN_INVENTORY
        {
            get
            {
                String sString = FoundInHash("MOBILEINVENTORY_PPC_MAIN_CHECKIN_INVENTORY");

                if (sString.Length > 0) { return sString; }

                return "Check-In";
            }
        }

        /// <summary>
        /// Quick and regular check-in captions are separate entries, as are the check-out pair that
        /// follows.
        /// </summary>
        public static String MOBILEINVENTORY_PPC_MAIN_QUICK_CHECKIN_INVENTORY
        {
            get
            {
                String sString = FoundInHash("MOBILEINVENTORY_PPC_MAIN_QUICK_CHECKIN_INVENTORY");

                if (sString.Length > 0) { return sString; }

                return "Quick Check-In";
            }
        }

        public static String MOBILEINVENTORY_PPC_MAIN_CHECKOUT_INVENTORY
        {
            get
            {
                String sString = FoundInHash("MOBILEINVENTORY_PPC_MAIN_CHECKOUT_INVENTORY");

                if (sString.Length > 0) { return sString; }

                return "Check-Out";
            }
        }

        public static String MOBILEINVENTORY_PPC_MAIN_QUICK_CHECKOUT_INVENTORY
        {
            get
            {
                String sString = FoundInHash("MOBILEINVENTORY_PPC_MAIN_QUICK_CHECKOUT_INVENTORY");

                if (sString.Length > 0) { return sString; }

                return "Quick Check-Out";
            }
        }

        public static String MOBILEINVENTORY_PPC_MAIN_STAGE
        {
            get
            {
                String sString = FoundInHash("MOBILEINVENTORY_PPC_MAIN_STAGE");

                if (sString.Length > 0) { return sString; }

                return "Stage";
            }
        }

        /// <summary>
        /// Start of main-menu item captions such as Help and Log Out.
        /// </summary>
        public static String MOBILEINVENTORY_PPC_MAIN_MENU_HELP
        {
            get
            {
                String sString = FoundInHash("MOBILEINVENTORY_PPC_MAIN_MENU_HELP");

                if (sString.Length > 0) { return sString; }

                return "Help";
            }
        }

        public static String MOBILEINVENTORY_PPC_MAIN_MENU_LOGOUT
        {
            get
            {
                String sString = FoundInHash("MOBILEINVENTORY_PPC_MAIN_MENU_LOGOUT");

                if (sString.Length > 0) { return sString; }

                return "Log Out";
            }
        }

        public static String MOBILEINVENTORY_PPC_MAIN_MENU_ABOUT
        {
            get
            {
                String sString = FoundInHash("MOBILEINVENTORY_PPC_MAIN_MENU_ABOUT");

                if (sString.Length > 0) { return sString; }

                return "About";
            }
        }

        public static String MOBILEINVENTORY_PPC_MAIN_MENU_TOOL
        {
            get
            {
                String sString = FoundInHash("MOBILEINVENTORY_PPC_MAIN_MENU_TOOL");

                if (sString.Length > 0) { return sString; }

                return "Tools";
            }
        }

        public static String MOBILEINVENTORY_PPC_MAIN_MENU_WORKINGSITES
        {
            get
            {
                String sString = FoundInHash("MOBILEINVENTORY_PPC_MAIN_MENU_WORKINGSITES");

                if (sString.Length > 0) { return sString; }

                return "Working Sites";
            }
        }

        public static String MOBILEINVENTORY_PPC_MAIN_MENU_REFRESHCACHE
        {
            get
            {
                String sString = FoundInHash("MOBILEINVENTORY_PPC_MAIN_MENU_REFRESHCACHE");

                if (sString.Length > 0) { return sString; }

                return "Refresh Cache";
            }
        }

        public static String MOBILEINVENTORY_PPC_MAIN_MENU_DEVICE_INFO
        {
            get
            {
                String sString = FoundInHash("MOBILEINVENTORY_PPC_MAIN_MENU_DEVICE_INFO");

                if (sString.Length > 0) { return sString; }

                return "Device Info";
            }
        }

        /// <summary>
        /// The default spells out the rule that selecting no sites shows all sites. The rule itself
        /// is applied elsewhere; a translation must keep that meaning.
        /// </summary>
        public static String MOBILEINVENTORY_PPC_WORKINGSITES_INSTRUCTIONS
        {
            get
            {
                String sString = FoundInHash("MOBILEINVENTORY_PPC_WORKINGSITES_INSTRUCTIONS");

                if (sString.Length > 0) { return sString; }

                return "Select the sites you work with. If you don't select any, then you will always see all sites.";
            }
        }

        /// <summary>
        /// Yes/No style question with no placeholder for the time taken; the wording alone tells
        /// the user what to expect.
        /// </summary>
        public static String MOBILEINVENTORY_PPC_FULL_DOWNLOAD
        {
            get
            {
                String sString = FoundInHash("MOBILEINVENTORY_PPC_FULL_DOWNLOAD");

                if (sString.Length > 0) { return sString; }

                return "A full download is required, which will take a couple of minutes to process. Do you wish to proceed?";
            }
        }

        /// <summary>
        /// Kit window titles; pick and remove use separate keys.
        /// </summary>
        public static String MOBILEINVENTORY_PPC_SHIPKIT_TITLE
        {
            get
            {
                String sString = FoundInHash("MOBILEINVENTORY_PPC_SHIPKIT_TITLE");

                if (sString.Length > 0) { return sString; }

                return "Pick Kit";
            }
        }

        public static String MOBILEINVENTORY_PPC_REMOVEKIT_TITLE
        {
            get
            {
                String sString = FoundInHash("MOBILEINVENTORY_PPC_REMOVEKIT_TITLE");

                if (sString.Length > 0) { return sString; }

                return "Remove Kit";
            }
        }

        /// <summary>
        /// Short default used where a device value is not available; a translation should stay
        /// short enough for the same place.
        /// </summary>
        public static String MOBILEINVENTORY_PPC_DEVICE_INFO_NA
        {
            get
            {
                String sString = FoundInHash("MOBILEINVENTORY_PPC_DEVICE_INFO_NA");

                if (sString.Length > 0) { return sString; }

                return "N/A";
            }
        }

        /// <summary>
        /// The default ends with \n, so a value the caller appends starts on the next line. A table
        /// entry gets the same break by ending with a backslash-n pair.
        /// </summary>
        public static String MOBILEINVENTORY_PPC_DEVICE_INFO_POWER_STATUS
        {
            get
            {
                String sString = FoundInHash("MOBILEINVENTORY_PPC_DEVICE_INFO_POWER_STATUS");

                if (sString.Length > 0) { return sString; }

                return "Device Power Status: \n";
            }
        }

        /// <summary>
        /// Ends with a colon and a space, so a value appended by the caller stays on the same line.
        /// </summary>
        public static String MOBILEINVENTORY_PPC_DEVICE_INFO_BATTERY_LIFE
        {
            get
            {
                String sString = FoundInHash("MOBILEINVENTORY_PPC_DEVICE_INFO_BATTERY_LIFE");

                if (sString.Length > 0) { return sString; }

                return "Battery Life: ";
            }
        }

        /// <summary>
        /// Same trailing colon-and-space shape as the battery life label.
        /// </summary>
        public static String MOBILEINVENTORY_PPC_DEVICE_INFO_BACKUP_BATTERY_LIFE
        {
            get
            {
                String sString = FoundInHash("MOBILEINVENTORY_PPC_DEVICE_INFO_BACKUP_BATTERY_LIFE");

                if (sString.Length > 0) { return sString; }

                return "Backup Battery Life: ";
            }
        }

        /// <summary>
        /// Ends with \n like the power status label, so the appended platform text starts on a new
        /// line.
        /// </summary>
        public static String MOBILEINVENTORY_PPC_DEVICE_INFO_PLATFORM
        {
            get
            {
                String sString = FoundInHash("MOBILEINVENTORY_PPC_DEVICE_INFO_PLATFORM");

                if (sString.Length > 0) { return sString; }

                return "Device Platform: \n";
            }
        }

        /// <summary>
        /// Also ends with \n; the appended identifier appears on the following line.
        /// </summary>
        public static String MOBILEINVENTORY_PPC_DEVICE_INFO_UUID
        {
            get
            {
                String sString = FoundInHash("MOBILEINVENTORY_PPC_DEVICE_INFO_UUID");

                if (sString.Length > 0) { return sString; }

                return "Unique Unit ID: \n";
            }
        }

        public static String MOBILEINVENTORY_PPC_HELP_COMPANY
        {
            get
            {
                String sString = FoundInHash("MOBILEINVENTORY_PPC_HELP_COMPANY");

                if (sString.Length > 0) { return sString; }

                return "Example Scanning Systems";
            }
        }

        public static String MOBILEINVENTORY_PPC_HELP_COPYRIGHT
        {
            get
            {
                String sString = FoundInHash("MOBILEINVENTORY_PPC_HELP_COPYRIGHT");

                if (sString.Length > 0) { return sString; }

                return "(c) 2004 - 2017";
            }
        }

        public static String MOBILEINVENTORY_PPC_HELP_WEB
        {
            get
            {
                String sString = FoundInHash("MOBILEINVENTORY_PPC_HELP_WEB");

                if (sString.Length > 0) { return sString; }

                return "http://www.vendor.example";
            }
        }

        /// <summary>
        /// Start of the new-record window titles, one key per record kind.
        /// </summary>
        public static String MOBILEINVENTORY_PPC_NEW_LOCATION_TITLE
        {
            get
            {
                String sString = FoundInHash("MOBILEINVENTORY_PPC_NEW_LOCATION_TITLE");

                if (sString.Length > 0) { return sString; }

                return "New Location";
            }
        }

        public static String MOBILEINVENTORY_PPC_NEW_CATEGORY_TITLE
        {
            get
            {
                String sString = FoundInHash("MOBILEINVENTORY_PPC_NEW_CATEGORY_TITLE");

                if (sString.Length > 0) { return sString; }

                return "New Category";
            }
        }

        public static String MOBILEINVENTORY_PPC_NEW_CUSTOMER_TITLE
        {
            get
            {
                String sString = FoundInHash("MOBILEINVENTORY_PPC_NEW_CUSTOMER_TITLE");

                if (sString.Length > 0) { return sString; }

                return "New Customer";
            }
        }

        public static String MOBILEINVENTORY_PPC_NEW_EMPLOYEE_TITLE
        {
            get
            {
                String sString = FoundInHash("MOBILEINVENTORY_PPC_NEW_EMPLOYEE_TITLE");

                if (sString.Length > 0) { return sString; }

                return "New Employee";
            }
        }

        public static String MOBILEINVENTORY_PPC_NEW_SUPPLIER_TITLE
        {
            get
            {
                String sString = FoundInHash("MOBILEINVENTORY_PPC_NEW_SUPPLIER_TITLE");

                if (sString.Length > 0) { return sString; }

                return "New Supplier";
            }
        }

        /// <summary>
        /// Check-in and check-out receipt titles are separate keys.
        /// </summary>
        public static String CHECK_IN_RECEIPT_TITLE
        {
            get
            {
                String sString = FoundInHash("CHECK_IN_RECEIPT_TITLE");

                if (sString.Length > 0) { return sString; }

                return "Check In Receipt";
            }
        }

        public static String CHECK_OUT_RECEIPT_TITLE
        {
            get
            {
                String sString = FoundInHash("CHECK_OUT_RECEIPT_TITLE");

                if (sString.Length > 0) { return sString; }

                return "Check Out Receipt";
            }
        }

        /// <summary>
        /// Ends with a colon and a space, so the caller can append a date directly after the
        /// returned text.
        /// </summary>
        public static String RECEIPT_DATE
        {
            get
            {
                String sString = FoundInHash("RECEIPT_DATE");

                if (sString.Length > 0) { return sString; }

                return "Date: ";
            }
        }

        /// <summary>
        /// Colon-terminated label with no trailing space, unlike RECEIPT_DATE.
        /// </summary>
        public static String NUM_OF_RECEIPT
        {
            get
            {
                String sString = FoundInHash("NUM_OF_RECEIPT");

                if (sString.Length > 0) { return sString; }

                return "No. of Receipt:";
            }
        }

        /// <summary>
        /// Validation message for the receipt count; its key has no PPC prefix.
        /// </summary>
        public static String NUM_OF_RECEIPT_NOTVALID
        {
            get
            {
                String sString = FoundInHash("NUM_OF_RECEIPT_NOTVALID");

                if (sString.Length > 0) { return sString; }

                return "No. of receipt is not valid.";
            }
        }

        public static String NUM_OF_LABEL
        {
            get
            {
                String sString = FoundInHash("NUM_OF_LABEL");

                if (sString.Length > 0) { return sString; }

                return "No. of Label:";
            }
        }

        /// <summary>
        /// Asterisk-prefixed default, presumably combined by the caller with other texts; it holds
        /// no placeholder.
        /// </summary>
        public static String COMPLETED_LABEL
        {
            get
            {
                String sString = FoundInHash("COMPLETED_LABEL");

                if (sString.Length > 0) { return sString; }

                return "* Completed";
            }
        }

        /// <summary>
        /// Very short default, meant to sit between two values supplied by the caller, for example
        /// 3 followed by this text followed by 10.
        /// </summary>
        public static String OF_LABEL
        {
            get
            {
                String sString = FoundInHash("OF_LABEL");

                if (sString.Length > 0) { return sString; }

                return "* of";
            }
        }

        public static String MOBILEINVENTORY_PPC_PRINT_LABEL_BTN_CAPTION
        {
            get
            {
                String sString = FoundInHash("MOBILEINVENTORY_PPC_PRINT_LABEL_BTN_CAPTION");

                if (sString.Length > 0) { return sString; }

                return "Print Label";
            }
        }

        /// <summary>
        /// The default explains that the copy count applies to each label: two labels at three
        /// copies each print six labels in all.
        /// </summary>
        public static String MOBILEINVENTORY_PPC_PRINT_LABEL_COPIES
        {
            get
            {
                String sString = FoundInHash("MOBILEINVENTORY_PPC_PRINT_LABEL_COPIES");

                if (sString.Length > 0) { return sString; }

                return "Enter the number of copies of each label you want. If you are printing more than one label, each one will print this number of copies.";
            }
        }

        /// <summary>
        /// Longer printer failure message, separate from CONNECT_PRINTER_FAILED near the top of the
        /// class.
        /// </summary>
        public static String MOBILEINVENTORY_PPC_PRINTER_CONNECT_FAILED
        {
            get
            {
                String sString = FoundInHash("MOBILEINVENTORY_PPC_PRINTER_CONNECT_FAILED");

                if (sString.Length > 0) { return sString; }

                return "Failed to connect to mobile printer. Please make sure your printer is on and your device can connect to the printer.";
            }
        }

        public static String MOBILEINVENTORY_PPC_PRINT_LABEL_ITEM_NEEDED
        {
            get
            {
                String sString = FoundInHash("MOBILEINVENTORY_PPC_PRINT_LABEL_ITEM_NEEDED");

                if (sString.Length > 0) { return sString; }

                return "Please select an item from the list";
            }
        }

        /// <summary>
        /// Summary headings with an asterisk prefix; check-in and check-out are separate keys.
        /// </summary>
        public static String MOBILEINVENTORY_PPC_CHECKIN_SUMMARY
        {
            get
            {
                String sString = FoundInHash("MOBILEINVENTORY_PPC_CHECKIN_SUMMARY");

                if (sString.Length > 0) { return sString; }

                return "* Items Check In";
            }
        }

        public static String MOBILEINVENTORY_PPC_CHECKOUT_SUMMARY
        {
            get
            {
                String sString = FoundInHash("MOBILEINVENTORY_PPC_CHECKOUT_SUMMARY");

                if (sString.Length > 0) { return sString; }

                return "* Items Check Out";
            }
        }

        public static String MOBILEINVENTORY_PPC_SHIP_SUMMARY_TITLE
        {
            get
            {
                String sString = FoundInHash("MOBILEINVENTORY_PPC_SHIP_SUMMARY_TITLE");

                if (sString.Length > 0) { return sString; }

                return "* Ship Summary";
            }
        }

        public static String MOBILEINVENTORY_PPC_SHIP_SUMMARY_LIST_HEADER
        {
            get
            {
                String sString = FoundInHash("MOBILEINVENTORY_PPC_SHIP_SUMMARY_LIST_HEADER");

                if (sString.Length > 0) { return sString; }

                return "* Recent Ship";
            }
        }

        /// <summary>
        /// Default text None for the zero entry of a unit-of-measure list; the list itself is built
        /// elsewhere.
        /// </summary>
        public static String MOBILEINVENTORY_PPC_UOM_0
        {
            get
            {
                String sString = FoundInHash("MOBILEINVENTORY_PPC_UOM_0");

                if (sString.Length > 0) { return sString; }

                return "None";
            }
        }

        /// <summary>
        /// The key uses the MOBILE_INVENTORY_PPC prefix with an underscore, unlike the
        /// MOBILEINVENTORY_PPC keys around it; a table must copy this spelling exactly.
        /// </summary>
        public static String MOBILE_INVENTORY_PPC_SPECIFY_FROM_TITLE
        {
            get
            {
                String sString = FoundInHash("MOBILE_INVENTORY_PPC_SPECIFY_FROM_TITLE");

                if (sString.Length > 0) { return sString; }

                return "From Location Required";
            }
        }



        /// <summary>
        /// The default ends with a space, so text the caller appends is separated from the word
        /// Summary.
        /// </summary>
        public static String MOBILEINVENTORY_PPC_SUMMARY_LABEL
        {
            get
            {
                String sString = FoundInHash("MOBILEINVENTORY_PPC_SUMMARY_LABEL");

                if (sString.Length > 0) { return sString; }

                return "* Summary ";
            }
        }

        /// <summary>
        /// Start of field labels, most with an asterisk prefix and a trailing colon in the default.
        /// </summary>
        public static String MOBILEINVENTORY_PPC_ITEM_LABEL
        {
            get
            {
                String sString = FoundInHash("MOBILEINVENTORY_PPC_ITEM_LABEL");

                if (sString.Length > 0) { return sString; }

                return "* Item #:";
            }
        }

        public static String MOBILEINVENTORY_PPC_ITEM_ALTER_NUMBER_LABEL
        {
            get
            {
                String sString = FoundInHash("MOBILEINVENTORY_PPC_ITEM_ALTER_NUMBER_LABEL");

                if (sString.Length > 0) { return sString; }

                return "Alter Item #:";
            }
        }

        public static String MOBILEINVENTORY_PPC_DESCRIPTION_LABEL
        {
            get
            {
                String sString = FoundInHash("MOBILEINVENTORY_PPC_DESCRIPTION_LABEL");

                if (sString.Length > 0) { return sString; }

                // Same default as MOBILEINVENTORY_PPC_NEWITEM_DESC further down, but a separate
                // key.
                return "Description:";
            }
        }

        public static String MOBILEINVENTORY_PPC_LICENSE_LABEL
        {
            get
            {
                String sString = FoundInHash("MOBILEINVENTORY_PPC_LICENSE_LABEL");

                if (sString.Length > 0) { return sString; }

                return "* License #:";
            }
        }

        public static String MOBILEINVENTORY_PPC_KIT_ITEM_LABEL
        {
            get
            {
                String sString = FoundInHash("MOBILEINVENTORY_PPC_KIT_ITEM_LABEL");

                if (sString.Length > 0) { return sString; }

                return "* Kit #:";
            }
        }

        public static String MOBILEINVENTORY_PPC_SITE_LABEL
        {
            get
            {
                String sString = FoundInHash("MOBILEINVENTORY_PPC_SITE_LABEL");

                if (sString.Length > 0) { return sString; }

                return "* Site:";
            }
        }

        /// <summary>
        /// Location and container labels have no trailing colon in the default, unlike most labels
        /// around them.
        /// </summary>
        public static String MOBILEINVENTORY_PPC_LOCATION_LABEL
        {
            get
            {
                String sString = FoundInHash("MOBILEINVENTORY_PPC_LOCATION_LABEL");

                if (sString.Length > 0) { return sString; }

                // Same default as MOBILEINVENTORY_PPC_SEARCH_COLUMNHEADER_LOC, but independent of
                // it in the table.
                return "* Location";
            }
        }

        public static String MOBILEINVENTORY_PPC_CONTAINER_LABEL
        {
            get
            {
                String sString = FoundInHash("MOBILEINVENTORY_PPC_CONTAINER_LABEL");

                if (sString.Length > 0) { return sString; }

                return "* Container";
            }
        }

        public static String MOBILEINVENTORY_PPC_SUPPLIER_LABEL
        {
            get
            {
                String sString = FoundInHash("MOBILEINVENTORY_PPC_SUPPLIER_LABEL");

                if (sString.Length > 0) { return sString; }

                return "* Supplier:";
            }
        }

        public static String MOBILEINVENTORY_PPC_CUSTOMER_LABEL
        {
            get
            {
                String sString = FoundInHash("MOBILEINVENTORY_PPC_CUSTOMER_LABEL");

                if (sString.Length > 0) { return sString; }

                return "* Customer:";
            }
        }

        public static String MOBILEINVENTORY_PPC_EMPLOYEE_LABEL
        {
            get
            {
                String sString = FoundInHash("MOBILEINVENTORY_PPC_EMPLOYEE_LABEL");

                if (sString.Length > 0) { return sString; }

                return "* Employee:";
            }
        }

        /// <summary>
        /// PO and Order # labels are separate keys even though both refer to an order number field.
        /// </summary>
        public static String MOBILEINVENTORY_PPC_PO_LABEL
        {
            get
            {
                String sString = FoundInHash("MOBILEINVENTORY_PPC_PO_LABEL");

                if (sString.Length > 0) { return sString; }

                return "* PO:";
            }
        }

        public static String MOBILEINVENTORY_PPC_ORDER_LABEL
        {
            get
            {
                String sString = FoundInHash("MOBILEINVENTORY_PPC_ORDER_LABEL");

                if (sString.Length > 0) { return sString; }

                return "* Order #:";
            }
        }

        public static String MOBILEINVENTORY_PPC_TRANCODE_LABEL
        {
            get
            {
                String sString = FoundInHash("MOBILEINVENTORY_PPC_TRANCODE_LABEL");

                if (sString.Length > 0) { return sString; }

                return "* Trans Code:";
            }
        }

        public static String MOBILEINVENTORY_PPC_REASON_LABEL
        {
            get
            {
                String sString = FoundInHash("MOBILEINVENTORY_PPC_REASON_LABEL");

                if (sString.Length > 0) { return sString; }

                return "* Reason:";
            }
        }

        public static String MOBILEINVENTORY_PPC_LOT_LABEL
        {
            get
            {
                String sString = FoundInHash("MOBILEINVENTORY_PPC_LOT_LABEL");

                if (sString.Length > 0) { return sString; }

                return "* Lot:";
            }
        }

        public static String MOBILEINVENTORY_PPC_DATECODE_LABEL
        {
            get
            {
                String sString = FoundInHash("MOBILEINVENTORY_PPC_DATECODE_LABEL");

                if (sString.Length > 0) { return sString; }

                return "* Date Code:";
            }
        }

        /// <summary>
        /// Pallet label; the texts are returned as written, so any change in layout comes only from
        /// the table.
        /// </summary>
        public static String MOBILEINVENTORY_PPC_PALLET_LABEL
        {
            get
            {
                String sString = FoundInHash("MOBILEINVENTORY_PPC_PALLET_LABEL");

                if (sString.Length > 0) { return sString; }

                return "* Pallet:";
            }
        }

        public static String MOBILEINVENTORY_PPC_SN_LABEL
        {
            get
            {
                String sString = FoundInHash("MOBILEINVENTORY_PPC_SN_LABEL");

                if (sString.Length > 0) { return sString; }

                return "* Serial #:";
            }
        }

        public static String MOBILEINVENTORY_PPC_QUANTITY_LABEL
        {
            get
            {
                String sString = FoundInHash("MOBILEINVENTORY_PPC_QUANTITY_LABEL");

                if (sString.Length > 0) { return sString; }

                return "* Quantity:";
            }
        }

        public static String MOBILEINVENTORY_PPC_DUEDATE_LABEL
        {
            get
            {
                String sString = FoundInHash("MOBILEINVENTORY_PPC_DUEDATE_LABEL");

                if (sString.Length > 0) { return sString; }

                return "* Due Date:";
            }
        }

        public static String MOBILEINVENTORY_PPC_DATE_LABEL
        {
            get
            {
                String sString = FoundInHash("MOBILEINVENTORY_PPC_DATE_LABEL");

                if (sString.Length > 0) { return sString; }

                return "* Date:";
            }
        }

        /// <summary>
        /// Cost label; the empty-cost and invalid-cost messages are separate keys elsewhere in the
        /// class.
        /// </summary>
        public static String MOBILEINVENTORY_PPC_COST_LABEL
        {
            get
            {
                String sString = FoundInHash("MOBILEINVENTORY_PPC_COST_LABEL");

                if (sString.Length > 0) { return sString; }

                return "* Cost:";
            }
        }

        /// <summary>
        /// Unlike its neighbours, this label's default has no asterisk prefix.
        /// </summary>
        public static String MOBILEINVENTORY_PPC_REFNUM_LABEL
        {
            get
            {
                String sString = FoundInHash("MOBILEINVENTORY_PPC_REFNUM_LABEL");

                if (sString.Length > 0) { return sString; }

                return "Ref #:";
            }
        }

        /// <summary>
        /// Transaction type and date labels have no colon in the default.
        /// </summary>
        public static String MOBILEINVENTORY_PPC_TRANS_TYPE_LABEL
        {
            get
            {
                String sString = FoundInHash("MOBILEINVENTORY_PPC_TRANS_TYPE_LABEL");

                if (sString.Length > 0) { return sString; }

                return "Trans Type";
            }
        }

        public static String MOBILEINVENTORY_PPC_TRANS_DATE_LABEL
        {
            get
            {
                String sString = FoundInHash("MOBILEINVENTORY_PPC_TRANS_DATE_LABEL");

                if (sString.Length > 0) { return sString; }

                return "Trans Date";
            }
        }

        /// <summary>
        /// From and To site and location labels are four separate keys with parallel defaults.
        /// </summary>
        public static String MOBILEINVENTORY_PPC_FROMSITE_LABEL
        {
            get
            {
                String sString = FoundInHash("MOBILEINVENTORY_PPC_FROMSITE_LABEL");

                if (sString.Length > 0) { return sString; }

                return "* From Site:";
            }
        }

        public static String MOBILEINVENTORY_PPC_TOSITE_LABEL
        {
            get
            {
                String sString = FoundInHash("MOBILEINVENTORY_PPC_TOSITE_LABEL");

                if (sString.Length > 0) { return sString; }

                return "* To Site:";
            }
        }

        public static String MOBILEINVENTORY_PPC_FROMLOCATION_LABEL
        {
            get
            {
                String sString = FoundInHash("MOBILEINVENTORY_PPC_FROMLOCATION_LABEL");

                if (sString.Length > 0) { return sString; }

                return "* From Loc:";
            }
        }

        public static String MOBILEINVENTORY_PPC_TOLOCATION_LABEL
        {
            get
            {
                String sString = FoundInHash("MOBILEINVENTORY_PPC_TOLOCATION_LABEL");

                if (sString.Length > 0) { return sString; }

                return "* To Loc:";
            }
        }

        /// <summary>
        /// Start of further column headers, most with an asterisk prefix, each looked up under its
        /// own key.
        /// </summary>
        public static String MOBILEINVENTORY_PPC_SEARCH_COLUMNHEADER_SITE
        {
            get
            {
                String sString = FoundInHash("MOBILEINVENTORY_PPC_SEARCH_COLUMNHEADER_SITE");

                if (sString.Length > 0) { return sString; }

                return "* Site";
            }
        }

        public static String MOBILEINVENTORY_PPC_SEARCH_COLUMNHEADER_PO
        {
            get
            {
                String sString = FoundInHash("MOBILEINVENTORY_PPC_SEARCH_COLUMNHEADER_PO");

                if (sString.Length > 0) { return sString; }

                return "* PO";
            }
        }

        public static String MOBILEINVENTORY_PPC_SEARCH_COLUMNHEADER_ORDERNO
        {
            get
            {
                String sString = FoundInHash("MOBILEINVENTORY_PPC_SEARCH_COLUMNHEADER_ORDERNO");

                if (sString.Length > 0) { return sString; }

                return "* Order #";
            }
        }

        public static String MOBILEINVENTORY_PPC_SEARCH_COLUMNHEADER_LOC
        {
            get
            {
                String sString = FoundInHash("MOBILEINVENTORY_PPC_SEARCH_COLUMNHEADER_LOC");

                if (sString.Length > 0) { return sString; }

                return "* Location";
            }
        }

        public static String MOBILEINVENTORY_PPC_SEARCH_COLUMNHEADER_ITEM_NUMBER
        {
            get
            {
                String sString = FoundInHash("MOBILEINVENTORY_PPC_SEARCH_COLUMNHEADER_ITEM_NUMBER");

                if (sString.Length > 0) { return sString; }

                return "* Item #";
            }
        }

        public static String MOBILEINVENTORY_PPC_SEARCH_COLUMNHEADER_ALT_ITEM_NUMBER
        {
            get
            {
                String sString = FoundInHash("MOBILEINVENTORY_PPC_SEARCH_COLUMNHEADER_ALT_ITEM_NUMBER");

                if (sString.Length > 0) { return sString; }

                return "* Alt #";
            }
        }

        public static String MOBILEINVENTORY_PPC_SEARCH_COLUMNHEADER_DESCRIPTION
        {
            get
            {
                String sString = FoundInHash("MOBILEINVENTORY_PPC_SEARCH_COLUMNHEADER_DESCRIPTION");

                if (sString.Length > 0) { return sString; }

                return "* Description";
            }
        }

        public static String MOBILEINVENTORY_PPC_SEARCH_COLUMNHEADER_SERIAL_NUMBER
        {
            get
            {
                String sString = FoundInHash("MOBILEINVENTORY_PPC_SEARCH_COLUMNHEADER_SERIAL_NUMBER");

                if (sString.Length > 0) { return sString; }

                return "* Serial #";
            }
        }

        /// <summary>
        /// Short column header LPN; the message texts spell out License Plate Number under other
        /// keys.
        /// </summary>
        public static String MOBILEINVENTORY_PPC_SEARCH_COLUMNHEADER_LICENSE_PLATE_NUMBER
        {
            get
            {
                String sString = FoundInHash("MOBILEINVENTORY_PPC_SEARCH_COLUMNHEADER_LICENSE_PLATE_NUMBER");

                if (sString.Length > 0) { return sString; }

                return "* LPN";
            }
        }

        public static String MOBILEINVENTORY_PPC_SEARCH_COLUMNHEADER_MFG
        {
            get
            {
                String sString = FoundInHash("MOBILEINVENTORY_PPC_SEARCH_COLUMNHEADER_MFG");

                if (sString.Length > 0) { return sString; }

                return "* Manufacturer";
            }
        }

        public static String MOBILEINVENTORY_PPC_SEARCH_COLUMNHEADER_MODEL_NO
        {
            get
            {
                String sString = FoundInHash("MOBILEINVENTORY_PPC_SEARCH_COLUMNHEADER_MODEL_NO");

                if (sString.Length > 0) { return sString; }

                return "* Model No";
            }
        }

        public static String MOBILEINVENTORY_PPC_SEARCH_COLUMNHEADER_CUSTOMER_NO
        {
            get
            {
                String sString = FoundInHash("MOBILEINVENTORY_PPC_SEARCH_COLUMNHEADER_CUSTOMER_NO");

                if (sString.Length > 0) { return sString; }

                return "* Customer #";
            }
        }

        public static String MOBILEINVENTORY_PPC_SEARCH_COLUMNHEADER_SUPPLIER_NO
        {
            get
            {
                String sString = FoundInHash("MOBILEINVENTORY_PPC_SEARCH_COLUMNHEADER_SUPPLIER_NO");

                if (sString.Length > 0) { return sString; }

                return "* Supplier #";
            }
        }

        public static String MOBILEINVENTORY_PPC_SEARCH_COLUMNHEADER_NAME
        {
            get
            {
                String sString = FoundInHash("MOBILEINVENTORY_PPC_SEARCH_COLUMNHEADER_NAME");

                if (sString.Length > 0) { return sString; }

                return "* Name";
            }
        }

        public static String MOBILEINVENTORY_PPC_SEARCH_COLUMNHEADER_LOT
        {
            get
            {
                String sString = FoundInHash("MOBILEINVENTORY_PPC_SEARCH_COLUMNHEADER_LOT");

                if (sString.Length > 0) { return sString; }

                return "* Lot";
            }
        }

        public static String MOBILEINVENTORY_PPC_SEARCH_COLUMNHEADER_DATE_CODE
        {
            get
            {
                String sString = FoundInHash("MOBILEINVENTORY_PPC_SEARCH_COLUMNHEADER_DATE_CODE");

                if (sString.Length > 0) { return sString; }

                return "* Date Code";
            }
        }

        public static String MOBILEINVENTORY_PPC_SEARCH_COLUMNHEADER_ADJUSTCODE
        {
            get
            {
                String sString = FoundInHash("MOBILEINVENTORY_PPC_SEARCH_COLUMNHEADER_ADJUSTCODE");

                if (sString.Length > 0) { return sString; }

                return "* Adjust Code";
            }
        }

        /// <summary>
        /// Customer and employee first- and last-name headers share defaults but have their own
        /// keys, so they can be translated apart.
        /// </summary>
        public static String MOBILEINVENTORY_PPC_SEARCH_COLUMNHEADER_CUSTOMER_FIRST_NAME
        {
            get
            {
                String sString = FoundInHash("MOBILEINVENTORY_PPC_SEARCH_COLUMNHEADER_CUSTOMER_FIRST_NAME");

                if (sString.Length > 0) { return sString; }

                return "* First Name";
            }
        }

        public static String MOBILEINVENTORY_PPC_SEARCH_COLUMNHEADER_CUSTOMER_LAST_NAME
        {
            get
            {
                String sString = FoundInHash("MOBILEINVENTORY_PPC_SEARCH_COLUMNHEADER_CUSTOMER_LAST_NAME");

                if (sString.Length > 0) { return sString; }

                return "* Last Name";
            }
        }

        public static String MOBILEINVENTORY_PPC_SEARCH_COLUMNHEADER_EMP_NO
        {
            get
            {
                String sString = FoundInHash("MOBILEINVENTORY_PPC_SEARCH_COLUMNHEADER_EMP_NO");

                if (sString.Length > 0) { return sString; }

                return "* Employee #";
            }
        }

        public static String MOBILEINVENTORY_PPC_SEARCH_COLUMNHEADER_EMP_FIRST_NAME
        {
            get
            {
                String sString = FoundInHash("MOBILEINVENTORY_PPC_SEARCH_COLUMNHEADER_EMP_FIRST_NAME");

                if (sString.Length > 0) { return sString; }

                return "* First Name";
            }
        }

        public static String MOBILEINVENTORY_PPC_SEARCH_COLUMNHEADER_EMP_LAST_NAME
        {
            get
            {
                String sString = FoundInHash("MOBILEINVENTORY_PPC_SEARCH_COLUMNHEADER_EMP_LAST_NAME");

                if (sString.Length > 0) { return sString; }

                return "* Last Name";
            }
        }

        public static String MOBILEINVENTORY_PPC_SEARCH_COLUMNHEADER_ITEM_TYPE
        {
            get
            {
                String sString = FoundInHash("MOBILEINVENTORY_PPC_SEARCH_COLUMNHEADER_ITEM_TYPE");

                if (sString.Length > 0) { return sString; }

                return "* Item Type";
            }
        }

        /// <summary>
        /// The default uses the abbreviation DCF, which also appears in
        /// MOBILEINVENTORY_PPC_DCF_REQUIRED's key but not in its default text.
        /// </summary>
        public static String MOBILEINVENTORY_PPC_SEARCH_COLUMNHEADER_DCF
        {
            get
            {
                String sString = FoundInHash("MOBILEINVENTORY_PPC_SEARCH_COLUMNHEADER_DCF");

                if (sString.Length > 0) { return sString; }

                return "* DCF Values";
            }
        }

        /// <summary>
        /// Asterisk-prefixed default for an all option; the option's effect is decided by the
        /// caller.
        /// </summary>
        public static String MOBILEINVENTORY_PPC_SEARCH_ALL
        {
            get
            {
                String sString = FoundInHash("MOBILEINVENTORY_PPC_SEARCH_ALL");

                if (sString.Length > 0) { return sString; }

                return "* All";
            }
        }

        /// <summary>
        /// Same default as MOBILEINVENTORY_PPC_DESCRIPTION_LABEL.
        /// </summary>
        public static String MOBILEINVENTORY_PPC_NEWITEM_DESC
        {
            get
            {
                String sString = FoundInHash("MOBILEINVENTORY_PPC_NEWITEM_DESC");

                if (sString.Length > 0) { return sString; }

                return "Description:";
            }
        }

        public static String MOBILEINVENTORY_PPC_NEW_CUSTOMER_FIRST_NAME
        {
            get
            {
                String sString = FoundInHash("MOBILEINVENTORY_PPC_NEW_CUSTOMER_FIRST_NAME");

                if (sString.Length > 0) { return sString; }

                return "First Name:";
            }
        }

        public static String MOBILEINVENTORY_PPC_NEW_CUSTOMER_LAST_NAME
        {
            get
            {
                String sString = FoundInHash("MOBILEINVENTORY_PPC_NEW_CUSTOMER_LAST_NAME");

                if (sString.Length > 0) { return sString; }

                return "Last Name:";
            }
        }

        /// <summary>
        /// The key says NAME, and the default is First Name:, matching the customer first-name
        /// label.
        /// </summary>
        public static String MOBILEINVENTORY_PPC_NEW_EMPLOYEE_NAME
        {
            get
            {
                String sString = FoundInHash("MOBILEINVENTORY_PPC_NEW_EMPLOYEE_NAME");

                if (sString.Length > 0) { return sString; }

                return "First Name:";
            }
        }

        public static String MOBILEINVENTORY_PPC_NEW_EMPLOYEE_LASTNAME
        {
            get
            {
                String sString = FoundInHash("MOBILEINVENTORY_PPC_NEW_EMPLOYEE_LASTNAME");

                if (sString.Length > 0) { return sString; }

                return "Last Name:";
            }
        }

        /// <summary>
        /// Supplier number and name labels have no colon in the default, unlike the customer and
        /// employee name labels.
        /// </summary>
        public static String MOBILEINVENTORY_PPC_NEW_SUPPLIER_NUMBER
        {
            get
            {
                String sString = FoundInHash("MOBILEINVENTORY_PPC_NEW_SUPPLIER_NUMBER");

                if (sString.Length > 0) { return sString; }

                return "Supplier Number";
            }
        }

        public static String MOBILEINVENTORY_PPC_NEW_SUPPLIER_NAME
        {
            get
            {
                String sString = FoundInHash("MOBILEINVENTORY_PPC_NEW_SUPPLIER_NAME");

                if (sString.Length > 0) { return sString; }

                return "Supplier Name";
            }
        }

        /// <summary>
        /// Fixed empty-result text with no count.
        /// </summary>
        public static String MOBILEINVENTORY_PPC_SEARCH_NO_RECORDS
        {
            get
            {
                String sString = FoundInHash("MOBILEINVENTORY_PPC_SEARCH_NO_RECORDS");

                if (sString.Length > 0) { return sString; }

                return "No Records Found";
            }
        }

        /// <summary>
        /// Asterisk-prefixed option texts for an adjust mode: by count, up and down, each a
        /// separate key.
        /// </summary>
        public static String MOBILEINVENTORY_PPC_BY_COUNT
        {
            get
            {
                String sString = FoundInHash("MOBILEINVENTORY_PPC_BY_COUNT");

                if (sString.Length > 0) { return sString; }

                return "* Count";
            }
        }

        public static String MOBILEINVENTORY_PPC_ADJUST_UP
        {
            get
            {
                String sString = FoundInHash("MOBILEINVENTORY_PPC_ADJUST_UP");

                if (sString.Length > 0) { return sString; }

                return "* Up";
            }
        }

        public static String MOBILEINVENTORY_PPC_ADJUST_DOWN
        {
            get
            {
                String sString = FoundInHash("MOBILEINVENTORY_PPC_ADJUST_DOWN");

                if (sString.Length > 0) { return sString; }

                return "* Down";
            }
        }

        /// <summary>
        /// Due-date choice texts for checkout: default, none and custom, each looked up separately.
        /// </summary>
        public static String MOBILEINVENTORY_PPC_CHECKOUT_DEFAULT
        {
            get
            {
                String sString = FoundInHash("MOBILEINVENTORY_PPC_CHECKOUT_DEFAULT");

                if (sString.Length > 0) { return sString; }

                return "* Default";
            }
        }

        public static String MOBILEINVENTORY_PPC_CHECKOUT_NONE
        {
            get
            {
                String sString = FoundInHash("MOBILEINVENTORY_PPC_CHECKOUT_NONE");

                if (sString.Length > 0) { return sString; }

                return "* No Due Date";
            }
        }

        public static String MOBILEINVENTORY_PPC_CHECKOUT_CUSTOM
        {
            get
            {
                String sString = FoundInHash("MOBILEINVENTORY_PPC_CHECKOUT_CUSTOM");

                if (sString.Length > 0) { return sString; }

                return "* Custom";
            }
        }

        /// <summary>
        /// Two format arguments, the device version and the latest version.
        /// </summary>
        public static String MOBILEINVENTORY_PPC_DOWNLOAD_CAB
        {
            get
            {
                String sString = FoundInHash("MOBILEINVENTORY_PPC_DOWNLOAD_CAB");

                if (sString.Length > 0) { return sString; }

                // Example: String.Format(text, "a", "b") names a as the running version and b as
                // the latest, then a blank line from \n\n before the download request. A
                // translation must not exceed {1}.
                return "This device is running version {0}, but the latest version is {1}.\n\nPlease download the updated cab file.";
            }
        }

        /// <summary>
        /// Yes/No question text with no placeholder.
        /// </summary>
        public static String ASK_SIGNATURE
        {
            get
            {
                String sString = FoundInHash("ASK_SIGNATURE");

                if (sString.Length > 0) { return sString; }

                return "Do you want to capture a signature?";
            }
        }

        /// <summary>
        /// Single-word default, suitable for a title or caption; the key has no prefix.
        /// </summary>
        public static String WARNING
        {
            get
            {
                String sString = FoundInHash("WARNING");

                if (sString.Length > 0) { return sString; }

                return "Warning";
            }
        }

        /// <summary>
        /// Double-asterisk prefix like the other retrieve and transaction error messages.
        /// </summary>
        public static String MOBILEINVENTORY_PPC_SERIAL_NUMBER_GENERATOR_ERROR
        {
            get
            {
                String sString = FoundInHash("MOBILEINVENTORY_PPC_SERIAL_NUMBER_GENERATOR_ERROR");

                if (sString.Length > 0) { return sString; }

                return "** There was an error generating the serial number.";
            }
        }

        /// <summary>
        /// Single-asterisk prefix, unlike the double-asterisk error messages around it.
        /// </summary>
        public static String MOBILEINVENTORY_PPC_INVALID_DATE_CODE
        {
            get
            {
                String sString = FoundInHash("MOBILEINVENTORY_PPC_INVALID_DATE_CODE");

                if (sString.Length > 0) { return sString; }

                return "* Please enter a date code in a valid date format.";
            }
        }

        /// <summary>
        /// No closing period in the default; the text is returned as written.
        /// </summary>
        public static String MOBILEINVENTORY_PPC_COST_BLANK
        {
            get
            {
                String sString = FoundInHash("MOBILEINVENTORY_PPC_COST_BLANK");

                if (sString.Length > 0) { return sString; }

                return "Please enter a cost";
            }
        }

        /// <summary>
        /// Colon-terminated label after which the caller shows the expected quantity.
        /// </summary>
        public static String MOBILEINVENTORY_PPC_AUDIT_EXPECTED_QTY
        {
            get
            {
                String sString = FoundInHash("MOBILEINVENTORY_PPC_AUDIT_EXPECTED_QTY");

                if (sString.Length > 0) { return sString; }

                return "Expected:";
            }
        }

        /// <summary>
        /// Fixed wording with no field name inserted; MOBILEINVENTORY_PPC_COST_NOTVALID is the
        /// variant that takes a {0} argument.
        /// </summary>
        public static String MOBILEINVENTORY_PPC_ITEM_CUSTOM_NUMBER_FIELD_NOT_NUMBER
        {
            get
            {
                String sString = FoundInHash("MOBILEINVENTORY_PPC_ITEM_CUSTOM_NUMBER_FIELD_NOT_NUMBER");

                if (sString.Length > 0) { return sString; }

                return "The value entered is not a valid number";
            }
        }

        /// <summary>
        /// Start of main section titles; Transactions and Audit repeat defaults used by other keys.
        /// </summary>
        public static String MOBILEINVENTORY_PPC_MAIN_ITEMS_TITLE
        {
            get
            {
                String sString = FoundInHash("MOBILEINVENTORY_PPC_MAIN_ITEMS_TITLE");

                if (sString.Length > 0) { return sString; }

                return "Item";
            }
        }

        public static String MOBILEINVENTORY_PPC_MAIN_TRANSACTIONS_TITLE
        {
            get
            {
                String sString = FoundInHash("MOBILEINVENTORY_PPC_MAIN_TRANSACTIONS_TITLE");

                if (sString.Length > 0) { return sString; }

                return "Transactions";
            }
        }

        public static String MOBILEINVENTORY_PPC_MAIN_AUDIT_TITLE
        {
            get
            {
                String sString = FoundInHash("MOBILEINVENTORY_PPC_MAIN_AUDIT_TITLE");

                if (sString.Length > 0) { return sString; }

                return "Audit";
            }
        }

        /// <summary>
        /// Unit-of-measure column headers for name and abbreviation, with no asterisk prefix.
        /// </summary>
        public static String MOBILEINVENTORY_PPC_SEARCH_COLUMNHEADER_UOM_NAME
        {
            get
            {
                String sString = FoundInHash("MOBILEINVENTORY_PPC_SEARCH_COLUMNHEADER_UOM_NAME");

                if (sString.Length > 0) { return sString; }

                return "Uom Name";
            }
        }

        public static String MOBILEINVENTORY_PPC_SEARCH_COLUMNHEADER_UOM_ABBR
        {
            get
            {
                String sString = FoundInHash("MOBILEINVENTORY_PPC_SEARCH_COLUMNHEADER_UOM_ABBR");

                if (sString.Length > 0) { return sString; }

                return "Uom Abbr.";
            }
        }

        /// <summary>
        /// The default explains the rule: a quantity whose conversion to base units is not a whole
        /// number is rejected. The conversion itself is done elsewhere.
        /// </summary>
        public static String MOBILEINVENTORY_PPC_QTY_NOTVALID_NOT_DISCRETE
        {
            get
            {
                String sString = FoundInHash("MOBILEINVENTORY_PPC_QTY_NOTVALID_NOT_DISCRETE");

                if (sString.Length > 0) { return sString; }

                return "The quantity is not valid. The conversion to base units would result in a non-integer value.";
            }
        }

        /// <summary>
        /// Names no specific field; the custom field that failed is not passed into this text.
        /// </summary>
        public static String MOBILEINVENTORY_PPC_DCF_REQUIRED
        {
            get
            {
                String sString = FoundInHash("MOBILEINVENTORY_PPC_DCF_REQUIRED");

                if (sString.Length > 0) { return sString; }

                return "A required custom field does not have a value.";
            }
        }

        public static String MOBILEINVENTORY_PPC_FAIL_RETRIEVE_APP_FEATURES
        {
            get
            {
                String sString = FoundInHash("MOBILEINVENTORY_PPC_FAIL_RETRIEVE_APP_FEATURES");

                if (sString.Length > 0) { return sString; }

                return "Failed to retrieve appliation features.";
            }
        }

        /// <summary>
        /// Start of audit-window texts: a validation message, field names, column headers and a
        /// title, each under its own key.
        /// </summary>
        public static String MOBILEINVENTORY_PPC_AUDIT_WINDOW_NOTVALID
        {
            get
            {
                String sString = FoundInHash("MOBILEINVENTORY_PPC_AUDIT_WINDOW_NOTVALID");

                if (sString.Length > 0) { return sString; }

                return "Audit Window is not valid.";
            }
        }

        public static String MOBILEINVENTORY_PPC_AUDIT_WINDOW_NAME
        {
            get
            {
                String sString = FoundInHash("MOBILEINVENTORY_PPC_AUDIT_WINDOW_NAME");

                if (sString.Length > 0) { return sString; }

                return "Audit Window Name";
            }
        }

        /// <summary>
        /// The default is just Name, so in a translation this header should be read together with
        /// the other audit-window headers.
        /// </summary>
        public static String MOBILEINVENTORY_PPC_SEARCH_COLUMNHEADER_AUDIT_WINDOW_NAME
        {
            get
            {
                String sString = FoundInHash("MOBILEINVENTORY_PPC_SEARCH_COLUMNHEADER_AUDIT_WINDOW_NAME");

                if (sString.Length > 0) { return sString; }

                return "Name";
            }
        }

        public static String MOBILEINVENTORY_PPC_SEARCH_COLUMNHEADER_AUDIT_WINDOW_DESC
        {
            get
            {
                String sString = FoundInHash("MOBILEINVENTORY_PPC_SEARCH_COLUMNHEADER_AUDIT_WINDOW_DESC");

                if (sString.Length > 0) { return sString; }

                return "Desc";
            }
        }

        public static String MOBILEINVENTORY_PPC_SEARCH_COLUMNHEADER_AUDIT_WINDOW_START_DATE
        {
            get
            {
                String sString = FoundInHash("MOBILEINVENTORY_PPC_SEARCH_COLUMNHEADER_AUDIT_WINDOW_START_DATE");

                if (sString.Length > 0) { return sString; }

                return "Start Date";
            }
        }

        public static String MOBILEINVENTORY_PPC_SEARCH_COLUMNHEADER_AUDIT_WINDOW_END_DATE
        {
            get
            {
                String sString = FoundInHash("MOBILEINVENTORY_PPC_SEARCH_COLUMNHEADER_AUDIT_WINDOW_END_DATE");

                if (sString.Length > 0) { return sString; }

                return "End Date";
            }
        }

        public static String MOBILEINVENTORY_PPC_AUDIT_WINDOW
        {
            get
            {
                String sString = FoundInHash("MOBILEINVENTORY_PPC_AUDIT_WINDOW");

                if (sString.Length > 0) { return sString; }

                return "Audit Window";
            }
        }

        /// <summary>
        /// The version text goes through the same table lookup as the captions, so a table entry
        /// with this key replaces the shown version string. It is plain text, and nothing here
        /// parses or compares it.
        /// </summary>
        public static String APPLICATION_VERSIONNUMBER
        {
            get
            {
                String sString = FoundInHash("APPLICATION_VERSIONNUMBER");

                if (sString.Length > 0) { return sString; }

                return "1.4";
            }
        }

        /// <summary>
        /// Build text is looked up the same way; an empty or missing entry falls back to the
        /// literal below.
        /// </summary>
        public static String APPLICATION_BUILDNUMBER
        {
            get
            {
                String sString = FoundInHash("APPLICATION_BUILDNUMBER");

                if (sString.Length > 0) { return sString; }

                return "7.15.2022.831";
            }
        }
    }
}
