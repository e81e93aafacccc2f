namespace calravia.BTUtils.validation
{
    /// <summary>
    /// What a validity check found in a node of a property grid.
    /// </summary>
    public class NodeStatus
    {
    }
}
