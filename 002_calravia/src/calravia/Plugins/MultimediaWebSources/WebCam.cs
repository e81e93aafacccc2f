/*
 * Holds one webcam's url, name and description. It can be built from plain values, from a url
 * alone, from another webcam or from an XML node's attributes, and it is written back as an XML
 * element with the same three attributes. No constructor sets VisibleInGrid, so every new instance
 * starts with it false.
 */
using System.Xml;

namespace calravia.Plugins.MultimediaWebSources
{
    internal class WebCam
    {
        private string _url;
        private string _name;
        private string _desc;
        private bool _visibleInGrid;

        internal string Url
        {
            get { return _url; }
            set { _url = value; }
        }

        internal string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        internal string Desc
        {
            get { return _desc; }
            set { _desc = value; }
        }

        public bool VisibleInGrid
        {
            get { return _visibleInGrid; }
            set { _visibleInGrid = value; }
        }

        internal WebCam(string address, string name, string desc)
        {
            _url = address;
            _name = name;
            _desc = desc;
        }

        internal WebCam(string url)
        {
            _url = url;
        }

        public WebCam(XmlNode n)
        {
            _name = MMWebSourcesUtility.getXMLNodeAttribute(n, "name");
            _desc = MMWebSourcesUtility.getXMLNodeAttribute(n, "desc");
            _url = MMWebSourcesUtility.getXMLNodeAttribute(n, "url");
        }

        /// <summary>
        /// Copies url, name and desc only; VisibleInGrid is not carried over.
        /// </summary>
        public WebCam(WebCam cam)
        {
            _name = cam.Name;
            _desc = cam.Desc;
            _url = cam.Url;
        }

        /// <summary>
        /// Like the copy constructor, this drops VisibleInGrid, so a clone starts hidden.
        /// </summary>
        internal WebCam Clone()
        {
            return new WebCam(_url, _name, _desc);
        }

        /// <summary>
        /// Uses the same attribute names the XML constructor reads, so the element can be turned
        /// back into a WebCam.
        /// </summary>
        internal XmlElement GenerateXml(XmlDocument xmlDoc) {
    XmlElement webCamElement = xmlDoc.CreateElement(MMWebSourcesUtility.XML_WEBCAM);
    webCamElement.SetAttribute("url", _url);
    webCamElement.SetAttribute("name", _name);
    webCamElement.SetAttribute("desc", _desc);
    return webCamElement;
  }
    }
}
