// Stand-in for the Janus WinForms controls (no registry serves them): plain WinForms controls with
// only the members that calravia's code sets; the colour schemes and visual styles are kept, not drawn.
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Janus.Windows.UI
{
  public enum Office2007ColorScheme { Blue }

  public enum VisualStyle { Office2007 }
}

namespace Janus.Windows.UI.Dock
{
  public enum PanelVisualStyle { Office2007 }
}

namespace Janus.Windows.EditControls
{
  public class UIButton : Button
  {
    private Icon icon;

    /// <summary>The icon is shown before the text.</summary>
    public Icon Icon
    {
      get { return icon; }
      set
      {
        icon = value;
        Image = value == null ? null : value.ToBitmap();
        ImageAlign = ContentAlignment.MiddleLeft;
        TextImageRelation = TextImageRelation.ImageBeforeText;
      }
    }

    public Janus.Windows.UI.Office2007ColorScheme Office2007ColorScheme { get; set; }
    public bool ShowFocusRectangle { get; set; }
    public Janus.Windows.UI.VisualStyle VisualStyle { get; set; }
  }

  public class UIGroupBox : GroupBox, ISupportInitialize
  {
    public Janus.Windows.UI.Office2007ColorScheme Office2007ColorScheme { get; set; }
    public Janus.Windows.UI.Dock.PanelVisualStyle VisualStyle { get; set; }

    public void BeginInit() { }
    public void EndInit() { }
  }
}

namespace Janus.Windows.Ribbon
{
  public enum Office2007ColorScheme { Blue }

  /// <summary>Dresses a form in the Office 2007 look; here it only keeps its settings.</summary>
  public class OfficeFormAdorner : Component, ISupportInitialize
  {
    public OfficeFormAdorner(IContainer container)
    {
      container.Add(this);
    }

    public Form Form { get; set; }
    public Office2007ColorScheme Office2007ColorScheme { get; set; }
    public Color Office2007CustomColor { get; set; }

    public void BeginInit() { }
    public void EndInit() { }
  }
}

namespace Janus.Windows.GridEX
{
  /// <summary>The Janus grid; a DataGridView does its work here.</summary>
  public class GridEX : DataGridView
  {
  }
}
