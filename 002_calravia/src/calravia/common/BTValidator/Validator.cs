using System;

namespace calravia.common.BTValidator
{
    public static class Validator
    {
        /// <summary>
        /// A url is valid when it is absolute and names a host, e.g. "http://host/stream".
        /// </summary>
        public static bool CheckUrl(string url)
        {
            Uri uri;
            return Uri.TryCreate(url, UriKind.Absolute, out uri) && uri.Host != string.Empty;
        }
    }
}
