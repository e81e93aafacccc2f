// Stand-in for the station directory server (the SHOUTCAST addresses of the plugin's configuration),
// which can't be reached from here. It listens on 127.0.0.1 and answers from its own data file:
//   /genre?genre=G  the stationlist (with its tunein) of the radio stations of genre G, empty when
//                   none has that genre;
//   /tv             the stationlist of every TV station.
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;
using System.Xml;

namespace StationDirectory
{
  public static class DirectoryServer
  {
    /// <summary>Arguments: the port, then the data file (stations.xml beside the program when left out).</summary>
    static void Main(string[] args)
    {
      string dataFile = args.Length > 1 ? args[1] : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "stations.xml");
      Start(int.Parse(args[0]), dataFile);
      Console.WriteLine("Station directory on http://127.0.0.1:" + args[0] + "/");
      Thread.Sleep(Timeout.Infinite);
    }

    public static HttpListener Start(int port, string dataFile)
    {
      XmlDocument data = new XmlDocument();
      data.Load(dataFile);
      HttpListener listener = new HttpListener();
      listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
      listener.Start();
      Thread thread = new Thread(() => Serve(listener, data));
      thread.IsBackground = true;
      thread.Start();
      return listener;
    }

    static void Serve(HttpListener listener, XmlDocument data)
    {
      while (listener.IsListening)
      {
        HttpListenerContext context;
        try
        {
          context = listener.GetContext();
        }
        catch (Exception)
        {
          return; // the listener was stopped
        }
        XmlDocument answer = new XmlDocument();
        XmlElement stationList = answer.CreateElement("stationlist");
        answer.AppendChild(stationList);
        string genre = context.Request.QueryString["genre"];
        string path = context.Request.Url.AbsolutePath;
        if (path == "/genre" && genre != null)
        {
          stationList.AppendChild(answer.ImportNode(data.SelectSingleNode("directory/radio/tunein"), true));
          foreach (XmlElement station in data.SelectNodes("directory/radio/station"))
          {
            if (string.Equals(station.GetAttribute("genre"), genre, StringComparison.OrdinalIgnoreCase))
              stationList.AppendChild(answer.ImportNode(station, true));
          }
        }
        else if (path == "/tv")
        {
          foreach (XmlNode station in data.SelectNodes("directory/tv/station"))
            stationList.AppendChild(answer.ImportNode(station, true));
        }
        else
        {
          context.Response.StatusCode = 404;
        }
        byte[] body = Encoding.UTF8.GetBytes(answer.OuterXml);
        context.Response.ContentType = "text/xml";
        context.Response.OutputStream.Write(body, 0, body.Length);
        context.Response.Close();
      }
    }
  }
}
