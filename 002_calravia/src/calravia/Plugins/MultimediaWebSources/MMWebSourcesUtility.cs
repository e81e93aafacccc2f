/*
 * Static helper hub for a plugin that lets the user pick radio stations, TV stations or webcams
 * from lists held in MultimediaWebSourcesData. The constructor fills shared static state: language
 * resources, the logger, the plugin type, the database folder, the online list addresses and the
 * filter list. Show then opens the selection form. The offline loaders read a per-type XML file
 * from the database folder, or seed it from embedded resources, and merge in the current
 * selection. The online fetchers download fresh lists with retries, and createXmlDb and SaveDb
 * write the lists back. Nearly everything is static, so a constructor call must come before the
 * logging, localization, address or filter helpers are used.
 */
using System;
using System.IO;
using System.Drawing;
using System.Windows.Forms;
using System.Collections;
using System.Collections.Generic;
using System.Xml;
using System.Net;
using System.Threading;
using calravia.common.Exceptions;
using calravia.common.Logging;
using calravia.common.ResManager;
using calravia.BTTemplate;
using calravia.common.utils;
using calravia.common.BTValidator;
using Janus.Windows.GridEX;

namespace calravia.Plugins.MultimediaWebSources
{
    /// <summary>
    /// Every constructor call rewrites the static fields below, so each static helper works from
    /// the settings of the most recently constructed instance.
    /// </summary>
    public class MMWebSourcesUtility : PluginsUtility
    {
        private const int _defaultHeight = 700;
        private const int _defaultWidth = 800;
        /// <summary>
        /// Both sizes start at the defaults in the constructor and are applied to the form each
        /// time Show opens it.
        /// </summary>
        private int _width;
        private int _height;

        /// <summary>
        /// Built by ReadXmlConfiguration from the Filters node; getAllRadioListOffline passes it
        /// into RadioGenreList, so the constructor must have run before the radio list is loaded.
        /// </summary>
        internal static FilterList _filterList;
        private static PluginType  _typeOfPlugin;
        internal static PluginType TypeOfPlugin
        {
            get { return _typeOfPlugin; }
            set { _typeOfPlugin = value;}
        }

        private const string _radioBDFileNamePrefix = "Radio";
        /// <summary>
        /// File names joined onto _DBPath, one per plugin type; the offline loaders,
        /// getOfflineInfoDate and SaveDb all use the same names, so the read and write paths stay
        /// in step.
        /// </summary>
        internal const string _tvBDFileName = "TV.websrc";
        internal const string _radioGenreBDFileName = "RadioGenre.websrc";
        internal const string _webCamBDFileName = "WebCam.websrc";

        /// <summary>
        /// Folder that holds the offline database files; set only by the constructor.
        /// </summary>
        internal static string _DBPath;
        /// <summary>
        /// Raw configuration XML kept so that ReadXmlConfiguration can parse it after the other
        /// fields are set.
        /// </summary>
        private static string _confXML;

        private static string _XmlData;
        internal static string XmlData
        {
            get { return _XmlData; }
            set { _XmlData = value; }
        }

        private static bool _multipleSelection;
        internal static bool MultipleSelection
        {
            get { return _multipleSelection; }
            set { _multipleSelection = value; }
        }

        /// <summary>
        /// Element and attribute names used by createXmlDb to write the database files and by
        /// getOfflineInfoDate and GetOnlineTvStationList to read or extend them.
        /// </summary>
        internal static string XML_STATIONLIST = "stationlist";
        internal static string XML_WEBCAMLIST = "webcamlist";
        internal static string XML_GENRELIST = "genrelist";
        internal static string XML_TIMESTAMP = "timestamp";
        internal static string XML_LASTUPDATE = "lastupdate";
        internal static string XML_STATION = "station";
        public const string XmlRootElementName = "sources";
        internal static string XML_WEBCAM = "webcam";
        internal static string XML_GENRE = "genre";
        internal static string XML_TUNEIN = "tunein";


        /// <summary>
        /// Set from the configuration by ReadXmlConfiguration and null when the node is missing;
        /// string concatenation treats null as empty, so the address builders would then start with
        /// the tune-in base.
        /// </summary>
        internal static string RADIOSHOUTCAST_GENRE_LIST_ADDRESS;
        internal static string RADIOSHOUTCAST_ROOT_ADDRESS;

        internal static string TVSHOUTCAST_ALLTV_LIST_ADDRESS;
        internal static string TVSHOUTCAST_ROOT_ADDRESS;


        internal static string TABLE_NAME = "results";
        internal static string COL_NAME_ID = "Id";
        internal static string COL_NAME_GENRE = "Genre";
        internal static string COL_NAME_URL = "UrlAddress";
        internal static string COL_NAME_URL_RADIO_TV = "Address";
        internal static string COL_NAME_TUNEINBASE = "TuneInBase";
        internal static string COL_NAME_NAME = "Name";
        internal static string COL_NAME_DESCR = "Description";
        internal static string COL_NAME_BITRATE = "Bitrate";
        internal static string COL_NAME_SELECTOR = "ItemSelector";
        internal static string SI = "S";
        internal static string NO = "N";

        /// <summary>
        /// Terms that isAdultString matches only as whole words, not inside longer words.
        /// </summary>
        internal static string[] adultFilterString = { "adult", "porn", "anal","xxx","sex" };

        internal static Color NODESELECTEDCOLOR = System.Drawing.Color.Red;
        internal static Color NODEUNSELECTEDCOLOR = System.Drawing.Color.Black;

        internal static System.Globalization.CultureInfo dtCultureInfo = System.Globalization.CultureInfo.InvariantCulture;
        /// <summary>
        /// The backslash-escaped colons are literal, so together with the invariant culture the
        /// text is always two-digit day, month, four-digit year separated by spaces, then a 24-hour
        /// time with colons.
        /// </summary>
        internal static string dtExactFormat = "dd MM yyyy HH\\:mm\\:ss";
        internal static DateTime dtDefaultDate = new DateTime(1900,1,1);

        internal static char EXPAND = 'E';
        internal static char COLLAPSE = 'C';

        private static BTResourceManager _rm;
        internal static BTResourceManager RM
        {
            get { return _rm; }
            set { _rm = value; }
        }

        private static Logger _myLogger;

        /// <summary>
        /// Uses the logger created in the constructor; before any instance exists _myLogger is null
        /// and this call throws.
        /// </summary>
        internal static void LogException(string sourceDesc, Exception ex)
        {
            _myLogger.LogException(sourceDesc, ex);
        }

        internal static void Log(string sourceDesc)
        {
            _myLogger.Log(sourceDesc);
        }

        /// <summary>
        /// Creates the shared logger in the folder of the running executable, using PluginName,
        /// which the constructor therefore sets first; level is 0 or 1 as chosen by the
        /// constructor.
        /// </summary>
        private void CreateLogFile(int level)
        {
            _myLogger = new Logger(Path.GetDirectoryName(Application.ExecutablePath), PluginName, level);
        }

        /// <summary>
        /// Scans the attributes for an exact, case-sensitive name match before indexing, so a
        /// missing attribute returns null instead of throwing; a null node fails in the loop, and
        /// the catch turns that into null too.
        /// </summary>
        internal static string getXMLNodeAttribute(XmlNode n, string attributeName)
        {
            string retValue = null;
            bool hasAttribute = false;
            try
            {
                foreach (XmlAttribute t in n.Attributes)
                {
                    if (t.Name == attributeName)
                    {
                        hasAttribute = true;
                    }

                }

                if (hasAttribute)
                {
                    retValue = n.Attributes[attributeName].Value;
                }
                else
                {
                    retValue = null;
                }
            }
            catch
            {
                retValue = null;
            }
            return retValue;
        }

        /// <summary>
        /// Returns the node's InnerText; a null node, as when SelectSingleNode finds nothing,
        /// throws inside the try and comes back as null.
        /// </summary>
        internal static string getXMLNodeValue(XmlNode n)
        {
            string retValue = null;

            try
            {
                retValue = n.InnerText;
            }
            catch
            {
                retValue = null;
            }

            return retValue;
        }
        /// <summary>
        /// Chains to the full constructor with multipleSelection set to false, so saved data is
        /// read as a single address.
        /// </summary>
        public MMWebSourcesUtility(string initialLang, int logLevel, string confXML, string DBPath,PluginType type)
            : this(initialLang, logLevel, confXML, DBPath, type, false)
        {
        }
        /// <summary>
        /// The order matters: PluginName before the logger, resources before any step that can
        /// fail, and the stored configuration before ReadXmlConfiguration parses it.
        /// </summary>
        public MMWebSourcesUtility(string initialLang, int logLevel, string confXML, string DBPath, PluginType type, bool multipleSelection)
        {
            try
            {
                this._width = _defaultWidth;
                this._height = _defaultHeight;

                PluginName = "Multimedia Websources";

                // A null or empty language falls back to English.
                if (initialLang == null || initialLang == string.Empty)
                {
                    initialLang = "en";
                }

                // Resources are loaded early so that the catch below can show localized error
                // captions.
                _rm = LanguageManager.InitLanguage(initialLang, System.Reflection.Assembly.GetExecutingAssembly(), null);


                // Any positive log level turns logging on at level 1; zero or a negative value
                // creates the logger at level 0.
                bool flagLog = (logLevel > 0);
                if (flagLog)
                    CreateLogFile(1);
                else
                    CreateLogFile(0);

                _confXML = confXML;
                _DBPath = DBPath;
                _typeOfPlugin = type;
                _multipleSelection = multipleSelection;


                // The form reads the plugin type from a static field, so it must be set before
                // Show builds the form.
                MultimediaWebSourcesForm.PlugInType = _typeOfPlugin;

                // Parsed last because it needs _confXML; it sets the online addresses and the
                // filter list.
                ReadXmlConfiguration();
            }
            catch (Exception ex)
            {
                // Errors are logged and shown but not rethrown, so construction finishes with
                // whatever static state was set before the failure.
                LogException("[MultimediaWebSourcesUtility]", ex);
                // A BTException carries a message ready to show, so its text is used directly; any
                // other exception shows the generic localized internal-error text.
                if (ex is BTException)
                    MessageBox.Show(ex.Message, RM.GetString("error"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                else
                    MessageBox.Show(RM.GetString("internalError"), RM.GetString("error"),
                                            System.Windows.Forms.MessageBoxButtons.OK,
                                            System.Windows.Forms.MessageBoxIcon.Error);
            }
        }

        #region Plugin Signature

        public override System.Collections.ArrayList IsValid()
        {
            throw new System.Exception("The method or operation is not implemented.");
        }

        public override void SetValues(System.Collections.ArrayList valuesArray)
        {
            throw new System.Exception("The method or operation is not implemented.");
        }

        public override System.Collections.ArrayList IsValid(System.Collections.ArrayList valuesArray)
        {
            throw new System.Exception("The method or operation is not implemented.");
        }

        public override System.Collections.ArrayList GetValues()
        {
            throw new System.Exception("The method or operation is not implemented.");
        }

        public override int GetNumber()
        {
            throw new System.Exception("The method or operation is not implemented.");
        }

        protected override void BuildGraphicalInterface()
        {
            throw new System.Exception("The method or operation is not implemented.");
        }

        protected override void DrawGraphicalInterface()
        {
            throw new System.Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// Keeps a copy in the static field and passes the same data to the form's static state,
        /// from which GetXmlData later reads.
        /// </summary>
        public override void SetXmlData(string xmlData)
        {
            _XmlData = xmlData;
            MultimediaWebSourcesForm.SetXMLData(xmlData);
        }

        /// <summary>
        /// Returns the form's static data, which includes any changes the user confirmed, rather
        /// than the copy kept in _XmlData.
        /// </summary>
        public override string GetXmlData()
        {
            return MultimediaWebSourcesForm.getXMLData();
        }

        public override string GetDescription()
        {
            return MultimediaWebSourcesForm.GetDescription();
        }

        /// <summary>
        /// Opens a new modal form for the current plugin type at the stored size; the response
        /// stays RemoveRequest unless the form raises ConfirmClick, which ConfirmClickManager turns
        /// into Confirm.
        /// </summary>
        public override void Show()
        {
            // Reset before the dialog opens so that closing without confirming reports
            // RemoveRequest.
            GivenResponse = Response.RemoveRequest;

            PlugForm = new MultimediaWebSourcesForm(_typeOfPlugin);
            PlugForm.Width = _width;
            PlugForm.Height = _height;

            ((MultimediaWebSourcesForm)PlugForm).ConfirmClick += new ConfirmClickedEventManager(this.ConfirmClickManager);

            // Blocks until the form closes; the ConfirmClick handler may change GivenResponse
            // while it is open.
            PlugForm.ShowDialog();
            PlugForm.Dispose();
            GC.Collect();
        }

        #endregion

        #region Multimedia Web Sources

        /// <summary>
        /// Stations count as equal only when both Id and Name match; string.Equals is ordinal and
        /// treats two nulls as equal.
        /// </summary>
        internal static bool areRadioEquals(RadioStation r,RadioStation s)
        {
            if( string.Equals(r.Id , s.Id ) &&
                string.Equals ( r.Name ,s.Name ) 
              )
            { return true; }
            return false;
        }

        /// <summary>
        /// Loads the radio genre database from its fixed file name under _DBPath.
        /// </summary>
        internal static RadioGenreList getAllRadioListOffline()
        {
            string offlineFilename = Path.Combine(_DBPath, MMWebSourcesUtility._radioGenreBDFileName);
            return getAllRadioListOffline(offlineFilename);
        }
        /// <summary>
        /// Reads the given file, or creates it from the embedded medium-size genre list, so the
        /// next call finds a file on disk. It rebuilds the shared GenreList through _filterList,
        /// then folds each selected station back into it so that current selections always appear
        /// in the list.
        /// </summary>
        internal static RadioGenreList getAllRadioListOffline(string offLineFileName)
        {
            XmlDocument xmlDoc = new XmlDocument();
            if (File.Exists(offLineFileName))
            {
                xmlDoc.Load(offLineFileName);
            }
            else
            {
                // Saving right after seeding means the first load writes the default database to
                // disk.
                xmlDoc.LoadXml(global::MultimediaWebSources.Resource.RadioGenre_websrc_medium);
                xmlDoc.Save(offLineFileName);
            }

            // Replaces the shared genre list; any earlier online updates held only in memory are
            // dropped here.
            MultimediaWebSourcesData.GenreList = new RadioGenreList(xmlDoc, _filterList);
            
           RadioStationList slist; 
            foreach (RadioStation st in MultimediaWebSourcesData.SelectedRadioStations)
            {
                // A station that knows its genre is added straight into that genre's list.
                if( st.Genre!=null && st.Genre!="")
                {
                    slist = new RadioStationList();
                    slist.AddRadio(st, st.Genre);
                    MultimediaWebSourcesData.GenreList.UpdateSingleRadioList(slist, st.Genre);
                }
                else
                {
                    //local radio from playlist
                    foreach (RadioGenre g in MultimediaWebSourcesData.GenreList.ListOfGenre)
                        if( st.Genre==null || st.Genre=="")
                        {
                            // there are situation where stat.genre is not populeted, but its id is present (HOT99 station for example)
                            // one way to resolve the problem is to check , in each genre station list , if the associate radio desc generate
                            // the same url ,that also means that the genre is the right one
                            if (g.StationListForGenre != null)
                                for (int staIdx = 0; staIdx <= g.StationListForGenre.ListOfStation.Count - 1; staIdx++)
                                {
                                    // A station without a genre, for example one read only from an
                                    // address, is matched against each known station by id, or by
                                    // URL when both ids are "-1"; the first match gives it that
                                    // station's genre.
                                    if (RadioIsSelected(g.StationListForGenre.ListOfStation[staIdx], st))
                                    {
                                        st.Genre = g.StationListForGenre.ListOfStation[staIdx].Genre;
                                        break;
                                    }
                                }
                        }
                    // If no genre list holds a match, the station is filed under "Unknown", which
                    // UpdateSingleRadioList receives like any other genre.
                    if (st.Genre == null || st.Genre == "")
                    {
                        st.Genre = "Unknown";
                        RadioStationList l = new RadioStationList();
                        l.AddRadio(st, st.Genre);
                        MultimediaWebSourcesData.GenreList.UpdateSingleRadioList(l, st.Genre);
                    }
                    
                }
            }
            return MultimediaWebSourcesData.GenreList;
        }

        /// <summary>
        /// Downloads the station list for one genre and merges it into the shared GenreList,
        /// returning the whole list. It returns null when there is no network, when every attempt
        /// fails, or when any other exception is logged.
        /// </summary>
        internal static RadioGenreList GetOnlineRadioStationList(string genre)
        {
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.XmlResolver = null;

            // Checked before the wait cursor is set, so an early return leaves the cursor
            // unchanged.
            if (!BTUtil.IsNetworkAvailable())
                return null;

            RadioStationList stations = null;
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                bool bAck = false;
                int loopCounter = 0;
                // Up to six attempts, because the counter is checked after the increment with <=
                // 5, with a one-second pause after each WebException; other exceptions leave the
                // loop at once and reach the outer catch.
                do
                {
                    loopCounter++;
                    try
                    {
                        // The genre is URL-escaped, so for example "Hip Hop" is sent as
                        // "Hip%20Hop".
                        xmlDoc.Load(RADIOSHOUTCAST_GENRE_LIST_ADDRESS + "?genre=" + Uri.EscapeDataString(genre));
                        bAck = true;
                    }
                    catch (WebException)
                    {
                        Thread.Sleep(1000);
                    }
                } while (!bAck && loopCounter <= 5);

                if (bAck)
                {
                    // Only this genre's entry is replaced; the other genres in the shared list
                    // keep their previous stations.
                    stations = new RadioStationList(xmlDoc, genre);
                    MultimediaWebSourcesData.GenreList.UpdateSingleRadioList(stations, genre);
                    return MultimediaWebSourcesData.GenreList;
                }
                else
                {
                    return null;
                }
            }
            catch (Exception e) { LogException("[MultimediaWebSourcesUtility][GetOnlineRadioStationList]", e); }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
            return null;
        }

        /// <summary>
        /// Downloads the full TV list, stamps it with the download time, keeps stations already in
        /// memory, and makes the result the shared TvList; it returns null when offline, after six
        /// failed attempts, or on a logged exception.
        /// </summary>
        internal static TVStationList GetOnlineTvStationList()
        {
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.XmlResolver = null;

            if (!BTUtil.IsNetworkAvailable())
                return null;

            TVStationList stations = null;
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                bool bAck = false;
                int loopCounter = 0;
                do
                {
                    loopCounter++;
                    try
                    {
                        xmlDoc.Load(TVSHOUTCAST_ALLTV_LIST_ADDRESS);
                        bAck = true;
                    }
                    catch (WebException)
                    {
                        Thread.Sleep(1000);
                    }
                } while (!bAck && loopCounter <= 5);

                if (bAck)
                {
                    // add time stamp
                    XmlNode xmlN = xmlDoc.SelectSingleNode(MMWebSourcesUtility.XML_STATIONLIST);
                    // The lastupdate attribute goes on the stationlist root element; if the
                    // downloaded root has another name, xmlN is null, the append throws, and the
                    // outer catch logs it and returns null.
                    XmlAttribute lastUpdate = xmlDoc.CreateAttribute(XML_LASTUPDATE);
                    lastUpdate.InnerText = DateTime.Now.ToString(MMWebSourcesUtility.dtExactFormat, MMWebSourcesUtility.dtCultureInfo);
                    xmlN.Attributes.Append(lastUpdate);

                    // create TV station  List
                    stations = new TVStationList(xmlDoc);
                    // check if previously stored tv station are inside this list 
                    foreach (TVStation ts in MultimediaWebSourcesData.TvList.ListOfStation)
                    {
                        // Earlier stations, including user-selected ones, are carried over when
                        // the new list lacks them, so a refresh does not drop them.
                        stations.AddTVIfNotPresent(ts);
                    }
                    // update in session memory
                    MultimediaWebSourcesData.TvList= stations;
                    // The new list replaces the in-memory one, but nothing is written to disk
                    // until SaveDb runs.
                    return stations;
                }
                return null;
            }
            catch (Exception e) { LogException("[MultimediaWebSourcesUtility][GetOnlineTvStationList]", e); }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
            return null;
        }

        /// <summary>
        /// Serializes the shared in-memory list for the given type into a new document with a UTF-8
        /// declaration. The Radio and TV roots carry a timestamp and a lastupdate, the WebCam root
        /// carries neither, and any other type produces only the declaration.
        /// </summary>
        public static XmlDocument createXmlDb(PluginType plugInType)
        {
            XmlDocument xmlDoc = new XmlDocument();
            XmlNode declarationNode = xmlDoc.CreateXmlDeclaration("1.0", "UTF-8", null);
            xmlDoc.AppendChild(declarationNode);
            switch (plugInType)
            {
                case PluginType.Radio:
                    {
                        XmlElement genreList = xmlDoc.CreateElement(XML_GENRELIST);
                        // timestamp is current-culture text read back only for display by
                        // getOfflineInfoDate, while lastupdate uses the fixed invariant format so
                        // it can be parsed exactly.
                        genreList.SetAttribute(XML_TIMESTAMP, getTimeStamp() ); 
                        genreList.SetAttribute(XML_LASTUPDATE, MultimediaWebSourcesData.GenreList.DtLastUpd.ToString(dtExactFormat, dtCultureInfo));
                        foreach (RadioGenre s in MultimediaWebSourcesData.GenreList.ListOfGenre)
                        {
                            XmlElement genre = s.GenerateXml(xmlDoc);
                            genreList.AppendChild(genre);
                        }
                        xmlDoc.AppendChild(genreList);
                    }
                    break;
                case PluginType.TV:
                    {
                                XmlElement stationList = xmlDoc.CreateElement(XML_STATIONLIST);
                                stationList.SetAttribute(XML_TIMESTAMP, getTimeStamp());
                                stationList.SetAttribute(XML_LASTUPDATE, MultimediaWebSourcesData.TvList.DtLastUpd.ToString(dtExactFormat, dtCultureInfo));
                                foreach (TVStation s in MultimediaWebSourcesData.TvList.ListOfStation)
                                {
                                    XmlElement station = s.GenerateXml(xmlDoc);
                                    stationList.AppendChild(station);
                                }
                                xmlDoc.AppendChild(stationList);
                            }
                    break;
                case PluginType.WebCam:
                    {
                        // Webcam lists are saved without timestamp or lastupdate, so
                        // getOfflineInfoDate has nothing to read for them.
                        XmlElement webCamList = xmlDoc.CreateElement(XML_WEBCAMLIST);
                        foreach (WebCam s in MultimediaWebSourcesData.WebCamList.ListOfWebCam)
                        {
                            XmlElement webCam = s.GenerateXml(xmlDoc);
                            webCamList.AppendChild(webCam);
                        }
                        xmlDoc.AppendChild(webCamList);
                    }
                    break;
            }
            return xmlDoc;
        }

        /// <summary>
        /// Joins the root address, the tune-in base and "?id=", so root R, base B and id "42" give
        /// R + B + "?id=42"; the other overloads only differ in where the base and id come from.
        /// </summary>
        internal static string getRadioAddress(string stationID, string tuneBase)
        {
            return MMWebSourcesUtility.RADIOSHOUTCAST_ROOT_ADDRESS + tuneBase + "?id=" + stationID;
        }

        internal static string getRadioAddress(RadioStation s, string tuneBase)
        {
            return RADIOSHOUTCAST_ROOT_ADDRESS + tuneBase + "?id=" + s.Id;
        }

        internal static string getRadioAddress(RadioStation s, RadioTuneIn t)
        {
            return RADIOSHOUTCAST_ROOT_ADDRESS + t.Base + "?id=" + s.Id;
        }

        internal static string getRadioAddress(RadioStation s, RadioStationList sl)
        {
            return RADIOSHOUTCAST_ROOT_ADDRESS + sl.TuneIn.Base + "?id=" + s.Id;
        }

        /// <summary>
        /// Takes the text after the last '=' and keeps only its digits, so "...?id=12a5" yields
        /// "125"; with no '=' the whole URL is stripped to its digits.
        /// </summary>
        internal static string getRadioIdFromAddress(string url)
        {
            string retValue;
            retValue = url.Substring(url.LastIndexOf("=") + 1, url.Length - url.LastIndexOf("=") - 1);
            return System.Text.RegularExpressions.Regex.Replace(retValue, @"\D", "");
        }

        /// <summary>
        /// Undoes getRadioAddress: it returns the text between the end of the root address and
        /// "?id=", so R + B + "?id=42" yields B.
        /// </summary>
        internal static string getRadioTuneInFromAddress(string url)
        {
            int start = url.LastIndexOf(RADIOSHOUTCAST_ROOT_ADDRESS) + RADIOSHOUTCAST_ROOT_ADDRESS.Length;
            return url.Substring( start  , url.LastIndexOf("?id=") - start );
        }

        /// <summary>
        /// With multiple selection, each non-empty sources/url child becomes one station; otherwise
        /// the node's whole text is a single address, and empty text gives an empty list.
        /// </summary>
        internal static List<RadioStation> getSelectedRadioStation(XmlNode n)
        {
            List<RadioStation> retValue = new List<RadioStation>();

            if( MultipleSelection )
            {
                XmlNodeList nNodeList = n.SelectNodes("sources/url");
                foreach(XmlNode nn in nNodeList )
                {
                    if (nn.InnerText != null && nn.InnerText != string.Empty)
                    {
                        retValue.Add(new RadioStation(nn.InnerText));
                    }

                }

            }
            else
            {
                if (n.InnerText != null && n.InnerText != string.Empty)
                {
                    retValue.Add(new RadioStation(n.InnerText));
                }
            }
            return retValue;
        }

        /// <summary>
        /// Unlike radio addresses, TV addresses have no tune-in base, only the root address
        /// followed by "?id=".
        /// </summary>
        internal static string getTVAddress(string tvID)
        {
            return MMWebSourcesUtility.TVSHOUTCAST_ROOT_ADDRESS + "?id=" + tvID;
        }

        internal static string getTVAddress(TVStation station)
        {
            return getTVAddress (station.Id);
        }

        /// <summary>
        /// Same parsing as getRadioIdFromAddress: the digits after the last '='.
        /// </summary>
        internal static string getTVIdFromAddress(string url)
        {
            string retValue;
            retValue = url.Substring(url.LastIndexOf("=") + 1, url.Length - url.LastIndexOf("=") - 1);
            return System.Text.RegularExpressions.Regex.Replace(retValue, @"\D", "");
        }

        /// <summary>
        /// Null name or genre is treated as empty, and the result is true if either one contains a
        /// filtered word as a whole word.
        /// </summary>
        public static bool isAdultTV(string name , string genre)
        {
             return ( isAdultString( name==null? "": name) ||
                      isAdultString( genre==null? "": genre) 
                    );
        }

        /// <summary>
        /// The input is lowercased, so matching ignores case. A hit counts only when the characters
        /// just before and after it are not letters, with the string edges counting as spaces:
        /// "adult music" and "xxx-rated" match, but "sexy" and "essex" do not.
        /// </summary>
        private static bool isAdultString(string s)
        {
            s = s.ToLower();

            foreach (string element in adultFilterString)
            {
                if (s.Contains(element))
                {
                    int intStringPosition =0;
                    int intOccurrenceEnd = 0;
                    string strPrec=string.Empty;
                    string strNext=string.Empty;
                    while (intStringPosition >=0 )
                    {
                        // Each pass looks for the next occurrence from the current position;
                        // IndexOf returns -1 when none is left, which ends the loop for this term.
                        intStringPosition = s.IndexOf(element ,intStringPosition);
                        intOccurrenceEnd = intStringPosition + element.Length ;
                        if (intStringPosition >=0)
                        {
                            try
                            {
                                if (intStringPosition == 0)
                                    strPrec = " ";
                                else
                                    strPrec = s.Substring(intStringPosition - 1, 1);
                            }
                            catch { strPrec = " "; }
                            try
                            {
                                if (intOccurrenceEnd >= s.Length)
                                    strNext = " ";
                                else
                                    strNext = s.Substring(intOccurrenceEnd, 1);
                            }
                            catch { strNext = " "; }
                            // Moving on by one character means overlapping occurrences are also
                            // checked, such as the second "xxx" inside "xxxx".
                            intStringPosition++;
                            // Digits and punctuation are not letters, so "sex1" still counts as a
                            // whole-word hit.
                            if (!isStringLetter(strPrec) && 
                                !isStringLetter(strNext) )                               
                                return true;
                        }
                    }
                }
            }
            return false;
        }
        /// <summary>
        /// Looks only at the first character; callers always pass one-character strings.
        /// </summary>
        private static bool isStringLetter(string s)
        {
            return (Char.IsLetter(s, 0));
        }


        /// <summary>
        /// Loads the TV database from its fixed file name under _DBPath.
        /// </summary>
        internal static TVStationList getTVListOffline()
        {
            string offlineFilename = Path.Combine(_DBPath, MMWebSourcesUtility._tvBDFileName);
            return getTVListOffline(offlineFilename);
        }

        /// <summary>
        /// Reads the file or seeds it from the embedded TV list, rebuilds the shared TvList, and
        /// adds each selected TV station that the file lacks.
        /// </summary>
        internal static TVStationList getTVListOffline(string offlineFileName)
        {
            XmlDocument xmlDoc = new XmlDocument();
            if (File.Exists(offlineFileName))
            {
                xmlDoc.Load(offlineFileName);
            }
            else
            {
                xmlDoc.LoadXml(global::MultimediaWebSources.Resource.TV_websrc);
                xmlDoc.Save(offlineFileName);
            }

            MultimediaWebSourcesData.TvList = new TVStationList(xmlDoc);
            foreach (TVStation st in MultimediaWebSourcesData.SelectedTVStations)
            {
                MultimediaWebSourcesData.TvList.AddTVIfNotPresent(st);
            }
            return MultimediaWebSourcesData.TvList;
        }

        /// <summary>
        /// Same rules as getSelectedRadioStation: each non-empty sources/url child with multiple
        /// selection, otherwise the whole node text as one station.
        /// </summary>
        internal static List<TVStation> getSelectedTVStation(XmlNode n)
        {
            List<TVStation> retValue = new List<TVStation>();

            if (MultipleSelection)
            {
                XmlNodeList nNodeList = n.SelectNodes("sources/url");
                foreach (XmlNode nn in nNodeList)
                {
                    if (nn.InnerText != null && nn.InnerText != string.Empty)
                    {
                        retValue.Add(new TVStation(nn.InnerText ));
                    }

                }

            }
            else
            {
                if (n.InnerText != null && n.InnerText != string.Empty)
                {
                    retValue.Add(new TVStation(n.InnerText));
                }
            }
            return retValue;
        }

        /// <summary>
        /// Equal only when both Id and Name match, compared in the same way as areRadioEquals.
        /// </summary>
        internal static bool areTVEquals(TVStation t, TVStation s)
        {
            if (string.Equals(t.Id, s.Id) &&
                string.Equals(t.Name, s.Name)
              )
            { return true; }
            return false;
        }

        internal static WebCamList getWebCamListOffline()
        {
            string offlineFilename = Path.Combine(_DBPath, MMWebSourcesUtility._webCamBDFileName);
            return getWebCamListOffline(offlineFilename);
        }

        /// <summary>
        /// Reads the file or seeds it from the embedded webcam list; unlike radio and TV, selected
        /// webcams are not merged into the rebuilt list.
        /// </summary>
        internal static WebCamList getWebCamListOffline(string offlineFileName)
        {
            XmlDocument xmlDoc = new XmlDocument();
            if (File.Exists(offlineFileName))
            {
                xmlDoc.Load(offlineFileName);
            }
            else
            {
                xmlDoc.LoadXml(global::MultimediaWebSources.Resource.Webcam_websrc);
                xmlDoc.Save(offlineFileName);
            }

            MultimediaWebSourcesData.WebCamList = new WebCamList(xmlDoc);
            return MultimediaWebSourcesData.WebCamList;
        }

        /// <summary>
        /// Same rules as getSelectedRadioStation, producing WebCam objects.
        /// </summary>
        internal static List<WebCam> getSelectedWebCam(XmlNode n)
        {
            List<WebCam> retValue = new List<WebCam>();

            if (MultipleSelection)
            {
                XmlNodeList nNodeList = n.SelectNodes("sources/url");
                foreach (XmlNode nn in nNodeList)
                {
                    if (nn.InnerText != null && nn.InnerText != string.Empty)
                    {
                        retValue.Add(new WebCam(nn.InnerText));
                    }

                }

            }
            else
            {
                if (n.InnerText != null && n.InnerText != string.Empty)
                {
                    retValue.Add(new WebCam(n.InnerText));
                }
            }
            return retValue;
        }
        
        /// <summary>
        /// Reads the timestamp attribute written by createXmlDb from the saved Radio or TV file.
        /// WebCam and other types return an empty string, and a missing attribute returns null.
        /// </summary>
        public static string getOfflineInfoDate(PluginType type)
        {
            string strTimeStamp = string.Empty;
          
            XmlDocument xmlDoc = new XmlDocument();
            try
            {
                switch (type)
                {
                    case PluginType.Radio:
                        {
                            xmlDoc.Load(Path.Combine(_DBPath , MMWebSourcesUtility._radioGenreBDFileName));
                            strTimeStamp = getXMLNodeAttribute(xmlDoc.SelectSingleNode(XML_GENRELIST), XML_TIMESTAMP);
                        }
                        break;
                    case PluginType.TV:
                        {
                            xmlDoc.Load(Path.Combine(_DBPath, MMWebSourcesUtility._tvBDFileName));
                            strTimeStamp = getXMLNodeAttribute(xmlDoc.SelectSingleNode(MMWebSourcesUtility.XML_STATIONLIST), XML_TIMESTAMP);
                          
                        }
                        break;
                }
            }
            catch ( Exception e )
            {
                // A missing or unreadable file is logged under a localized description, and
                // whatever timestamp was read before the failure is returned.
                LogException( getExceptionLocalizedString("[MultimediaWebSourcesUtility][getOfflineInfoDate]"), e);
            }

            return strTimeStamp;
        }

        /// <summary>
        /// Overwrites the database file for the current plugin type with the in-memory list from
        /// createXmlDb; any failure is logged and reported to the user, not thrown.
        /// </summary>
        public static void SaveDb()
        {
            string filename = "";
            try
            {

                switch (TypeOfPlugin)
                {
                    case PluginType.Radio:
                        {
                            filename =Path.Combine(_DBPath, MMWebSourcesUtility._radioGenreBDFileName);
                            createXmlDb(TypeOfPlugin).Save(filename);
                        }
                        break;
                    case PluginType.TV:
                        {
                            filename = Path.Combine(_DBPath, MMWebSourcesUtility._tvBDFileName);
                            createXmlDb(TypeOfPlugin).Save(filename);
                        }
                        break;
                    case PluginType.WebCam:
                        {
                            filename = Path.Combine(_DBPath, MMWebSourcesUtility._webCamBDFileName);
                            createXmlDb(TypeOfPlugin).Save(filename);
                        }
                        break;
                }
              
            }
            catch (Exception e)
            {
                LogException("[MultimediaWebSourcesUtility][SaveDb]", e);
                string mess = getExceptionLocalizedString("saveDbFile");
 
                MessageBox.Show(mess);
            }
        }

        #endregion

        /// <summary>
        /// Every access returns the result of GetInstance, so callers need not keep a reference.
        /// </summary>
        public static BTThemeParser ThemeParser
        {
            get { return BTThemeParser.GetInstance(); }
        }


        /// <summary>
        /// Reads the four online addresses from IPMediaPlayerConf/Shoutcast; a missing node leaves
        /// its address null through getXMLNodeValue. Malformed configuration XML throws, and the
        /// constructor's catch handles it.
        /// </summary>
        private void ReadXmlConfiguration()
        {
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.LoadXml(_confXML);
            RADIOSHOUTCAST_GENRE_LIST_ADDRESS = getXMLNodeValue(xmlDoc.SelectSingleNode("IPMediaPlayerConf/Shoutcast/RADIOSHOUTCAST_GENRE_LIST_ADDRESS"));
            RADIOSHOUTCAST_ROOT_ADDRESS = getXMLNodeValue(xmlDoc.SelectSingleNode("IPMediaPlayerConf/Shoutcast/RADIOSHOUTCAST_ROOT_ADDRESS"));
            TVSHOUTCAST_ALLTV_LIST_ADDRESS = getXMLNodeValue(xmlDoc.SelectSingleNode("IPMediaPlayerConf/Shoutcast/TVSHOUTCAST_ALLTV_LIST_ADDRESS"));
            TVSHOUTCAST_ROOT_ADDRESS = getXMLNodeValue(xmlDoc.SelectSingleNode("IPMediaPlayerConf/Shoutcast/TVSHOUTCAST_ROOT_ADDRESS"));
            _filterList = new FilterList(xmlDoc.SelectSingleNode("IPMediaPlayerConf/Filters"));
        }

        /// <summary>
        /// Short date and short time in the current culture, joined by a space; the text depends on
        /// the machine settings and is not meant to be parsed.
        /// </summary>
        internal static string getTimeStamp()
        {
            return string.Format("{0} {1}", DateTime.Now.ToShortDateString(), DateTime.Now.ToShortTimeString());
        }

        /// <summary>
        /// Keys are prefixed, so "title" is looked up as "MultimediaWebSources.title"; the
        /// overloads below pass the result to string.Format with the given argument or arguments.
        /// </summary>
        internal static string getLocalizedString(string s)
        {
            return RM.GetString("MultimediaWebSources."+s);
        }

        internal static string getLocalizedString(string s, string param)
        {
            return string.Format(RM.GetString("MultimediaWebSources."+s), param);
        }

        internal static string getLocalizedString(string s, object[] args)
        {
            return string.Format(RM.GetString("MultimediaWebSources." + s), args);
        }

        /// <summary>
        /// Exception texts live under a separate prefix, so "saveDbFile" is looked up as
        /// "MultimediaWebSources.Exception.saveDbFile".
        /// </summary>
        internal static string getExceptionLocalizedString(string s)
        {
            return RM.GetString("MultimediaWebSources.Exception." + s);
        }

        /// <summary>
        /// Handler for the form's ConfirmClick; it marks the dialog result as confirmed for the
        /// caller of Show.
        /// </summary>
        internal void ConfirmClickManager()
        {
            this.GivenResponse = Response.Confirm;
        }

        internal static bool validateUrl(string url)
        {
            if (Validator.CheckUrl(url))
                return true;

            return false;
        }

        /// <summary>
        /// "-1" means the station has no id. Two real ids match when equal; when both are "-1",
        /// non-empty equal URLs match. So ids "42" and "42" give true, "-1" and "42" give false,
        /// and "-1" with "-1" depends on the URLs.
        /// </summary>
        internal static bool TVIsSelected(string idToTest , string urlToTest , TVStation statSelected)
        {
            bool returnValue = false;
            if (idToTest != "-1" && statSelected.Id != "-1" && string.Equals(idToTest, statSelected.Id))
                return true;
            

            // for url without id
            if (idToTest == "-1" && statSelected.Id == "-1" &&
                string.Equals(urlToTest, statSelected.Url)
                && urlToTest != "" && statSelected.Url != "" )
            {
                statSelected.Id = idToTest;
                return true;
            }
            return returnValue;
        }
        internal static bool TVIsSelected(TVStation statToTest, TVStation statSelected)
        {
            if (TVIsSelected(statToTest.Id, statToTest.Url, statSelected)) return true;
            return false;
        }
        /// <summary>
        /// True if the station matches any currently selected TV station under the rules above.
        /// </summary>
        internal static bool TVIsSelected(TVStation statToTest)
        {
            foreach (TVStation s in MultimediaWebSourcesData.SelectedTVStations)
            {
                if (TVIsSelected(statToTest, s)) return true;
            }
            return false;
        }

        /// <summary>
        /// Same id or URL rules as TVIsSelected; on a URL match the selected station also takes the
        /// candidate's tune-in base, so later getRadioAddress calls have a base to use.
        /// </summary>
        internal static bool RadioIsSelected(string idToTest, string urlToTest, string tuneToTest, RadioStation statSelected)
        {
            bool returnValue = false;
            
            // for id
            if (idToTest != "-1" && statSelected.Id != "-1" && string.Equals(idToTest, statSelected.Id))
                return true;

            // for url without id
            if (idToTest == "-1" && statSelected.Id== "-1" && 
                 string.Equals(urlToTest, statSelected.Url)
                 && urlToTest != "" && statSelected.Url != "" )
            {
                statSelected.Id=idToTest;
                statSelected.Tunein = new RadioTuneIn(tuneToTest);
                return true;
            }
            return returnValue;
        }
        internal static bool RadioIsSelected(RadioStation statToTest, RadioStation statSelected)
        {
            if (RadioIsSelected(statToTest.Id, statToTest.Url, statToTest.Tunein.Base, statSelected)) return true;
            return false;
        }

        /// <summary>
        /// Lets a grid row be tested directly, using its Address and TuneInBase in place of a
        /// station's Url and tune-in.
        /// </summary>
        internal static bool RadioIsSelected(global::MultimediaWebSources.GridEXes.GridRow statToTest, RadioStation statSelected)
        {
            if (RadioIsSelected(statToTest.Id, statToTest.Address, statToTest.TuneInBase, statSelected)) return true;
            return false;
        }

        /// <summary>
        /// True if the station matches any currently selected radio station; a URL match can update
        /// that selected station's tune-in.
        /// </summary>
        internal static bool RadioIsSelected(RadioStation statToTest )
        {
            foreach (RadioStation s in MultimediaWebSourcesData.SelectedRadioStations)
            {
                if (RadioIsSelected(statToTest, s)) return true;
            }
            return false;
        }
    }
}
