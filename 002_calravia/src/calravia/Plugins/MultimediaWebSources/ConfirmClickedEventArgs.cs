namespace calravia.Plugins.MultimediaWebSources
{
    /// <summary>
    /// this delegate is requested to be a public delegate by the plugin framework.
    /// 
    /// it's the delegate for th emethod invoked when the user press the confirm button.
    /// </summary>
    public delegate void ConfirmClickedEventHandler();

    /// <summary>
    /// this delegate is used within the class only as a handler for the confirm button click function.
    /// </summary>
    internal delegate void ConfirmClickedEventManager();
}
