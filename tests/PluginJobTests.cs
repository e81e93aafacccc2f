/*
 * Drives the web-sources plug-in through its dialogs for radio, TV and webcam lists. The tests
 * assert which stations are listed and ticked, what response the plug-in gives, what XML and
 * description it hands back, and what reaches the database files. Each test creates a plug-in with
 * a type and some starting XML, then passes Show one or more callbacks. Each callback inspects the
 * open form and ends by clicking one of its buttons.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using calravia.BTTemplate;
using calravia.Plugins.MultimediaWebSources;
using Xunit;
using static calravia.Tests.Plugin;

namespace calravia.Tests
{
  public class PluginJobTests
  {
    [Fact]
    public void RadioListIsSeededFilteredAndShowsTheCurrentStation()
    {
      MMWebSourcesUtility plugin = Create(PluginType.Radio, "");
      Show(plugin, f =>
      {
        // Low Fi Jazz (24 kbit/s) and Rock Video Stream (video) fail the filters; Classical has no station.
        Assert.Equal(new[] { "Smooth Jazz Lounge", "Bebop Corner", "Classic Rock FM", "" }, Names(f));
        // The fourth, empty-named row above belongs to that genre, and its Genre cell still names
        // it.
        Assert.Equal("Classical", Rows(f)[3]["Genre"]);
        ListView details = All<ListView>(f).Single();
        Assert.Contains(details.Items.Cast<ListViewItem>(), i => i.SubItems.Count > 1 && i.SubItems[1].Text == "Late Night Blue");
        Assert.Contains("01/12/2026 09:00", Find<Label>(f, "labelHelp").Text);
        Click(f, "Cancel");
      });
      Assert.Equal(Response.RemoveRequest, plugin.GivenResponse);
      // Even after Cancel, the radio database file holds the listed stations.
      Assert.Contains("Bebop Corner", DbFile("RadioGenre.websrc"));
    }

    [Fact]
    public void TvListLeavesOutAdultAndFilteredStations()
    {
      Show(Create(PluginType.TV, ""), f =>
      {
        Assert.Equal(new[] { "City News 24", "Nature Channel" }, Names(f));
        Click(f, "Cancel");
      });
    }

    [Fact]
    public void WebCamListIsShown()
    {
      Show(Create(PluginType.WebCam, ""), f =>
      {
        Assert.Equal(new[] { "Harbour", "Alps", "Beach" }, Names(f));
        Click(f, "Cancel");
      });
    }

    [Fact]
    public void SingleSelectionIsTickedReplacedAndConfirmed()
    {
      // The starting XML holds station 1002's address, RadioRoot followed by the id, so Bebop
      // Corner starts ticked.
      MMWebSourcesUtility plugin = Create(PluginType.Radio, "<sources>" + RadioRoot + "1002</sources>");
      Show(plugin, f =>
      {
        Assert.Equal(new[] { "Bebop Corner" }, Ticked(f));
        // With single selection, ticking another row clears the earlier tick.
        Tick(f, "Classic Rock FM");
        Assert.Equal(new[] { "Classic Rock FM" }, Ticked(f));
        Click(f, "OK");
      });
      Assert.Equal(Response.Confirm, plugin.GivenResponse);
      // On OK the XML holds the new station's address, RadioRoot plus 2001, and the description is
      // its name.
      Assert.Equal("<sources>" + RadioRoot + "2001</sources>", plugin.GetXmlData());
      Assert.Equal("Classic Rock FM", plugin.GetDescription());
    }

    [Fact]
    public void MultipleSelectionIsPutBackOnCancel()
    {
      // Here the address sits inside a url element, unlike the single-selection case.
      string given = "<sources><url>" + TvRoot + "5001</url></sources>";
      // The third argument turns on multiple selection: ticks add up, and ticking a ticked row
      // removes it.
      MMWebSourcesUtility plugin = Create(PluginType.TV, given, true);
      Show(plugin, f =>
      {
        Tick(f, "Nature Channel");
        Assert.Equal(new[] { "City News 24", "Nature Channel" }, Ticked(f));
        Tick(f, "City News 24");
        Assert.Equal(new[] { "Nature Channel" }, Ticked(f));
        Click(f, "Cancel");
      });
      Assert.Equal(Response.RemoveRequest, plugin.GivenResponse);
      // Cancel gives back the XML exactly as passed in, whatever was ticked in between.
      Assert.Equal(given, plugin.GetXmlData());
    }

    [Theory]
    [InlineData(PluginType.Radio, "RadioGenre.websrc")]
    [InlineData(PluginType.TV, "TV.websrc")]
    [InlineData(PluginType.WebCam, "WebCam.websrc")]
    public void SourceAddedByHandIsListedSelectedAndSaved(PluginType type, string dbFile)
    {
      MMWebSourcesUtility plugin = Create(type, "");
      // The three callbacks follow the forms in turn: the list, the manual-entry form, then the
      // list again.
      Show(plugin,
        f => Click(f, "Add manually"),
        f =>
        {
          Label help = Find<Label>(f, "labelHelp");
          // OK with an empty address keeps the form open with a prompt; an address without a
          // scheme is refused and quoted back.
          Click(f, "OK");
          Assert.Equal("Enter the address of the source.", help.Text);
          Find<TextBox>(f, "textBoxUrl").Text = "my stream";
          Click(f, "OK");
          Assert.Equal("\"my stream\" is not a valid address.", help.Text);
          Assert.True(f.Visible);
          Find<TextBox>(f, "textBoxUrl").Text = "http://mine.example/live";
          Find<TextBox>(f, "textBoxName").Text = "Mine";
          // Only a full http address together with a name gets past OK.
          Click(f, "OK");
        },
        f =>
        {
          Assert.Equal(new[] { "Mine" }, Ticked(f));
          Click(f, "OK");
        });
      // The manual source becomes the only selection and is written as a url attribute into its
      // type's database file.
      Assert.Equal("<sources>http://mine.example/live</sources>", plugin.GetXmlData());
      Assert.Contains("url=\"http://mine.example/live\"", DbFile(dbFile));
    }
  }
}
