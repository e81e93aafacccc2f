/*
 * Checks the rules the plug-in's jobs rest on. It covers reading a filter list from XML and
 * applying it to radio and TV stations, matching a selected station, and spotting adult TV by
 * words. It also covers round-tripping the radio database through its XML file, grouping stations
 * that have no genre, and falling back from a language without strings. Two small helpers build a
 * FilterList from filter elements and a RadioStation in which only the id, bitrate, media type and
 * address vary.
 */
using System.Linq;
using System.Xml;
using calravia.common.ResManager;
using calravia.Plugins.MultimediaWebSources;
using Xunit;
using static calravia.Tests.Plugin;

namespace calravia.Tests
{
  /// <summary>The rules that the plug-in's jobs rest on.</summary>
  public class RuleTests
  {
    static FilterList Filters(string xml)
    {
      XmlDocument doc = new XmlDocument();
      // The fragments are wrapped in one Filters root so FilterList reads them as that element's
      // children.
      doc.LoadXml("<Filters>" + xml + "</Filters>");
      return new FilterList(doc.DocumentElement);
    }

    static RadioStation Radio(string id, string br, string mt, string url = null)
    {
      // The last argument is true only for id -1, which the tests treat as a station added by
      // hand.
      return new RadioStation(br, null, "Jazz", id, null, mt, "name", null, url, "/tunein", id == "-1");
    }

    [Fact]
    public void StationsPassOnlyWhenEveryFilterAcceptsThem()
    {
      FilterList filters = Filters("<filter name='br' type='n'><min>64</min><max>128</max></filter>"
                                 + "<filter name='mt' type='t'><value>audio/mpeg</value></filter>"
                                 + "<filter type='n'><max>1</max></filter><filter name='lc' type='x' />");
      // The nameless filter and the filter of type x are dropped, which leaves two.
      Assert.Equal(2, filters.List.Count);
      // Bounds are inclusive, so 64 and 128 pass and 129 fails. Text values match regardless of
      // case, so Audio/MPEG passes. A bitrate that is not a number fails.
      Assert.True(RadioStationList.RadioToBeAdded(Radio("1", "64", "Audio/MPEG"), filters));
      Assert.True(RadioStationList.RadioToBeAdded(Radio("1", "128", "audio/mpeg"), filters));
      Assert.False(RadioStationList.RadioToBeAdded(Radio("1", "129", "audio/mpeg"), filters));
      Assert.False(RadioStationList.RadioToBeAdded(Radio("1", "fast", "audio/mpeg"), filters));
      // Every filter must pass: 96 is within range, but audio/aacp fails the media-type filter.
      Assert.False(RadioStationList.RadioToBeAdded(Radio("1", "96", "audio/aacp"), filters));

      FilterList openBelow = Filters("<filter name='br' type='n'><max>100</max></filter>");
      // With no min the range is open below, so even -5 passes.
      Assert.True(RadioStationList.RadioToBeAdded(Radio("1", "-5", null), openBelow));
    }

    [Fact]
    public void TvStationsCheckAnEmptyValueForAFilterTheyDoNotKnow()
    {
      TVStation tv = new TVStation("News", null, "1", "256", "News", null, null, null, null, null, false);
      // A TV station has no value for the mt filter, so it is checked against an empty string. It
      // fails unless an empty value is listed.
      Assert.False(TVStationList.TVToBeAdded(tv, Filters("<filter name='mt' type='t'><value>audio/mpeg</value></filter>")));
      Assert.True(TVStationList.TVToBeAdded(tv, Filters("<filter name='mt' type='t'><value>audio/mpeg</value><value></value></filter>")));
    }

    [Fact]
    public void SelectionMatchesByIdOrForManualStationsByUrl()
    {
      // Stations with real ids match by id alone. Manual ones match by address, so two manual
      // stations with empty addresses don't match, and a manual station does not match an
      // id-bearing one with the same address.
      Assert.True(MMWebSourcesUtility.RadioIsSelected(Radio("1001", "", ""), Radio("1001", "", "")));
      Assert.False(MMWebSourcesUtility.RadioIsSelected(Radio("1001", "", ""), Radio("1002", "", "")));
      Assert.True(MMWebSourcesUtility.RadioIsSelected(Radio("-1", "", "", "http://a.example/"), new RadioStation("http://a.example/")));
      Assert.False(MMWebSourcesUtility.RadioIsSelected(Radio("-1", "", "", ""), Radio("-1", "", "", "")));
      Assert.False(MMWebSourcesUtility.RadioIsSelected(Radio("-1", "", "", "http://a.example/"), Radio("1001", "", "", "http://a.example/")));
      TVStation manual = new TVStation("http://tv.example/");
      Assert.True(MMWebSourcesUtility.TVIsSelected(new TVStation(null, null, "-1", null, null, null, null, null, null, "http://tv.example/", true), manual));
    }

    [Fact]
    public void AdultStationsAreFoundByWholeWordsInNameOrGenre()
    {
      // XXX, sex and Adult count only as whole words in the name or genre, with a hyphen as a word
      // break, so Essex and Analog do not count.
      Assert.True(MMWebSourcesUtility.isAdultTV("Night XXX TV", "Entertainment"));
      Assert.True(MMWebSourcesUtility.isAdultTV("sex-tv", null));
      Assert.True(MMWebSourcesUtility.isAdultTV("Late", "Adult"));
      Assert.False(MMWebSourcesUtility.isAdultTV("Essex News", "Analog classics"));
    }

    [Fact]
    public void RadioDatabaseReadsBackWhatItWrites()
    {
      // Create sets up the plug-in state that the static calls below rely on.
      Create(PluginType.Radio, "");
      RadioGenreList list = MMWebSourcesUtility.getAllRadioListOffline();
      RadioStationList manual = new RadioStationList();
      manual.AddRadio(Radio("-1", "128", "audio/mpeg", "http://mine.example/"), "Mine");
      list.UpdateSingleRadioList(manual, "Mine");

      // A fresh list read from the written XML must keep the genres in order, keep Classical with
      // no station list, keep addresses and the manual flag, and keep the update time to the exact
      // format.
      RadioGenreList read = new RadioGenreList(MMWebSourcesUtility.createXmlDb(PluginType.Radio), MMWebSourcesUtility._filterList);
      Assert.Equal(list.ListOfGenre.Select(g => g.Name), read.ListOfGenre.Select(g => g.Name));
      Assert.Null(read.ListOfGenre.Single(g => g.Name == "Classical").StationListForGenre);
      // The first genre holds three stations; the second is id 1002, at RadioRoot plus its id.
      Assert.Equal(3, read.ListOfGenre[0].StationListForGenre.ListOfStation.Count);
      Assert.Equal(RadioRoot + "1002", read.ListOfGenre[0].StationListForGenre.ListOfStation[1].Address);
      Assert.True(read.GetRadioStation("-1", "http://mine.example/", "Mine").IsManually);
      Assert.Equal(list.DtLastUpd.ToString(MMWebSourcesUtility.dtExactFormat), read.DtLastUpd.ToString(MMWebSourcesUtility.dtExactFormat));
    }

    [Fact]
    public void StationsWithoutAGenreShareOneUnknownGenre()
    {
      RadioGenreList list = new RadioGenreList();
      // A null genre and an empty genre both land in the one Unknown genre, so it ends up with two
      // stations.
      foreach (string genre in new[] { null, "" })
      {
        RadioStationList stations = new RadioStationList();
        stations.AddRadio(Radio("-1", "128", "audio/mpeg", "http://" + (genre == null ? "a" : "b") + ".example/"), genre);
        list.UpdateSingleRadioList(stations, genre);
      }
      Assert.Equal(2, list.ListOfGenre.Single(g => g.Name == "Unknown").StationListForGenre.ListOfStation.Count);
    }

    [Fact]
    public void OtherLanguagesFallBackToEnglish()
    {
      // Asking for Italian still returns the English string for the key.
      Assert.Equal("Error", LanguageManager.InitLanguage("it", typeof(MMWebSourcesUtility).Assembly, null).GetString("error"));
    }
  }
}
