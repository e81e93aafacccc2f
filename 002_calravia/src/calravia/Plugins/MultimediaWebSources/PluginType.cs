namespace calravia.Plugins.MultimediaWebSources
{
    /// <summary>
    /// the types of plugin managed by this class.
    /// </summary>
    public enum PluginType
    {
        /// <summary>
        /// Each value names one kind of media source handled by the plugin.
        /// </summary>
        Radio,
        TV,
        WebCam
    }
}
