namespace calravia.BTUtils.validation
{
    /// <summary>
    /// How thoroughly a property grid checks what it shows.
    /// </summary>
    public enum ValidityCheckModes
    {
    }
}
