/*
 * Janus grid subclass that adds one settable list of strings, ExpandedGroups, which stays null
 * until a caller assigns it.
 */
using Janus.Windows.GridEX;
using calravia.common.Grids.GridEXes;

namespace calravia.Plugins.MultimediaWebSources
{
    class TVGridEX : calravia.common.Grids.GridEXes.CBTGridEx
    {
        private System.Collections.Generic.List<string> expandedGroups;
        internal System.Collections.Generic.List<string> ExpandedGroups
        {
            get { return expandedGroups; }
            set { expandedGroups = value; }
        }
    }
}
