using System.Collections.Generic;
using System.Windows.Forms;
using Pelmevia.Mobile.PPC.Inventory;
using Xunit;

namespace InventoryCloud.Tests
{
    /// <summary>
    /// Stage (StageForm) against the server stand-in, the program logged on as admin. Main Warehouse (site 1, the
    /// default) holds and RECEIVING; North Store (site 2) holds N-01 and N-02.
    /// </summary>
    public class StageTests
    {
        [Fact]
        public void TheLocationLookUpsListTheLocationsOfTheSitesInTheFromAndToSiteFields()
        {
            using (new LoggedOnProgram())
            {
                List<string> fromLocations = null, toLocations = null;
                CheckOutTests.Run(new StageForm(), form =>
                {
                    TestSupport.Field<TextBox>(form, "FromSiteEdit").Text = "North Store";
                    fromLocations = LookupTests.Listed(() => TestSupport.Click(form, "FromLocationInfoLabel_Click"));
                    TestSupport.Field<TextBox>(form, "ToSiteEdit").Text = "North Store";
                    toLocations = LookupTests.Listed(() => TestSupport.Click(form, "ToLocationInfoLabel_Click"));
                });

                Assert.Equal(new[] { "N-01", "N-02" }, fromLocations);
                Assert.Equal(new[] { "N-01", "N-02" }, toLocations);
            }
        }
    }
}
