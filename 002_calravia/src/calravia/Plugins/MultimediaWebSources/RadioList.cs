/*
 * Builds an in-memory tree of radio stations grouped by genre from XML, queries and merges it, and
 * writes it back as XML. RadioGenreList reads genrelist/genre nodes into RadioGenre objects, and
 * each takes a RadioStationList from the genre node's first child. That list reads one tunein
 * element, shared by reference with its stations, and reads the station elements into RadioStation
 * objects. Each station passed through RadioStationList.AddRadio also registers its bitrate, the
 * forced genre and its format in three static DataSets that every instance shares and that are
 * created on first use. Stations are matched by Id, except those with Id "-1", which are matched
 * by non-empty Url, and the GenerateXml methods of genre, list and station give the reverse
 * mapping.
 */
using System;
using System.Data;
using System.Xml;
using System.Collections.Generic;


namespace calravia.Plugins.MultimediaWebSources
{
  /*
   * It's an object that identifies the radio list
   */
  internal class RadioGenreList
  {
    #region Private Fields

    /// <summary>
    /// Set to null when the XML constructor fails, and ListOfGenre then returns null.
    /// </summary>
    private List<RadioGenre> _genreList;

    #endregion
    #region Public Properties

    /// <summary>
    /// Comes from the lastupdate attribute, or the default date when that attribute is missing,
    /// empty or unparsable, and becomes DateTime.Now on each UpdateSingleRadioList call.
    /// </summary>
    public DateTime DtLastUpd
    {
      get { return dtLastUpd; }
      set { dtLastUpd = value; }
    }

    /// <summary>
    /// The three static DataSets are shared by all instances and filled only by
    /// RadioStationList.AddRadio, each with one table of a value column and a display column.
    /// </summary>
    public static DataSet BitRateSource
    {
      get { return bitRateSource; }
      set { bitRateSource = value; }
    }

    public static DataSet GenreSource
    {
      get { return genreSource; }
      set { genreSource = value; }
    }

    public static DataSet FormatSource
    {
      get { return formatSource; }
      set { formatSource = value; }
    }

    #endregion
    #region Private Fields

    private DateTime dtLastUpd;
    private static DataSet bitRateSource;
    private static DataSet genreSource;
    private static DataSet formatSource;
    #endregion

    #region Internal Properties

    internal List<RadioGenre> ListOfGenre
    {
      get { return _genreList; }
    }

    #endregion
    #region Constructors

    /// <summary>
    /// Reads the genre list; any exception during the whole parse, including a null document,
    /// leaves the genre list null instead of partly filled.
    /// </summary>
    internal RadioGenreList(XmlDocument doc, FilterList filters)
    {
      try
      {
        _genreList = new List<RadioGenre>();
        // Genre nodes are taken by a path from the document root, so they must sit directly under
        // a genrelist root element.
        XmlNodeList nodeGenres = doc.SelectNodes("genrelist/genre");

        XmlNode nodeGenreList = doc.SelectSingleNode(MMWebSourcesUtility.XML_GENRELIST);
        String dataString = MMWebSourcesUtility.getXMLNodeAttribute(nodeGenreList, MMWebSourcesUtility.XML_LASTUPDATE);
        if ((dataString == "") || (dataString == null))
        {
          dtLastUpd = MMWebSourcesUtility.dtDefaultDate;
        }
        else
        {
          // Parsed in its own try so a malformed date falls back to the default date without
          // discarding the genres.
          try
          {
            DtLastUpd = DateTime.ParseExact(dataString, MMWebSourcesUtility.dtExactFormat, MMWebSourcesUtility.dtCultureInfo);
          }
          catch (Exception)
          {
            DtLastUpd = MMWebSourcesUtility.dtDefaultDate;
          }
        }


        foreach (XmlNode nodeGenre in nodeGenres)
        {
          RadioGenre genre = new RadioGenre(nodeGenre);
          // A genre node with no child keeps a null station list.
          XmlNode radioList = nodeGenre.FirstChild;
          if (radioList != null)
          {
            // The genre's name is forced onto every station read here, whatever genre attribute
            // the station element carries.
            genre.StationListForGenre = new RadioStationList(radioList, genre.Name);
          }
          _genreList.Add(genre);
        }
      }
      catch
      {
        _genreList = null;
      }
    }
    #endregion
    #region Internal Methods

    /// <summary>
    /// Merges a station list into the genre of the given name, compared exactly and
    /// case-sensitively. If the first matching genre has no list, it receives the list object
    /// itself; otherwise it receives each station it does not yet contain, judged by the Id and Url
    /// rule of ContainsRadio.
    /// </summary>
    internal void UpdateSingleRadioList(RadioStationList updateRadioList, String genre)
    {
      this.dtLastUpd = DateTime.Now;
      // A null or empty genre name is stored, and so looked up, as "Unknown".
      if (genre == null || genre == "") genre = "Unknown";
      foreach (RadioGenre g in _genreList)
      {
        if (g.Name == genre)
        {
          if (g.StationListForGenre == null)
          {
            g.StationListForGenre = updateRadioList;
          }
          else
          {
            foreach (RadioStation rs in updateRadioList.ListOfStation)
            {
              g.StationListForGenre.AddRadioIfNotPresent(rs, g.Name);
            }
          }
          // Only the first genre with this name is touched, even if later ones share it.
          return;
        }
      }
      // No genre matched, so a new one is appended at the end and takes the given list object
      // without copying it.
      RadioGenre genreRadioList = new RadioGenre(genre);
      genreRadioList.StationListForGenre = updateRadioList;
      // A non-null tune-in is needed because RadioStationList.GenerateXml reads its Base; an empty
      // base is used here.
      if (genreRadioList.StationListForGenre.TuneIn == null)
      {
        genreRadioList.StationListForGenre.TuneIn = new RadioTuneIn("");
      }
      _genreList.Add(genreRadioList);
    }


    /// <summary>
    /// Starts with an empty genre list and dtLastUpd at default(DateTime); the static DataSets are
    /// left as they are.
    /// </summary>
    public RadioGenreList()
    {
      _genreList = new List<RadioGenre>();
    }

    /// <summary>
    /// Exact, case-sensitive comparison, with the first match ending the scan.
    /// </summary>
    internal bool ContainsGenre(String genreName)
    {
      foreach (RadioGenre g in _genreList)
      {
        if (g.Name == genreName)
        {
          return true;
        }
      }
      return false;
    }

    /// <summary>
    /// Searches only the first genre whose name equals p_genre, and returns null if that genre has
    /// no match, without looking at later genres of the same name. A station matches when both ids
    /// are other than "-1" and equal, or when both are "-1" and the Urls are equal and non-empty;
    /// for example p_id "s96" finds the station with Id "s96", while p_id "-1" with p_url "u1"
    /// finds only a manual station whose Url is "u1".
    /// </summary>
    public RadioStation GetRadioStation(string p_id, string p_url, String p_genre)
    {
      foreach (RadioGenre genre in _genreList)
      {
        if (genre.Name == p_genre)
        {
          if (genre.StationListForGenre != null && genre.StationListForGenre.ListOfStation != null)
          {
            foreach (RadioStation r in genre.StationListForGenre.ListOfStation)
            {
              if (r.Id != "-1" && p_id != "-1" && String.Equals(r.Id, p_id))
              {
                return r;
              }
              else if (r.Id == "-1" && p_id == "-1" && String.Equals(r.Url, p_url) && r.Url != "" && p_url != "")
              {
                return r;
              }
            }
          }
          // Reached when the named genre exists but holds no list or no matching station.
          return null;
        }
      }
      //p-id = "-1" means that is a generic radio (found through "add manually" function
      return null;
    }

    //added for "add manually" filter method
    public RadioStation GetRadioStation(string p_id, string p_url)
    {
      // Same matching rule as the overload above, but across every genre in list order, so a
      // station held in several genres is returned from the first one.
      foreach (RadioGenre genre in _genreList)
      {
        if (genre.StationListForGenre != null && genre.StationListForGenre.ListOfStation != null)
        {
          foreach (RadioStation r in genre.StationListForGenre.ListOfStation)
          {
            if (r.Id != "-1" && p_id != "-1" && String.Equals(r.Id, p_id))
            {
              return r;
            }
            else if (r.Id == "-1" && p_id == "-1" && String.Equals(r.Url, p_url) && r.Url != "" && p_url != "")
            {
              return r;
            }
          }
        }
      }
      //p-id = "-1" means that is a generic radio (found through "add manually" function
      return null;
    }
    #endregion
  }

  /*
   * It's an object that identifies a single radio station
   */
  internal class RadioStation
  {
    #region Private Fields

    private String _name;
    private bool _isManually;
    private String _mt;
    private String _id;
    private String _br;
    private String _genre;
    private String _description;
    private String _url;
    /// <summary>
    /// Shared by reference with the list that read the station from XML; it must be non-null before
    /// Address is read on a station that is not manual.
    /// </summary>
    private RadioTuneIn _tunein;
    private String _ct;
    private String _lc;

    #endregion
    #region Public Properties

    /// <summary>
    /// Set true by an Id of "-1", by a manually attribute in XML or by the constructor argument.
    /// </summary>
    public bool IsManually
    {
      get
      {
        return this._isManually;
      }
      set
      {
        this._isManually = value;
      }
    }

    public String Name
    {
      get { return _name; }
      set { _name = value; }
    }

    public String Mt
    {
      get { return _mt; }
      set { _mt = value; }
    }

    public String Id
    {
      get
      {
        return _id;
      }
      // Only ever switches IsManually on: giving a manual station a different Id leaves it manual.
      set
      {
        _id = value;
        if (value == "-1") // -1 => from Add Manually Function
        {
          IsManually = true;
        }
      }
    }

    public String Br
    {
      get { return _br; }
      set { _br = value; }
    }

    public String Genre
    {
      get { return _genre; }
      set { _genre = value; }
    }

    public String Description
    {
      get { return _description; }
      set { _description = value; }
    }

    public String Url
    {
      get { return _url; }
      set { _url = value; }
    }

    #endregion

    #region Internal Properties

    internal RadioTuneIn Tunein
    {
      get { return _tunein; }
      set { _tunein = value; }
    }

    #endregion
    #region Public Properties

    /// <summary>
    /// For a non-manual station the address is built from Id and the tune-in base by
    /// MMWebSourcesUtility; a manual one returns its stored Url unchanged.
    /// </summary>
    public String Address
    {
      get
      {
        if (!IsManually)
        {
          return MMWebSourcesUtility.getRadioAddress(Id, _tunein.Base);
        }
        else
        {
          return Url;
        }
      }
    }

    public String Ct
    {
      get { return _ct; }
      set { _ct = value; }
    }

    public String Lc
    {
      get { return _lc; }
      set { _lc = value; }
    }

    #endregion

    #region Constructors

    //clone
    public RadioStation(RadioStation source)
    {
      // Copies each field. The tune-in becomes a new RadioTuneIn with the same base, so changing
      // the copy's Base leaves the source alone, and a missing tune-in becomes one with an empty
      // base.
      _br = source.Br;
      _ct = source.Ct;
      _genre = source.Genre;
      Id = source.Id;
      _lc = source.Lc;
      _mt = source.Mt;
      _name = source.Name;
      _description = source.Description;
      _url = source.Url;
      if (source.Tunein != null)
      {
        Tunein = new RadioTuneIn(source.Tunein.Base);
      }
      else
      {
        Tunein = new RadioTuneIn("");
      }
      // Assigned after Id so the source's flag wins over what the Id setter decided.
      IsManually = source.IsManually;
    }

    /// <summary>
    /// Id is set before IsManually, so the argument has the last word: id "-1" with isManually
    /// false yields a station that is not manual.
    /// </summary>
    public RadioStation(String br, String ct, String genre, String id, String lc, String mt, String name, String description, String url, String tuneInBase, bool isManually)
    {
      _br = br;
      _ct = ct;
      _genre = genre;
      Id = id;
      _lc = lc;
      _mt = mt;
      _name = name;
      _description = description;
      _url = url;
      this.IsManually = isManually;
      Tunein = new RadioTuneIn(tuneInBase);
    }

    /// <summary>
    /// Reads a station element; the genre comes from forcedGenre rather than the element, and the
    /// tune-in object is the caller's, not a copy.
    /// </summary>
    public RadioStation(XmlNode n, RadioTuneIn p_tunein, String forcedGenre)
    {
      _br = MMWebSourcesUtility.getXMLNodeAttribute(n, "br");
      _ct = MMWebSourcesUtility.getXMLNodeAttribute(n, "ct");
      _genre = forcedGenre;
      Id = MMWebSourcesUtility.getXMLNodeAttribute(n, "id");
      _lc = MMWebSourcesUtility.getXMLNodeAttribute(n, "lc");
      _mt = MMWebSourcesUtility.getXMLNodeAttribute(n, "mt");
      _name = MMWebSourcesUtility.getXMLNodeAttribute(n, "name");
      _description = MMWebSourcesUtility.getXMLNodeAttribute(n, "description");
      _url = MMWebSourcesUtility.getXMLNodeAttribute(n, "url");
      // Any non-null value of the manually attribute marks the station manual, whatever its text.
      if (MMWebSourcesUtility.getXMLNodeAttribute(n, "manually") != null)
      {
        this.IsManually = true;
      }
      Tunein = p_tunein;
    }

    /// <summary>
    /// Builds a station from an address. One containing "?id=" yields its id and tune-in base from
    /// MMWebSourcesUtility; any other becomes a manual station with Id "-1" and the address as Url,
    /// leaving Tunein and every other field null. A null url throws.
    /// </summary>
    public RadioStation(String url)
    {
      if (url.Contains("?id="))
      { 
        //MAY CONTAIN Tuneinbase parameter = "?id=s96&base=%2Fapi%2F"
        Id = MMWebSourcesUtility.getRadioIdFromAddress(url);
        Tunein = new RadioTuneIn(MMWebSourcesUtility.getRadioTuneInFromAddress(url));
      }
      else
      {
        Id = "-1";
        Url = url;
      }
    }

    #endregion

    /// <summary>
    /// Writes the station's string fields as attributes. The tune-in is not written here but once
    /// by RadioStationList.GenerateXml, and the genre attribute is ignored when read back because
    /// the XML constructor takes a forced genre.
    /// </summary>
    internal XmlElement GenerateXml(XmlDocument xmlDoc)
    {
      XmlElement xmlStation = xmlDoc.CreateElement(MMWebSourcesUtility.XML_STATION);
      xmlStation.SetAttribute("name", _name);
      xmlStation.SetAttribute("description", _description);
      xmlStation.SetAttribute("url", _url);
      xmlStation.SetAttribute("mt", _mt);
      xmlStation.SetAttribute("id", Id);
      xmlStation.SetAttribute("br", _br);
      xmlStation.SetAttribute("genre", _genre);
      xmlStation.SetAttribute("ct", _ct);
      xmlStation.SetAttribute("lc", _lc);
      // Only manual stations get the attribute, which the XML constructor treats as a flag by its
      // presence.
      if (IsManually)
      {
        xmlStation.SetAttribute("manually", "true");
      }
      return xmlStation;
    }
  }

  /*
   * It's an object that identifies the radio's tunein base url
  */
  internal class RadioTuneIn
  {
    #region Private Fields

    private String _base;

    #endregion
    #region Public Properties

    public String Base
    {
      get { return _base; }
      set { _base = value; }
    }

    #endregion
    #region Constructors

    public RadioTuneIn(String b)
    {
      _base = b;
    }

    /// <summary>
    /// Takes the base attribute of a tunein element; RadioStationList catches any exception here
    /// and keeps a null tune-in.
    /// </summary>
    public RadioTuneIn(XmlNode n)
    {
      _base = MMWebSourcesUtility.getXMLNodeAttribute(n, "base");
    }

    #endregion
  }

  /*
   * It's an object that identifies a station list
   */
  internal class RadioStationList
  {
    #region Private Fields
    
    /// <summary>
    /// Null when the tunein element could not be read, or for a list made with the empty
    /// constructor; GenerateXml reads its Base.
    /// </summary>
    private RadioTuneIn _tuneIn;
    /// <summary>
    /// Null after a failed XML parse.
    /// </summary>
    private List<RadioStation> _stationList;

    #endregion
    
    #region Internal Properties

    internal RadioTuneIn TuneIn
    {
      get { return _tuneIn; }
      set { _tuneIn = value; }
    }

    #endregion
    #region Public Properties

    public List<RadioStation> ListOfStation
    {
      get { return _stationList; }
    }

    #endregion
    #region Constructors

    public RadioStationList()
    {
      _stationList = new List<RadioStation>();
    }

    /// <summary>
    /// Appends the station after recording its bitrate, the forced genre and its format in the
    /// shared static tables, creating each table on first use. A value already present, compared by
    /// its string form, is not added twice, and null or empty values are skipped. The station's own
    /// Genre is not changed.
    /// </summary>
    public void AddRadio(RadioStation p_radio, String forcedGenre)
    {
      DataTable dt;

      if (RadioGenreList.BitRateSource == null)
      {
        RadioGenreList.BitRateSource = new DataSet();
        dt = new DataTable();
        dt.Columns.Add(AddManuallyForm.BIT_RATE_VALUE, typeof(int));
        dt.Columns.Add(AddManuallyForm.BIT_RATE_DISPLAY, typeof(int));
        RadioGenreList.BitRateSource.Tables.Add(dt);
      }

      if (RadioGenreList.GenreSource == null)
      {
        RadioGenreList.GenreSource = new DataSet();
        dt = new DataTable();
        dt.Columns.Add(AddManuallyForm.GENRE_VALUE);
        dt.Columns.Add(AddManuallyForm.GENRE_DISPLAY);
        RadioGenreList.GenreSource.Tables.Add(dt);
      }

      if (RadioGenreList.FormatSource == null)
      {
        RadioGenreList.FormatSource = new DataSet();
        dt = new DataTable();
        dt.Columns.Add(AddManuallyForm.FORMAT_VALUE);
        dt.Columns.Add(AddManuallyForm.FORMAT_DISPLAY);
        RadioGenreList.FormatSource.Tables.Add(dt);
      }
      
      // The bitrate columns are typed int, so Br is converted on assignment and must be numeric;
      // "128" is stored as 128 and is found again because its ToString gives "128".
      if (p_radio.Br != null && p_radio.Br != "")
      {
        bool foundb = false;
        foreach (DataRow r in RadioGenreList.BitRateSource.Tables[0].Rows)
        {
          if (r[AddManuallyForm.BIT_RATE_VALUE].ToString() == p_radio.Br)
          {
            foundb = true;
            break;
          }
        }
        if (!foundb)
        {
          DataRow rw = RadioGenreList.BitRateSource.Tables[0].NewRow();
          rw[AddManuallyForm.BIT_RATE_VALUE] = p_radio.Br;
          rw[AddManuallyForm.BIT_RATE_DISPLAY] = p_radio.Br;
          RadioGenreList.BitRateSource.Tables[0].Rows.Add(rw);
        }
      }

      // The genre table takes forcedGenre, not p_radio.Genre.
      if (forcedGenre != null && forcedGenre != "")
      {
        bool foundg = false;
        foreach (DataRow r in RadioGenreList.GenreSource.Tables[0].Rows)
        {
          if (r[AddManuallyForm.GENRE_VALUE].ToString() == forcedGenre)
          {
            foundg = true;
            break;
          }
        }
        if (!foundg)
        {
          DataRow rw = RadioGenreList.GenreSource.Tables[0].NewRow();
          rw[AddManuallyForm.GENRE_VALUE] = forcedGenre;
          rw[AddManuallyForm.GENRE_DISPLAY] = forcedGenre;
          RadioGenreList.GenreSource.Tables[0].Rows.Add(rw);
        }
      }

      if (p_radio.Mt != null && p_radio.Mt != "")
      {
        bool foundf = false;
        foreach (DataRow r in RadioGenreList.FormatSource.Tables[0].Rows)
        {
          if (r[AddManuallyForm.FORMAT_VALUE].ToString() == p_radio.Mt)
          {
            foundf = true;
            break;
          }
        }
        if (!foundf)
        {
          DataRow rw = RadioGenreList.FormatSource.Tables[0].NewRow();
          rw[AddManuallyForm.FORMAT_VALUE] = p_radio.Mt;
          rw[AddManuallyForm.FORMAT_DISPLAY] = p_radio.Mt;
          RadioGenreList.FormatSource.Tables[0].Rows.Add(rw);
        }
      }
      // A station with no tune-in gets a copy of the first station's base, when the list has a
      // first station with a tune-in.
      if ((p_radio.Tunein == null) && (_stationList.Count > 0) && (_stationList[0].Tunein != null))
      {
        //get TuneInBase from another element
        p_radio.Tunein = new RadioTuneIn(_stationList[0].Tunein.Base);
      }
      // No duplicate check here; AddRadioIfNotPresent adds one.
      _stationList.Add(p_radio);
    }

    /// <summary>
    /// Reads a stationlist node: first its tunein child, where a read failure leaves _tuneIn null,
    /// then each station child, built with the forced genre and the shared tune-in and passed
    /// through AddRadio. A failure while reading stations sets the list to null, while rows already
    /// added to the static tables stay.
    /// </summary>
    public RadioStationList(XmlNode nodeStationList, String forcedGenre)
    {
      try
      {
        XmlNode n = nodeStationList.SelectSingleNode("tunein");
        _tuneIn = new RadioTuneIn(n);
      }
      catch
      {
        _tuneIn = null;
      }
      try
      {
        XmlNodeList stationNodes = nodeStationList.SelectNodes("station");
        _stationList = new List<RadioStation>();
        RadioStation radio;
        foreach (XmlNode node in stationNodes)
        {
          radio = new RadioStation(node, _tuneIn, forcedGenre);
          AddRadio(radio, forcedGenre);
        }
      }
      catch
      {
        _stationList = null;
      }
    }

    /// <summary>
    /// Same as the node constructor but with paths from the document root, so the document's root
    /// must be a stationlist element.
    /// </summary>
    public RadioStationList(XmlDocument doc, String forcedGenre)
    {
      try
      {
        XmlNode n = doc.SelectSingleNode("stationlist/tunein");
        _tuneIn = new RadioTuneIn(n);
      }
      catch
      {
        _tuneIn = null;
      }
      try
      {
        XmlNodeList stationNodes = doc.SelectNodes("stationlist/station");
        _stationList = new List<RadioStation>();
        RadioStation radio;
        foreach (XmlNode node in stationNodes)
        {
          radio = new RadioStation(node, _tuneIn, forcedGenre);
          AddRadio(radio, forcedGenre);
        }
      }
      catch
      {
        _stationList = null;
      }
    }

    #endregion
    #region Factory

    /// <summary>
    /// Returns false at the first filter that rejects the station's value for that filter's field,
    /// and true when all filters accept or the filter list is empty.
    /// </summary>
    public static bool RadioToBeAdded(RadioStation r, FilterList l)
    {
      foreach (Filter f in l.List)
      {
        if (f.isValueAccepted(getValueToCheck(r, f.Name)) == false)  //if the filter is valid, then continue - Format | Bitrate | Genre
        {


          return false;
        }
      }
      return true;
    }

    /// <summary>
    /// Maps a filter name, case-insensitively, to the station field it tests; an unknown name
    /// yields String.Empty, and a null name throws.
    /// </summary>
    private static String getValueToCheck(RadioStation r, String name)
    {
      String valueToCheck = String.Empty;
      switch (name.ToLower())
      {
        case "br":
          valueToCheck = r.Br;                     
          break;
        case "mt":
          valueToCheck = r.Mt;
          break;
        case "genre":
          valueToCheck = r.Genre;
          break;
        case "ct":
          valueToCheck = r.Ct;
          break;
        case "id":
          valueToCheck = r.Id;
          break;
        case "lc":
          valueToCheck = r.Lc;
          break;
        case "name":
          valueToCheck = r.Name;
          break;
      }
      return valueToCheck;
    }
    
    #endregion

    #region Internal Methods

    /// <summary>
    /// Uses the same Id and Url rule as GetRadioStation; manual stations with an empty Url never
    /// count as present.
    /// </summary>
    private bool ContainsRadio(RadioStation p_item)
    {
      foreach (RadioStation r in _stationList)
      {
        if ((r.Id == p_item.Id && r.Id != "-1") || (r.Id == "-1" && p_item.Id == "-1" && p_item.Url == r.Url && p_item.Url != ""))
        {
          return true;
        }
      }
      return false;
    }

    /// <summary>
    /// forcedGenre reaches only AddRadio's genre table.
    /// </summary>
    internal void AddRadioIfNotPresent(RadioStation station, String forcedGenre)
    {
      if (ContainsRadio(station) == false)
      {
        AddRadio(station, forcedGenre);
      }
    }

    /// <summary>
    /// Removes every station whose Genre equals p_genre, walking backwards so RemoveAt does not
    /// shift an unchecked station into the index just tested; with genres A, A, B and p_genre A,
    /// indexes 1 then 0 are removed and B stays.
    /// </summary>
    internal void RemoveRadioStationList(String p_genre)
    {
      for (int i = _stationList.Count - 1; i >= 0; i--)
      {
        if (_stationList[i].Genre == p_genre)
        {
          _stationList.RemoveAt(i);
        }
      }
    }

    /// <summary>
    /// Writes a stationlist element with a timestamp, one tunein child and then one child per
    /// station; _tuneIn and the station list must be non-null.
    /// </summary>
    internal XmlElement GenerateXml(XmlDocument xmlDoc)
    {
      XmlElement xmlRadioList = xmlDoc.CreateElement(MMWebSourcesUtility.XML_STATIONLIST);
      xmlRadioList.SetAttribute(MMWebSourcesUtility.XML_TIMESTAMP, MMWebSourcesUtility.getTimeStamp());

      XmlElement xmlTuneIn = xmlDoc.CreateElement(MMWebSourcesUtility.XML_TUNEIN);
      xmlTuneIn.SetAttribute("base", _tuneIn.Base);
      xmlRadioList.AppendChild(xmlTuneIn);

      foreach (RadioStation s in _stationList)
      {
        xmlRadioList.AppendChild(s.GenerateXml(xmlDoc));
      }
      return xmlRadioList;
    }
    #endregion
  }

  /*
   * It's an object that identifies a radio genre and its station list
   */
  internal class RadioGenre
  {
    #region Private Fields

    private String _name;
    private RadioStationList _stationListForGenre;

    #endregion
    #region Public Properties

    public String Name
    {
      get { return _name; }
      set { _name = value; }
    }

    /// <summary>
    /// Null for a genre that has no station list.
    /// </summary>
    public RadioStationList StationListForGenre
    {
      get { return _stationListForGenre; }
      set { _stationListForGenre = value; }
    }

    #endregion
    #region Constructors

    public RadioGenre(String name)
    {
      _name = name;
    }

    public RadioGenre(XmlNode n)
    {
      _name = MMWebSourcesUtility.getXMLNodeAttribute(n, "name");
    }

    #endregion

    /// <summary>
    /// Writes the genre with its station list as its first child, the way RadioGenreList reads it.
    /// </summary>
    internal XmlElement GenerateXml(XmlDocument xmlDoc)
    {
      XmlElement xmlGenre = xmlDoc.CreateElement(MMWebSourcesUtility.XML_GENRE);
      xmlGenre.SetAttribute("name", _name);
      // A genre without a list is written with no child, which RadioGenreList reads back as a null
      // station list.
      if (_stationListForGenre != null)
      {
        xmlGenre.AppendChild(_stationListForGenre.GenerateXml(xmlDoc));
      }
      return xmlGenre;
    }
  }
}
