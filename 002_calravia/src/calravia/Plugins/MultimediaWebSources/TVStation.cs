/*
 * Holds one TV station's attributes as strings, built from explicit values, an XML station
 * element, another station or an address, and written back by GenerateXml. An Id of "-1" marks a
 * manually added station, which makes Address return the stored Url instead of an address built
 * from Id. IsAdultTV is computed from name and genre when the first three constructors run and has
 * no setter, so later changes to Name or Genre leave it as it was; the address constructor leaves
 * it false.
 */
using System;
using System.Xml;


namespace calravia.Plugins.MultimediaWebSources
{
  internal class TVStation
  {
    #region Private Fields

    private String _name;
    private String _id;
    private String _br;
    private String _rt;
    private String _ct;
    private String _load;
    private String _genre;
    private String _lc;
    private String _description;
    private String _url;
    /// <summary>
    /// Set only in constructors; false for a station built from an address.
    /// </summary>
    private bool _adultTv;
    private bool _isManually;

    #endregion
    #region Public Properties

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

    public bool IsAdultTV
    {
      get { return _adultTv; }
    }

    public String Load
    {
      get { return _load; }
      set { _load = value; }
    }

    public String Name
    {
      get { return _name; }
      set { _name = value; }
    }

    public String Id
    {
      get
      {
        return _id;
      }
      // Only ever switches IsManually on; a later Id other than "-1" leaves a manual station
      // manual.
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

    public String Rt
    {
      get { return _rt; }
      set { _rt = value; }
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

    /// <summary>
    /// A non-manual address is built from Id alone by MMWebSourcesUtility, with no tune-in base as
    /// radio stations use.
    /// </summary>
    public String Address
    {
      get
      {
        if (!IsManually)
        {
          return MMWebSourcesUtility.getTVAddress(Id);
        }
        else
        {
          return Url;
        }
      }
    }

    #endregion
    #region Constructors

    /// <summary>
    /// Id is set before IsManually, so the argument decides: id "-1" with isManually false gives a
    /// station that is not manual and whose Address is built from "-1".
    /// </summary>
    public TVStation(String name, String rt, String id, String br, String genre, String ct, String lc, String load, String description, String url, Boolean isManually)
    {
      _br = br;
      _ct = ct;
      _genre = genre;
      Id = id;
      _lc = lc;
      _rt = rt;
      _name = name;
      _load = load;
      _description = description;
      _url = url;
      _adultTv = MMWebSourcesUtility.isAdultTV(_name, _genre);
      this.IsManually = isManually;
    }

    public TVStation(XmlNode n)
    {
      _br = MMWebSourcesUtility.getXMLNodeAttribute(n, "br");
      _ct = MMWebSourcesUtility.getXMLNodeAttribute(n, "ct");
      _genre = MMWebSourcesUtility.getXMLNodeAttribute(n, "genre");
      Id = MMWebSourcesUtility.getXMLNodeAttribute(n, "id");
      _lc = MMWebSourcesUtility.getXMLNodeAttribute(n, "lc");
      _rt = MMWebSourcesUtility.getXMLNodeAttribute(n, "rt");
      _name = MMWebSourcesUtility.getXMLNodeAttribute(n, "name");
      _description = MMWebSourcesUtility.getXMLNodeAttribute(n, "description");
      _url = MMWebSourcesUtility.getXMLNodeAttribute(n, "url");
      _load = MMWebSourcesUtility.getXMLNodeAttribute(n, "load");
      _adultTv = MMWebSourcesUtility.isAdultTV(_name, _genre);
      // Any non-null value of the manually attribute marks the station manual.
      if (MMWebSourcesUtility.getXMLNodeAttribute(n, "manually") != null)
      {
        this.IsManually = true;
      }
    }

    /// <summary>
    /// Copies each field but recomputes the adult flag from name and genre; IsManually is copied
    /// last so it overrides the Id setter.
    /// </summary>
    public TVStation(TVStation source)
    {
      _br = source.Br;
      _ct = source.Ct;
      _genre = source.Genre;
      Id = source.Id;
      _lc = source.Lc;
      _rt = source.Rt;
      _name = source.Name;
      _load = source.Load;
      _description = source.Description;
      _url = source.Url;
      _adultTv = MMWebSourcesUtility.isAdultTV(_name, _genre);
      this.IsManually = source.IsManually;
    }
    /// <summary>
    /// An address containing "?id=" yields a non-manual station with the parsed id; any other
    /// becomes manual with Id "-1" and the address as Url. All other fields stay null.
    /// </summary>
    public TVStation(String url)
    {
      if (url.Contains("?id="))
      {
        Id = MMWebSourcesUtility.getTVIdFromAddress(url);
      }
      else
      {
        Id = "-1";
        Url = url;
      }
    }
    #endregion

    /// <summary>
    /// Writes every string field as an attribute, plus manually for manual stations only; the adult
    /// flag is not written and is recomputed when the XML constructor reads the element.
    /// </summary>
    internal XmlElement GenerateXml(XmlDocument xmlDoc)
    {
      XmlElement xmlStation = xmlDoc.CreateElement(MMWebSourcesUtility.XML_STATION);
      xmlStation.SetAttribute("name", _name);
      xmlStation.SetAttribute("description", _description);
      xmlStation.SetAttribute("url", _url);
      xmlStation.SetAttribute("id", Id);
      xmlStation.SetAttribute("br", _br);
      xmlStation.SetAttribute("rt", _rt);
      xmlStation.SetAttribute("ct", _ct);
      xmlStation.SetAttribute("load", _load);
      xmlStation.SetAttribute("genre", _genre);
      xmlStation.SetAttribute("lc", _lc);
      if (IsManually)
      {
        xmlStation.SetAttribute("manually", "true");
      }
      return xmlStation;
    }
  }
}
