/*
 * Reports whether any network connection is available, using the framework's own check.
 */
using System.Net.NetworkInformation;

namespace calravia.common.utils
{
    public static class BTUtil
    {
        public static bool IsNetworkAvailable()
        {
            return NetworkInterface.GetIsNetworkAvailable();
        }
    }
}
