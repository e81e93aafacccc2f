/*
 * Abstract base for named string filters; each subclass decides which values pass.
 */
namespace calravia.Plugins.MultimediaWebSources
{
    abstract class Filter
    {
        string _name;
        internal string Name
        {
            get { return _name; }
            set { _name = value; }
        }
        internal Filter(string name)
        {
            _name = name;
        }
        /// <summary>
        /// The base class holds only the name, so all acceptance logic lives in subclasses.
        /// </summary>
        internal abstract bool isValueAccepted(string s);
    }
}
