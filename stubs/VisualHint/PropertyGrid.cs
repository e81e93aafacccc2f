// Stand-in for VisualHint's Smart PropertyGrid (no registry serves it): a list that shows each root
// category and its label/value rows, with only the members that calravia's code calls.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace VisualHint.SmartPropertyGrid
{
  public class PropertyGrid : UserControl
  {
    private ListView rows = new ListView();

    public PropertyGrid()
    {
      rows.Dock = DockStyle.Fill;
      rows.View = View.Details;
      rows.FullRowSelect = true;
      rows.HeaderStyle = ColumnHeaderStyle.None;
      rows.ShowItemToolTips = true;
      rows.Columns.Add("", 110);
      rows.Columns.Add("", 250);
      Controls.Add(rows);
    }

    public void Clear()
    {
      rows.Items.Clear();
    }

    public PropertyEnumerator AppendRootCategory(int id, string text)
    {
      ListViewItem item = rows.Items.Add(text);
      item.Font = new Font(rows.Font, FontStyle.Bold);
      return new PropertyEnumerator();
    }

    /// <summary>Adds a label/value row under the category last appended; the comment is its tooltip.</summary>
    public PropertyEnumerator AppendManagedProperty(PropertyEnumerator parent, int id, string label, Type type, object value, string comment)
    {
      ListViewItem item = rows.Items.Add("  " + label);
      item.SubItems.Add(Convert.ToString(value));
      item.ToolTipText = comment;
      return new PropertyEnumerator();
    }

    public PropertyFeel GetRegisteredFeel(string name)
    {
      return new PropertyFeel();
    }
  }

  /// <summary>How a value is edited ("edit": a text box).</summary>
  public class PropertyFeel
  {
  }

  public class PropertyEnumerator
  {
    private Property property = new Property();

    public Property Property
    {
      get { return property; }
    }
  }

  public class Property
  {
    private PropertyValue value = new PropertyValue();

    public object Tag { get; set; }
    public PropertyFeel Feel { get; set; }

    public PropertyValue Value
    {
      get { return value; }
    }
  }

  public class PropertyValue
  {
    public bool ReadOnly { get; set; }
  }
}
