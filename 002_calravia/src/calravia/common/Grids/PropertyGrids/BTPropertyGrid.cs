using calravia.BTUtils.validation;
using VisualHint.SmartPropertyGrid;

namespace calravia.common.Grids.PropertyGrids
{
    /// <summary>
    /// The application's property grid: each one is given its data and checks what it shows.
    /// </summary>
    public abstract class BTPropertyGrid : PropertyGrid
    {
        public abstract void SetData(object data);

        public abstract bool CheckValidity();

        public abstract bool CheckValidity(ValidityCheckModes validityCheckMode, out NodeStatus nodeStatus);
    }
}
