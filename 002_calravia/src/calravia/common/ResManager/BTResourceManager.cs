using System.Globalization;
using System.Resources;

namespace calravia.common.ResManager
{
    /// <summary>
    /// The strings of one plugin in the language chosen for it; a missing key gives null.
    /// </summary>
    public class BTResourceManager
    {
        private ResourceManager _manager;
        private CultureInfo _culture;

        public BTResourceManager(ResourceManager manager, CultureInfo culture)
        {
            _manager = manager;
            _culture = culture;
        }

        public string GetString(string key)
        {
            return _manager.GetString(key, _culture);
        }
    }
}
