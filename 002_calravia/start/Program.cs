using System;
using System.IO;
using System.Windows.Forms;
using calravia.Plugins.MultimediaWebSources;

namespace calravia
{
    /// <summary>
    /// The calravia application's part, in its shortest form: it drives the Multimedia Web Sources
    /// plugin and prints what the plugin answers.
    /// </summary>
    static class Program
    {
        /// <summary>
        /// Arguments: Radio, TV or WebCam; the configuration file; the database folder; then, both
        /// optional, the selection XML and "true" for multiple selection.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            PluginType type = (PluginType)Enum.Parse(typeof(PluginType), args[0], true);
            Directory.CreateDirectory(args[2]);
            MMWebSourcesUtility plugin = new MMWebSourcesUtility("en", 1, File.ReadAllText(args[1]), args[2], type,
                                                                 args.Length > 4 && bool.Parse(args[4]));
            plugin.SetXmlData(args.Length > 3 ? args[3] : string.Empty);
            plugin.Show();
            Console.WriteLine(plugin.GivenResponse);
            Console.WriteLine(plugin.GetXmlData());
            Console.WriteLine(plugin.GetDescription());
        }
    }
}
