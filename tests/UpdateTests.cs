/*
 * Tests updates fetched over HTTP from a local directory server that serves stations.xml on a free
 * port. The constructor starts a new server for each test and Dispose stops it. A radio update
 * adds stations only for the current row's genre, and a TV update adds stations while keeping the
 * known ones. A port with no listener makes the online fetches return null and leaves the cached
 * list untouched.
 */
using System;
using System.IO;
using System.Net;
using System.Windows.Forms;
using calravia.Plugins.MultimediaWebSources;
using StationDirectory;
using Xunit;
using static calravia.Tests.Plugin;

namespace calravia.Tests
{
  /// <summary>The updates from the station directory, its stand-in started on a free port.</summary>
  public class UpdateTests : IDisposable
  {
    private int port = FreePort();
    private HttpListener directory;

    public UpdateTests()
    {
      directory = DirectoryServer.Start(port, Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "stations.xml"));
    }

    public void Dispose()
    {
      directory.Stop();
    }

    [Fact]
    public void RadioUpdateLoadsTheGenreOfTheCurrentRow()
    {
      Show(Create(PluginType.Radio, "", false, Configuration(port)), f =>
      {
        DataGridView grid = Grid(f);
        // The current cell is put on the empty-named row of the genre with no station, so Update
        // loads that genre.
        grid.CurrentCell = grid.Rows[Names(f).IndexOf("")].Cells[1];
        Click(f, "Update");
        Assert.Equal(new[] { "Smooth Jazz Lounge", "Bebop Corner", "Classic Rock FM", "Baroque Hours", "Opera Live" }, Names(f));
        Click(f, "OK");
      });
      Assert.Contains("Opera Live", DbFile("RadioGenre.websrc"));
    }

    [Fact]
    public void TvUpdateKeepsTheStationsAlreadyKnown()
    {
      Show(Create(PluginType.TV, "", false, Configuration(port)), f =>
      {
        Click(f, "Update");
        Assert.Equal(new[] { "City News 24", "Cooking Channel", "Music Video TV", "Nature Channel" }, Names(f));
        Click(f, "OK");
      });
      Assert.Contains("Cooking Channel", DbFile("TV.websrc"));
    }

    [Fact]
    public void UnreachableDirectoryLeavesTheListAsItWas()
    {
      // A second free port has no listener, so the directory can't be reached.
      Create(PluginType.Radio, "", false, Configuration(FreePort()));
      RadioGenreList list = MMWebSourcesUtility.getAllRadioListOffline();
      int genres = list.ListOfGenre.Count;
      Assert.Null(MMWebSourcesUtility.GetOnlineRadioStationList("Rock"));
      Assert.Null(MMWebSourcesUtility.GetOnlineTvStationList());
      Assert.Same(list, MultimediaWebSourcesData.GenreList);
      Assert.Equal(genres, list.ListOfGenre.Count);
    }
  }
}
