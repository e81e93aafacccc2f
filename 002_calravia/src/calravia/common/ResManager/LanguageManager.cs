using System.Globalization;
using System.Reflection;
using System.Resources;

namespace calravia.common.ResManager
{
    public static class LanguageManager
    {
        /// <summary>
        /// The strings come from the table baseName embedded in the assembly, "AssemblyName.Strings"
        /// when baseName is null; a language without a table of its own falls back to the neutral,
        /// English one.
        /// </summary>
        public static BTResourceManager InitLanguage(string lang, Assembly assembly, string baseName)
        {
            ResourceManager manager = new ResourceManager(baseName ?? assembly.GetName().Name + ".Strings", assembly);
            return new BTResourceManager(manager, CultureInfo.GetCultureInfo(lang));
        }
    }
}
