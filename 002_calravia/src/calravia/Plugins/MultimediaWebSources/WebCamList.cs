/*
 * Loads the webcam catalogue from the webcam nodes in an XML document and drops any node whose url
 * repeats an earlier one, ignoring case. It also finds a webcam by url. If loading throws, the
 * list becomes null, and GetWebCam then returns null.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace calravia.Plugins.MultimediaWebSources
{
    internal class WebCamList
    {
        private List<WebCam> _webCamList;

        public List<WebCam> ListOfWebCam
        {
            get { return _webCamList; }
        }

        public WebCamList(List<WebCam> webCamList)
        {
            _webCamList = webCamList;
        }

        public WebCamList(XmlDocument doc)
        {
            try
            {
                XmlNodeList l = doc.SelectNodes(MMWebSourcesUtility.XML_WEBCAMLIST + "/webcam");
                _webCamList = new List<WebCam>();

                foreach (XmlNode n1 in l)
                {
                    string name = MMWebSourcesUtility.getXMLNodeAttribute(n1, "name");
                    string url = MMWebSourcesUtility.getXMLNodeAttribute(n1, "url");

                    if (!WebCamAlreadyExists(_webCamList, name, url))
                    {
                        _webCamList.Add(new WebCam(n1));
                    }
                }
            }
            catch
            {
                _webCamList = null;
            }
        }

        private bool WebCamAlreadyExists(List<WebCam> l, string name, string url)
        {
            foreach (WebCam wc in l)
            {
                if ((wc.Url==null?"":wc.Url.ToLower()) == (url==null?"":url.ToLower()))
                    return true;
            }

            return false;
        }

        public WebCam GetWebCam(string url) {
            
            if (_webCamList != null)
            {
                foreach (WebCam wc in _webCamList)
                {
                    // The stored url is compared case-insensitively, with null treated as "". The
                    // url argument is lowercased directly, so it must not be null.
                    if ((wc.Url==null?"":wc.Url.ToLower()) == url.ToLower())
                        return wc;
                }
            }

            return null;
        }
    }
}
