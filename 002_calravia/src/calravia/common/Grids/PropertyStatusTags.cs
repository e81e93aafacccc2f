namespace calravia.common.Grids
{
    /// <summary>
    /// The state a property grid row is tagged with.
    /// </summary>
    public enum PropertyStatusTags
    {
        Default
    }
}
