/*
 * Turns the child elements of an XML node into a list of filters and tests string values against
 * them. A numeric filter accepts integers inside an inclusive range, and a text filter accepts
 * values from a fixed list, ignoring case. FilterList's constructor reads each child's name and
 * type attributes. It builds a NumericFilter from optional min and max children or a StringFilter
 * from its value children, and quietly drops any child it cannot read. TVStationList.TVToBeAdded
 * then runs every filter in the list over a station.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace calravia.Plugins.MultimediaWebSources
{
    internal class NumericFilter : Filter
    {
        private int _min;
        private int _max;

        internal int Min
        {
            get { return _min; }
            set { _min = value; }
        }

        internal int Max
        {
            get { return _max; }
            set { _max = value; }
        }

        internal NumericFilter(string name, int min, int max) : base(name)
        {
            _min = min;
            _max = max;
        }

        /// <summary>
        /// Both bounds are inclusive: with min 10 and max 20, "10" and "20" pass, "21" fails, and
        /// "abc" or "" fails at the parse step.
        /// </summary>
        internal override bool isValueAccepted(string s)
        {
            int i;
            
            if (!int.TryParse(s, out i))
                // il valore non è un numero.
                return false;
            
            if (i<_min || i>_max)
                return false;

            return true;
        }
    }

    internal class StringFilter : Filter
    {
        private List<string> _acceptedValues;

        internal List<string> AcceptedValues
        {
            get { return _acceptedValues; }
            set { _acceptedValues = value; }
        }

        internal StringFilter(string name, List<string> acceptedValues)
            : base(name)
        {
            _acceptedValues = acceptedValues;
        }
        /// <summary>
        /// Both sides are lowercased before comparing, so "Rock" matches "rock"; an empty accepted
        /// list accepts nothing.
        /// </summary>
        internal override bool isValueAccepted(string s)
        {
            foreach (string ss in _acceptedValues)
            {
                if (String.Compare(s.ToLower(), ss.ToLower()) == 0)
                    return true;
            }

            return false;
        }
    }

    internal class FilterList
    {
        private List<Filter> _list;

        internal List <Filter> List
        {
            get { return _list; }
            set { _list = value; }
        }

        internal FilterList(XmlNode node)
        {
            _list = new List<Filter>();
            
            // Each child is one filter definition. A missing name or type attribute, or a
            // non-element child whose Attributes is null, throws inside the try and that child is
            // skipped.
            foreach (XmlNode n in node.ChildNodes) 
            {
                try
                {
                    String name = n.Attributes["name"].InnerText;

                    switch (n.Attributes["type"].InnerText.ToLower())
                    {
                        case "n": //numeric type
                            // A missing or non-numeric bound falls back to the int extreme, so a
                            // filter with only a min of 5 accepts any integer from 5 upward.
                            int max = getBound(n, "max", int.MaxValue);
                            int min = getBound(n, "min", int.MinValue);

                            _list.Add(new NumericFilter(name, min, max));
                            break;
                        case "t": // textual type
                            List<string> acceptedValues = getListOfAcceptedValues(n);
                            _list.Add(new StringFilter(name, acceptedValues));
                            break;
                        // Children with any other type add no filter.
                        default:
                            // type not recognized
                            break;
                    }
                }
                catch
                {
                    // bad definition of filter, skip it.
                }
            }
        }

        private List<string> getListOfAcceptedValues(XmlNode n)
        {
            List<string> list = new List<string>();

            // Only direct "value" children count; with none, the resulting text filter rejects
            // every value.
            XmlNodeList valuesNode = n.SelectNodes("value");
            foreach (XmlNode v in valuesNode)
            {
                try
                {
                    list.Add(v.InnerText);
                }
                catch
                {
                    ;
                }
            }

            return list;
        }

        /// <summary>
        /// Reads the first child named tagName; a missing child or unparsable text ends in the
        /// catch and yields defaultValue.
        /// </summary>
        private int getBound(XmlNode n, string tagName, int defaultValue)
        {
            try
            {
                return int.Parse(n.SelectSingleNode(tagName).InnerText);
            }
            catch
            {
                return defaultValue;
            }
        }
    }
}
