/*
 * Helpers for tests that run the plug-in and act on its dialogs. Create gives each plug-in its own
 * new database folder, and Configuration can point the directory addresses at another port, such
 * as one from FreePort. Show runs the plug-in with a timer that passes the top visible form to
 * each step in turn. The finder helpers locate controls, and Rows, Names and Ticked read the
 * grid's bound table.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Windows.Forms;
using calravia.common.Grids.GridEXes;
using calravia.Plugins.MultimediaWebSources;
using Janus.Windows.EditControls;

namespace calravia.Tests
{
  /// <summary>
  /// Drives the plug-in the way the calravia application does, on the shipped configuration, and
  /// acts on its dialogs while they are open.
  /// </summary>
  static class Plugin
  {
    public const string RadioRoot = "http://127.0.0.1:8780/tunein/station.pls?id=";
    public const string TvRoot = "http://127.0.0.1:8780/tv/tune?id=";

    /// <summary>
    /// Binding to port 0 lets the system choose a free port, which is released again so the caller
    /// can bind it.
    /// </summary>
    public static int FreePort()
    {
      TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
      listener.Start();
      int port = ((IPEndPoint)listener.LocalEndpoint).Port;
      listener.Stop();
      return port;
    }

    /// <summary>The shipped configuration, its directory on the given port.</summary>
    public static string Configuration(int port = 8780)
    {
      // Every ":8780" in the file is replaced, so the default port leaves the text unchanged.
      return File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "IPMediaPlayerConf.xml")).Replace(":8780", ":" + port);
    }

    public static MMWebSourcesUtility Create(PluginType type, string selection, bool multiple = false, string configuration = null)
    {
      // A new GUID folder means no test sees another test's database files.
      string folder = Path.Combine(Path.GetTempPath(), "calravia-tests", Guid.NewGuid().ToString());
      Directory.CreateDirectory(folder);
      MMWebSourcesUtility plugin = new MMWebSourcesUtility("en", 0, configuration ?? Configuration(), folder, type, multiple);
      plugin.SetXmlData(selection);
      return plugin;
    }

    public static string DbFile(string name)
    {
      return File.ReadAllText(Path.Combine(MMWebSourcesUtility._DBPath, name));
    }

    /// <summary>
    /// Shows the plug-in's dialog; each step acts, in turn, on the dialog open on top.
    /// </summary>
    public static void Show(MMWebSourcesUtility plugin, params Action<Form>[] steps)
    {
      int next = 0;
      Exception failure = null;
      Timer timer = new Timer();
      timer.Interval = 200;
      timer.Tick += delegate
      {
        // The most recently opened form is taken as the one on top. If it is not visible yet, the
        // next tick tries again.
        Form top = Application.OpenForms[Application.OpenForms.Count - 1];
        if (!top.Visible)
          return;
        // The timer is stopped before the step runs so one step is never given twice to the same
        // form.
        timer.Stop();
        Action<Form> step = steps[next++];
        // run outside the timer's handler, so that a dialog the step opens gets its own steps
        top.BeginInvoke((MethodInvoker)delegate
        {
          // The timer restarts only while steps remain, so the last step is run once.
          if (next < steps.Length)
            timer.Start();
          try
          {
            step(top);
          }
          catch (Exception e)
          {
            failure = e;
            timer.Stop();
            // Forms are closed newest first so nested dialogs unwind, and the exception is
            // rethrown after plugin.Show returns.
            foreach (Form f in Application.OpenForms.Cast<Form>().Reverse().ToList())
              f.Close();
          }
        });
      };
      timer.Start();
      plugin.Show();
      timer.Dispose();
      if (failure != null)
        throw failure;
    }

    /// <summary>
    /// Searches depth first, yielding a control before its children. The cast goes through object
    /// because T has no constraint.
    /// </summary>
    public static IEnumerable<T> All<T>(Control parent)
    {
      foreach (Control c in parent.Controls)
      {
        if (c is T)
          yield return (T)(object)c;
        foreach (T t in All<T>(c))
          yield return t;
      }
    }

    public static void Click(Form form, string text)
    {
      // Single throws unless exactly one button carries that text.
      All<UIButton>(form).Single(b => b.Text == text).PerformClick();
    }

    public static T Find<T>(Form form, string name) where T : Control
    {
      return (T)form.Controls.Find(name, true).Single();
    }

    public static CBTGridEx Grid(Form form)
    {
      return All<CBTGridEx>(form).Single();
    }

    /// <summary>The rows of the dialog's grid, as its table holds them.</summary>
    public static List<DataRow> Rows(Form form)
    {
      CBTGridEx grid = Grid(form);
      return ((DataSet)grid.DataSource).Tables[grid.DataMember].Rows.Cast<DataRow>().ToList();
    }

    public static List<string> Names(Form form)
    {
      return Rows(form).Select(r => r["Name"].ToString()).ToList();
    }

    public static List<string> Ticked(Form form)
    {
      // A row counts as ticked when its ItemSelector column holds "S".
      return Rows(form).Where(r => (string)r["ItemSelector"] == "S").Select(r => r["Name"].ToString()).ToList();
    }

    /// <summary>
    /// The row index comes from the name's position in the table's order. An unknown name gives -1.
    /// </summary>
    public static void Tick(Form form, string name)
    {
      ((MultimediaWebSourcesForm)form).ToggleRow(Names(form).IndexOf(name));
    }
  }
}
