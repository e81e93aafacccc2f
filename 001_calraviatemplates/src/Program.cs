/*
 * Enables visual styles, then runs a DorroRio window as the main form until it closes.
 */
using System;
using System.Windows.Forms;

namespace calravia.templates
{
  static class Program
  {
    [STAThread]
    static void Main()
    {
      Application.EnableVisualStyles();
      Application.SetCompatibleTextRenderingDefault(false);
      Application.Run(new DorroRio());
    }
  }
}
