using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using WorkTerminal.MSA_Hybrid;
using System.Windows.Forms;

namespace Pelmevia.Mobile.Utility
{
    /// <summary>
    /// Class to parse rules files for data-collecting devices and
    /// implement the ruleset.
    /// </summary>
    public class PelmeviaReader
    {
        /// <summary>
        /// Stored in the Tag of each field-editor control. ProcessFields casts Tag to this type, so
        /// every TextBox and ComboBox in a field panel must carry one.
        /// </summary>
        public enum FieldControls { Action, Delimiter, Position, Length, Prefix, Postfix, InputField }
        /// <summary>
        /// The ConditionTypes enum tells what conditions must be met
        /// for this rule to apply.
        /// </summary>
        public enum ConditionTypes { Match, Length, Always };

        /// <summary>
        /// Gets or sets the name of the rule.
        /// </summary>
        public string RuleName { get; set; }

        /// <summary>
        /// Gets or sets the size of the input and output data.
        /// </summary>
        public int NumberofFields { get; set; }

        /// <summary>
        /// Gets or sets the types of conditions we test.
        /// </summary>
        public ConditionTypes ConditionType { get; set; }

        /// <summary>
        /// Gets or sets the Value of the condition we test.
        /// </summary>
        public string MatchingValue { get; set; }

        /// <summary>
        /// Start index of the matched text in the scan; null means 0.
        /// </summary>
        public int? iValuePosition { get; set; }

        /// <summary>
        /// Gets or sets the length of the value we are testing.
        /// </summary>
        public int? iLength { get; set; }

        /// <summary>
        /// The action that this field takes, and the type it's parsed into
        /// </summary>
        public enum FieldActions { Parse, Skip, Remove, Append};

        /// <summary>
        /// Places to find where the input field is located
        /// </summary>
        public List<FieldOptions> fields { get; set; }

        public PelmeviaReader()
        {
        }
        public PelmeviaReader(XmlDocument doc)
        {
            LoadRule(doc);
        }
        /// <summary>
        /// Each Panel in controls becomes one FieldOptions, in control order, and that order is the
        /// order ProcessRules applies them. Controls outside panels are ignored.
        /// </summary>
        public void ProcessFields(Control.ControlCollection controls)
        {
            fields = new List<FieldOptions>();
            foreach (Control ctl in controls)
            {
                Panel pnl = ctl as Panel;
                if (pnl != null)
                {
                    FieldOptions opts = new FieldOptions();
                    foreach (Control ctl2 in pnl.Controls)
                    {
                        TextBox txt = ctl2 as TextBox;
                        if (txt != null)
                        {
                            FieldControls tag = (FieldControls)txt.Tag;
                            switch (tag)
                            {
                                case FieldControls.Delimiter:
                                    opts.Delimiter = txt.Text;
                                    break;
                                case FieldControls.Position:
                                    int pos;
                                    // Text that is not a whole number leaves Position null,
                                    // meaning not set.
                                    if (TryParse(txt.Text, out pos))
                                    {
                                        opts.Position = pos;
                                    }
                                    else
                                    {
                                        opts.Position = null;
                                    }
                                    break;
                                case FieldControls.Length:
                                    int len;
                                    // An unparsed Length is null, so the field runs up to the
                                    // nearest other delimiter.
                                    if (TryParse(txt.Text, out len))
                                    {
                                        opts.Length = len;
                                    }
                                    else
                                    {
                                        opts.Length = null;
                                    }
                                    break;
                                case FieldControls.Postfix:
                                    opts.Postfix = txt.Text;
                                    break;
                                case FieldControls.Prefix:
                                    opts.Prefix = txt.Text;
                                    break;
                            }
                        }
                        else
                        {
                            ComboBox cb = ctl2 as ComboBox;
                            if(cb!=null)
                            {
                                FieldControls cbTag = (FieldControls)cb.Tag;
                                switch(cbTag)
                                {
                                    case FieldControls.Action:
                                        // SelectedItem must be a FieldActions value; the cast
                                        // fails with nothing selected.
                                        opts.Action = (FieldActions)cb.SelectedItem;
                                        break;
                                    case FieldControls.InputField:
                                        opts.InputField = (InputFields)cb.SelectedItem;
                                        break;

                                }
                            }
                        }
                    }
                    fields.Add(opts);
                }
            }
        }
        /// <summary>
        /// Tells this object to process the data received.
        /// </summary>
        /// <param name="scanValue">The value we scanned.</param>
        /// <param name="controls">The controls we apply parsed data to.</param>
        public void ProcessRules(string scanValue, List<WtControl> controls)
        {
            string inData = "";
            bool bDoAnything = false;
            // A Match condition also strips the matched text, so field positions count from the
            // scan after that removal.
            switch (ConditionType)
            {
                case ConditionTypes.Match:
                    bDoAnything = bMatchFound(ref scanValue);
                    break;
                case ConditionTypes.Length:
                    bDoAnything = bCorrectLength(scanValue);
                    break;
                case ConditionTypes.Always:
                    bDoAnything = true;
                    break;
            }
            if (bDoAnything)
            {
                // Fields run in list order on one shrinking string. Each Parse or Append cuts its
                // value out, so later Position values count within what is left. E.g. scan
                // "AB1234" with Match "AB" at 0 leaves "1234". A field at Position 0, Length 2
                // gets "12" and leaves "34", so the next field at Position 0 gets "34". Skip and
                // Remove fields neither consume data nor set a control.
                for (int i = 0; i < fields.Count; i++)
                {
                    FieldOptions option = fields[i];
                    switch (option.Action)
                    {
                        case FieldActions.Parse:
                            inData = FindValue(ref scanValue, option, fields);
                            FindControl(option, inData, controls);
                            break;
                        case FieldActions.Append:
                            inData = FindValue(ref scanValue, option, fields);
                            FindControl(option, inData, controls);
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Tells this object to process the data received.
        /// </summary>
        /// <param name="scanValue">The value we scanned.</param>
        /// <param name="controls">The controls we apply parsed data to.</param>
        public void ProcessRules(string scanValue, List<WtControl> controls,InputFields currentControl)
        {
            // Same flow as the overload above, except the rule runs only if one of its fields
            // targets currentControl.
            string inData = "";
            bool bDoAnything = false;
            switch (ConditionType)
            {
                case ConditionTypes.Match:
                    bDoAnything = bMatchFound(ref scanValue);
                    break;
                case ConditionTypes.Length:
                    bDoAnything = bCorrectLength(scanValue);
                    break;
                case ConditionTypes.Always:
                    bDoAnything = true;
                    break;
            }
            if (bDoAnything && DoAnything(currentControl))
            {
                for (int i = 0; i < fields.Count; i++)
                {
                    FieldOptions option = fields[i];
                    switch (option.Action)
                    {
                        case FieldActions.Parse:
                            inData = FindValue(ref scanValue, option, fields);
                            FindControl(option, inData, controls);
                            break;
                        case FieldActions.Append:
                            inData = FindValue(ref scanValue, option, fields);
                            FindControl(option, inData, controls);
                            break;
                    }
                }
            }
        }
        /// <summary>
        /// Checks to see if the matching text is in the right spot
        /// and if the matching text is found
        /// </summary>
        /// <param name="somedata">reference to the scanned data, we remove the
        /// matching text</param>
        /// <returns>true or false if the matching text was found</returns>
        bool bMatchFound(ref string somedata)
        {
            // Needs iLength set and a scan at least that long; with iLength null the comparison is
            // false. The slice compared is MatchingValue.Length characters from iValuePosition, so
            // iLength only gates the test.
            bool bMatchFound = false; // assume not found
            string matchingData;

            // Only test if it's long enough
            if (somedata.Length >= iLength && iLength != null)
            {
                matchingData = somedata.Substring(iValuePosition ?? 0, MatchingValue.Length );

                // Do we have a match?
                if (matchingData.Equals(MatchingValue))
                {
                    bMatchFound = true;
                    // On a match the matched text is cut out of the caller's scan, e.g. "AB1234"
                    // with "AB" at 0 becomes "1234".
                    somedata = somedata.Remove(iValuePosition ?? 0, MatchingValue.Length);
                }
            }
            return bMatchFound;
        }

        /// <summary>
        /// Checks to see if the matching length is in the right spot
        /// </summary>
        /// <param name="somedata">the scanned data</param>
        /// <returns>true or false if the length is valid</returns>
        bool bCorrectLength(string somedata)
        {
            // Test the length
            return (somedata.Length == iLength && iLength != null);
        }

        /// <summary>
        /// Method to find a specific value in a string.
        /// </summary>
        /// <param name="somedata">The value we're testing.</param>
        /// <param name="option">The value we want to find, and how it's formatted</param>
        /// <param name="allOptions">The whole set of options, so we can find out where it stops</param>
        /// <returns>The value we found.</returns>
        string FindValue(ref string somedata, FieldOptions option, List<FieldOptions> allOptions)
        {
            // Delimiter takes precedence over Position. A field whose delimiter is absent and that
            // has no Position yields "" and leaves the scan unchanged.
            string valueFound = "";
            if (option.Delimiter != null && somedata.Contains(option.Delimiter))
            {
                // startPos is the first character after the first occurrence of the delimiter.
                // E.g. scan "#12/AB" with fields delimited by "#" and "/": for "#", startPos is 1
                // and the nearest "/" is at 3. The value is "12", and the scan becomes "/AB", with
                // the "#" removed along with the value.
                int startPos = somedata.IndexOf(option.Delimiter) + option.Delimiter.Length;
                int length = somedata.Length;
                int indexOfDelim = somedata.Length;
                // If there's a length, let's just use it.
                if (option.Length != null)
                {
                    // length holds one less than the field width, and the Substring calls add the
                    // 1 back. E.g. "A|12345B" with delimiter "|" and Length 3 gives "123", and the
                    // scan becomes "A45B".
                    length = (option.Length??0) - 1;
                }
                else
                {
                    // Otherwise, let's see where the next delimiter starts, which will
                    // determine where the length of this field ends.
                    // go through all the options apart from this one
                    foreach (FieldOptions opt in allOptions)
                    {
                        // Make sure we don't pick up this delimiter
                        if (opt.Delimiter != null && opt.Delimiter != option.Delimiter)
                        {
                            // but if we're farther down the string and before the last found delimiter,
                            // set the last found delimiter to this place in the data. Because we want
                            // the closest one.
                            if (somedata.IndexOf(opt.Delimiter) < indexOfDelim && somedata.IndexOf(opt.Delimiter) > startPos)
                            {
                                // Keeps the nearest other field's delimiter after startPos. With
                                // none, indexOfDelim stays at the scan's end and the field runs to
                                // the end.
                                indexOfDelim = somedata.IndexOf(opt.Delimiter);
                            }
                        }
                    }
                    // now we have the closest other delimiter, set the length of
                    // this field to where the next field starts.
                    length = (indexOfDelim - startPos) - 1;
                }

                // Set the value we're going to return to add the prefix
                // and postfix to the data from the scan.
                valueFound = option.Prefix + somedata.Substring(startPos, length + 1) + option.Postfix;

                // Finally, remove this portion of data from the data we're parsing,
                // by setting the data we're parsing in the variable that was passed
                // to this private method.
                somedata = somedata.Substring(0, startPos - option.Delimiter.Length)
                    + somedata.Substring(startPos + length + 1);
            }
            else if (option.Position != null)
            {
                // There is a position but no delimiter, so we'll find it by position
                int startPos = option.Position ?? 0;
                // Position counts within the current, already shortened scan, and only the value
                // itself is removed. E.g. "1234" at Position 1, Length 2 gives "23" and leaves
                // "14".
                int length = somedata.Length;
                int indexOfDelim = somedata.Length;
                // If there's a length, let's just use it.
                if (option.Length != null)
                {
                    // As above: one less than the width.
                    length = (option.Length??0) - 1;
                }
                else
                {
                    // Otherwise, let's see where the next delimiter starts, which will
                    // determine where the length of this field ends.
                    // go through all the options apart from this one
                    foreach (FieldOptions opt in allOptions)
                    {
                        // Make sure we don't pick up this delimiter
                        if (opt.Delimiter != option.Delimiter)
                        {
                            // but if we're farther down the string and before the last found delimiter,
                            // set the last found delimiter to this place in the data. Because we want
                            // the closest one.
                            if (somedata.IndexOf(opt.Delimiter) < indexOfDelim && somedata.IndexOf(opt.Delimiter) > startPos)
                            {
                                // Same nearest-delimiter search as the delimiter branch, measured
                                // from Position.
                                indexOfDelim = somedata.IndexOf(opt.Delimiter);
                            }
                        }
                    }
                    // now we have the closest other delimiter, set the length of
                    // this field to where the next field starts.
                    length = (indexOfDelim - startPos) - 1;
                }

                // Set the value we're going to return to add the prefix
                // and postfix to the data from the scan.
                valueFound = option.Prefix + somedata.Substring(startPos, length + 1) + option.Postfix;

                // Finally, remove this portion of data from the data we're parsing,
                // by setting the data we're parsing in the variable that was passed
                // to this private method.
                somedata = somedata.Substring(0, startPos)
                    + somedata.Substring(startPos + length + 1);
            }
            return valueFound;
        }

        /// <summary>
        /// When we finally have a value, we put it in the right
        /// WtControls. This private method does that.
        /// </summary>
        /// <param name="fieldOptions">options for the value</param>
        /// <param name="value">the publicly accessible value</param>
        /// <param name="controls">the controls we need to search for</param>
        /// <returns>true or false, was a control found</returns>
        bool FindControl(FieldOptions fieldOptions, string value, List<WtControl> controls)
        {
            // Only TextBox controls with a non-null Tag are considered, and that Tag must be an
            // InputFields value. The first one matching fieldOptions.InputField gets the value and
            // the search stops, so later controls with the same tag are not filled.
            foreach (WtControl control in controls)
            {
                if (control.ControlObj is TextBox)
                {
                    if (control.Tag != null)
                    {
                        // The Tag is an input fields enum type,
                        // like AssetTag, ItemNumber, DateCode.
                        // If we have a match, then we know our
                        // control is the one.
                        if ((InputFields)control.Tag == fieldOptions.InputField)
                        {
                            // If we're appending data, let's do so
                            if (fieldOptions.Action == FieldActions.Append)
                            {
                                ((TextBox)control.ControlObj).Text = ((TextBox)control.ControlObj).Text + value;
                                // Append adds to the existing text, so processing the same scan
                                // twice repeats the value.
                                return true;
                            }
                            else
                            {
                                // If we're parsing, let's put the value in our
                                // control.
                                ((TextBox)control.ControlObj).Text = value;
                                // Parse replaces whatever the box held.
                                return true;
                            }
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Reads the root's Name attribute, a Condition element (Type, Length, Position, Character)
        /// and a Fields element whose children each become one FieldOptions. Other elements are
        /// ignored, and a missing element leaves the earlier value in place.
        /// </summary>
        public void LoadRule(XmlDocument doc)
        {
            if (doc.DocumentElement != null)
            {
                XmlElement rootElement = doc.DocumentElement;
                if (rootElement != null)
                {
                    if (rootElement.Attributes["Name"] != null)
                    {
                        RuleName = rootElement.Attributes["Name"].Value;
                    }

                    // Let's see what the file has
                    foreach (XmlLinkedNode nd in rootElement.ChildNodes)
                    {
                        switch (nd.Name)
                        {
                            case "Condition":
                                // We know "Condition" node
                                // has 4 parts;
                                XmlElement elType = nd["Type"];
                                if (elType != null)
                                {
                                    // Names match case-insensitively; an unknown name makes
                                    // Enum.Parse throw, which ends LoadRule.
                                    ConditionType = ParseEnum<ConditionTypes>(elType.InnerText);

                                }
                                XmlElement elLength = nd["Length"];
                                int iParseLength;
                                // Non-numeric text is ignored and keeps the previous iLength;
                                // Position below behaves the same way.
                                if (elLength != null && TryParse(elLength.InnerText, out iParseLength))
                                {
                                    iLength = iParseLength;
                                }
                                XmlElement elPosition = nd["Position"];
                                int iParsePosition;
                                if (elPosition != null && TryParse(elPosition.InnerText, out iParsePosition))
                                {
                                    iValuePosition = iParsePosition;
                                }
                                XmlElement elChar = nd["Character"];
                                if (elChar != null)
                                {
                                    MatchingValue = elChar.InnerText;
                                }
                                break;
                            // Each Fields element replaces the whole field list, so only the last
                            // one in a document counts.
                            case "Fields":
                                // Now parse the description of the fields
                                // which are determined by the XML.
  
                                if (nd.Attributes != null)
                                {
                                    XmlAttribute numFields = nd.Attributes["NumberofFields"];
                                    if (numFields != null)
                                    {
                                        // Convert.ToInt16 throws on non-numeric text or values
                                        // outside -32768..32767.
                                        NumberofFields = Convert.ToInt16(numFields.InnerText);
                                    }
                                }

                                // Create a collection
                                fields = new List<FieldOptions>();
                                // Walk over the field nodes.
                                foreach (XmlLinkedNode node in nd.ChildNodes)
                                {
                                    // Every child node becomes a field. An omitted Action defaults
                                    // to Parse and an omitted InputField to AssetTag, the first
                                    // values of their enums.
                                    FieldOptions opt = new FieldOptions();
                                    XmlElement elAction = node["Action"];
                                    if (elAction != null)
                                    {
                                        opt.Action = ParseEnum<FieldActions>(elAction.InnerText);
                                    }
                                    XmlElement elDelim = node["Delimiter"];
                                    if (elDelim != null)
                                    {
                                        opt.Delimiter = elDelim.InnerText;

                                    }
                                    XmlElement elLen = node["Length"];
                                    int iParseLen = 0;
                                    if (elLen != null && TryParse(elLen.InnerText, out iParseLen))
                                    {
                                        opt.Length = iParseLen;
                                    }
                                    else
                                    {
                                        // Absent or non-numeric means not set, the same as in
                                        // ProcessFields.
                                        opt.Length = null;
                                    }
                                    XmlElement elPos = node["Position"];
                                    int iParsePos = 0;
                                    if (elPos != null && TryParse(elPos.InnerText, out iParsePos))
                                    {
                                        opt.Position = iParsePos;
                                    }
                                    else
                                    {
                                        opt.Position = null;
                                    }
                                    XmlElement elPre = node["Prefix"];
                                    if (elPre != null)
                                    {
                                        opt.Prefix = elPre.InnerText;
                                    }
                                    XmlElement elPost = node["Postfix"];
                                    if (elPost != null)
                                    {
                                        opt.Postfix = elPost.InnerText;
                                    }
                                    XmlElement elInputField = node["InputField"];
                                    if (elInputField != null)
                                    {
                                        opt.InputField = ParseEnum<InputFields>(elInputField.InnerText);
                                    }
                                    fields.Add(opt);
                                }
                                break;
                        }
                    }
                }
            }
        }
        public static T ParseEnum<T>(string value)
        {
            // Case-insensitive. Enum.Parse also accepts numeric text and comma-separated names.
            return (T)Enum.Parse(typeof(T), value, true);
        }

        /// <summary>
        /// Returns false with result 0 for non-numeric or out-of-range text instead of throwing.
        /// </summary>
        public static bool TryParse(string value, out int result)
        {
            result = 0; // assume default value if parsing fails
            try
            {
                result = int.Parse(value);
                return true;
            }
            catch (FormatException)
            {
                return false;
            }
            catch (OverflowException)
            {
                return false;
            }
        }
        /// <summary>
        /// True when any field of this rule targets currentField.
        /// </summary>
        bool DoAnything(InputFields currentField)
        {
            for (int i = 0; i < fields.Count; i++)
            {
                FieldOptions option = fields[i];
                if (option.InputField == currentField)
                {
                    return true;
                }
            }
            return false;
        }
    }
    /// <summary>
    /// This describes an individual field
    /// </summary>
    public class FieldOptions
    {
        /// <summary>
        /// Parse unless set, being the first FieldActions value.
        /// </summary>
        public PelmeviaReader.FieldActions Action;
        
        /// <summary>
        /// the delimiting characters
        /// </summary>
        public string Delimiter;
        /// <summary>
        /// the length of this field
        /// </summary>
        public int? Length;
        /// <summary>
        /// Where does it start?
        /// </summary>
        public int? Position;
        /// <summary>
        /// a prefix to a mapped value
        /// </summary>
        public string Prefix;
        /// <summary>
        /// a postfix to a mapped value
        /// </summary>
        public string Postfix;
        /// <summary>
        /// the input field this maps to
        /// </summary>
        public InputFields InputField;

    }

    /// <summary>
    /// Which input is this field mapped to.
    /// </summary>
    public enum InputFields { AssetTag, 
        ItemNumber , 
        SerialNumber , 
        Lot , 
        Pallet , 
        DateCode }
}
