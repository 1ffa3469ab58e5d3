/*
 * Feeds scanned strings through the reader's ProcessRules with a one-rule XML definition. Each
 * parsed piece must land in the TextBox whose WtControl Tag matches the field's InputField. The
 * first test splits the scan by delimiters alone. The second starts one field at a position and
 * cuts another to a length.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml;
using Pelmevia.Mobile.Utility;
using Xunit;

namespace InventoryCloud.Tests
{
    public class PelmeviaReaderTests
    {
        [Fact]
        public void ProcessRulesSplitsScanIntoNamedFields()
        {
            XmlDocument rule = new XmlDocument();
            rule.LoadXml(
                "<Rule Name='ItemLot'><Condition><Type>Always</Type></Condition>" +
                "<Fields NumberofFields='2'>" +
                "<Field><Action>Parse</Action><Delimiter>I:</Delimiter><InputField>ItemNumber</InputField></Field>" +
                "<Field><Action>Parse</Action><Delimiter>L:</Delimiter><InputField>Lot</InputField></Field>" +
                "</Fields></Rule>");
            PelmeviaReader reader = new PelmeviaReader(rule);

            TextBox item = new TextBox();
            TextBox lot = new TextBox();
            List<WtControl> controls = new List<WtControl>
            {
                new WtControl { ControlObj = item, Tag = InputFields.ItemNumber },
                new WtControl { ControlObj = lot, Tag = InputFields.Lot }
            };
            // The item's text runs from after I: to where L: begins, and the lot's text runs from
            // after L: to the end. Both delimiters are left out of the results.
            reader.ProcessRules("I:WIDGET-1L:LOT42", controls);

            Assert.Equal("WIDGET-1", item.Text);
            Assert.Equal("LOT42", lot.Text);
        }

        [Fact]
        public void AFieldByPositionEndsBeforeTheNextDelimiterAndAFieldWithALengthTakesThatMany()
        {
            XmlDocument rule = new XmlDocument();
            rule.LoadXml(
                "<Rule Name='ItemLot'><Condition><Type>Always</Type></Condition>" +
                "<Fields NumberofFields='2'>" +
                "<Field><Action>Parse</Action><Position>0</Position><InputField>ItemNumber</InputField></Field>" +
                "<Field><Action>Parse</Action><Delimiter>L:</Delimiter><Length>5</Length><InputField>Lot</InputField></Field>" +
                "</Fields></Rule>");
            PelmeviaReader reader = new PelmeviaReader(rule);

            TextBox item = new TextBox();
            TextBox lot = new TextBox();
            List<WtControl> controls = new List<WtControl>
            {
                new WtControl { ControlObj = item, Tag = InputFields.ItemNumber },
                new WtControl { ControlObj = lot, Tag = InputFields.Lot }
            };
            // Position 0 starts the item at the first character, and the item ends before L:.
            // Length 5 takes LOT42 and leaves the trailing X.
            reader.ProcessRules("WIDGET-1L:LOT42X", controls);

            Assert.Equal("WIDGET-1", item.Text);
            Assert.Equal("LOT42", lot.Text);
        }
    }
}
