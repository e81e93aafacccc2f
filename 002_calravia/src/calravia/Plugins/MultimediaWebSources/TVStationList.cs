/*
 * Keeps the TV station catalogue read from XML, with a last-update time, and builds two one-table
 * DataSets of distinct bit-rate and genre values as stations are added. The XML constructor reads
 * the time, then each station node, skipping duplicates through TVAlreadyExists before
 * AddStationToList fills the lookup tables. AddTVIfNotPresent applies the same rule to later
 * additions. GetTvStation finds a station by id or url, and TVToBeAdded checks a station against a
 * FilterList by mapping each filter name to a station field. If the XML load throws, the station
 * list is null.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Windows.Forms;
using System.Data;

namespace calravia.Plugins.MultimediaWebSources
{
    class TVStationList
    {
        private List<TVStation> _stationList;
        private DateTime dtLastUpd;

        DataSet bitRateSource;
        DataSet genreSource;

        public List<TVStation> ListOfStation
        {
            get { return _stationList; }
        }

        public DateTime DtLastUpd
        {
            get { return dtLastUpd; }
            set { dtLastUpd = value; }
        }

        public TVStationList(List<TVStation> stationList)
        {
            _stationList = stationList;
        }

        /// <summary>
        /// A station counts as present in two cases: it shares a real id (not "-1") and the same
        /// name, or both ids are "-1" and the urls are equal and non-empty. A station with id "-1"
        /// and url "" never matches, so it is added every time.
        /// </summary>
        private bool TVAlreadyExists(List<TVStation> l, string name, string id, string url)
        {
            foreach (TVStation r in l)
            {
                if (((string.Compare(id, r.Id) == 0) && (string.Compare(name, r.Name) == 0) && (id != "-1")) ||
                    ((id == "-1") && (r.Id == "-1") && (string.Compare(url, r.Url) == 0) && (url != "")))
                    return true;
            }

            return false;
        }

        public DataSet BitRateSource
        {
            get { return bitRateSource; }
            set { bitRateSource = value; }
        }

        public DataSet GenreSource
        {
            get { return genreSource; }
            set { genreSource = value; }
        }

        /// <summary>
        /// Every station passing through gets a genre, with empty replaced by "Unknown". Both
        /// DataSets are created on the first call, and only their first table is used.
        /// </summary>
        private void AddStationToList(TVStation tv)
        {
            if (tv.Genre == null || tv.Genre == "")
            {
                tv.Genre = "Unknown";
            }

            DataTable t;

            if (bitRateSource == null)
            {
                bitRateSource = new DataSet();

                t = new DataTable();
                t.Columns.Add(AddManuallyForm.BIT_RATE_VALUE, typeof(Int32));
                t.Columns.Add(AddManuallyForm.BIT_RATE_DISPLAY, typeof(Int32));
                bitRateSource.Tables.Add(t);
            }

            if (genreSource == null)
            {
                genreSource = new DataSet();

                t = new DataTable();
                t.Columns.Add(AddManuallyForm.GENRE_VALUE);
                t.Columns.Add(AddManuallyForm.GENRE_DISPLAY);
                genreSource.Tables.Add(t);
            }

            bool found;
            DataRow row;

            // The value column is typed Int32, so the Br string is converted when stored. Matching
            // compares the stored number's text with Br: "128" finds an existing 128 and adds no
            // row.
            if (tv.Br != null && tv.Br != "")
            {
                found = false;
                foreach (DataRow r in bitRateSource.Tables[0].Rows)
                {
                    if (r[AddManuallyForm.BIT_RATE_VALUE].ToString() == tv.Br)
                    {
                        found = true;
                        break;
                    }
                }

                if (!found)
                {
                    row = bitRateSource.Tables[0].NewRow();
                    row[AddManuallyForm.BIT_RATE_VALUE] = tv.Br;
                    row[AddManuallyForm.BIT_RATE_DISPLAY] = tv.Br;
                    bitRateSource.Tables[0].Rows.Add(row);
                }
            }

            // Always true after the "Unknown" default above, so each station's genre lands in the
            // genre table once.
            if (tv.Genre != null && tv.Genre != "")
            {
                found = false;
                foreach (DataRow r in genreSource.Tables[0].Rows)
                {
                    if (r[AddManuallyForm.GENRE_VALUE].ToString() == tv.Genre)
                    {
                        found = true;
                        break;
                    }
                }

                if (!found)
                {
                    row = genreSource.Tables[0].NewRow();
                    row[AddManuallyForm.GENRE_VALUE] = tv.Genre;
                    row[AddManuallyForm.GENRE_DISPLAY] = tv.Genre;
                    genreSource.Tables[0].Rows.Add(row);
                }
            }

            // The station is appended only after both lookup tables have been updated.
            _stationList.Add(tv);
        }

        /// <summary>
        /// Returns the first station whose real id equals p_id. When both ids are "-1", it instead
        /// matches equal non-empty urls exactly. It returns null if the list is null or nothing
        /// matches.
        /// </summary>
        public TVStation GetTvStation(string p_id, string url)
        {
            if (_stationList != null)
            {
                foreach (TVStation t in _stationList)
                {
                    if (t.Id != "-1" && p_id != "-1" && String.Equals(t.Id, p_id))
                        return t;
                    else if (t.Id == "-1" && p_id == "-1" && String.Equals(t.Url, url) && t.Url != "" && url != "")
                        return t;
                }
            }

            return null;
        }

        public TVStationList(XmlDocument doc)
        {
            try
            {
                XmlNode n = doc.SelectSingleNode(MMWebSourcesUtility.XML_STATIONLIST);

                // An empty or missing lastupdate value, or one that fails ParseExact with the
                // shared format and culture, falls back to dtDefaultDate instead of failing the
                // load.
                string strlastupd = MMWebSourcesUtility.getXMLNodeAttribute(n, MMWebSourcesUtility.XML_LASTUPDATE);
                if (strlastupd == "" || strlastupd == null)
                {
                    this.dtLastUpd = MMWebSourcesUtility.dtDefaultDate;
                }
                else
                {
                    try
                    {
                        this.DtLastUpd = DateTime.ParseExact(strlastupd, MMWebSourcesUtility.dtExactFormat, MMWebSourcesUtility.dtCultureInfo);
                    }
                    catch (Exception)
                    {
                        this.DtLastUpd = MMWebSourcesUtility.dtDefaultDate;
                    }
                }
                
                // Only station nodes directly under the station-list path are read.
                XmlNodeList l = doc.SelectNodes(MMWebSourcesUtility.XML_STATIONLIST + "/station");
                _stationList = new List<TVStation>();

                foreach (XmlNode n1 in l)
                {
                    string name = MMWebSourcesUtility.getXMLNodeAttribute(n1, "name");
                    string id = MMWebSourcesUtility.getXMLNodeAttribute(n1, "id");
                    string url = MMWebSourcesUtility.getXMLNodeAttribute(n1, "url");

                    // The duplicate check uses the raw attributes, before a TVStation is built
                    // from the node.
                    if (!TVAlreadyExists(_stationList, name, id, url))
                    {
                        AddStationToList(new TVStation(n1));
                    }
                }
            }
            catch
            {
                // Any exception in the load leaves the station list null, though dtLastUpd may
                // already be set, so ListOfStation can return null.
                _stationList = null;
            }
        }

        /// <summary>
        /// Uses the same duplicate rule as the XML load; the station object itself is added, and
        /// AddStationToList may set its Genre to "Unknown".
        /// </summary>
        internal void AddTVIfNotPresent(TVStation tv)
        {
            if (!TVAlreadyExists(_stationList, tv.Name, tv.Id, tv.Url))
            {
                AddStationToList(tv);
            }
        }

        /// <summary>
        /// Every filter must accept the station, so an empty FilterList admits every station.
        /// </summary>
        internal static bool TVToBeAdded(TVStation t, FilterList l)
        {
            foreach (Filter f in l.List)
            {
                if (!f.isValueAccepted(getValueToCheck(t, f.Name)))
                    return false;
            }

            return true;
        }

        /// <summary>
        /// Names are matched ignoring case. An unknown name gives "", which a numeric filter
        /// rejects and a text filter accepts only if its list holds "".
        /// </summary>
        private static string getValueToCheck(TVStation r, string name)
        {
            string value = string.Empty;
            
            switch (name.ToLower())
            {
                case "br":
                    value = r.Br;
                    break;

                case "ct":
                    value = r.Ct;
                    break;

                case "genre":
                    value = r.Genre;
                    break;

                case "id":
                    value = r.Id;
                    break;

                case "lc":
                    value = r.Lc;
                    break;

                case "name":
                    value = r.Name;
                    break;

                case "load":
                    value = r.Load;
                    break;

                case "rt":
                    value = r.Rt;
                    break;
            }

            return value;
        }
    }
}
