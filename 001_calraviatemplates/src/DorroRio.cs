/*
 * Builds the form through the designer's InitializeComponent and holds the handlers that it
 * subscribes to the controls' Click and SplitterMoved events.
 */
using System.Windows.Forms;

namespace calravia.templates
{
  public partial class DorroRio : Form
  {
    public DorroRio()
    {
      // Must run before any control field is touched, since it creates every control and wires
      // these handlers.
      InitializeComponent();
    }

    private void mainGroupBox_Click(object sender, System.EventArgs e)
    {

    }

    private void labelHelp_Click(object sender, System.EventArgs e)
    {

    }

    private void buttonOK_Click(object sender, System.EventArgs e)
    {

    }

    private void buttonCancel_Click(object sender, System.EventArgs e)
    {

    }

    private void labelHelp0_Click(object sender, System.EventArgs e)
    {

    }

    private void splitter_SplitterMoved(object sender, SplitterEventArgs e)
    {

    }
  }
}
