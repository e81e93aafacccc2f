using System.Windows.Forms;
using Janus.Windows.GridEX;

namespace calravia.common.Grids.GridEXes
{
    /// <summary>
    /// The application's grid: whole rows are selected, and rows are added only by the code.
    /// </summary>
    public class CBTGridEx : GridEX
    {
        public CBTGridEx()
        {
            AllowUserToAddRows = false;
            AllowUserToDeleteRows = false;
            RowHeadersVisible = false;
            SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
        }
    }
}
