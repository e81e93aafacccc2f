/*
 * Checks that a DorroRio window builds its buttons, help panel, label and button layout with their
 * images, looking each control up by name through the Plugin helpers.
 */
using System.Windows.Forms;
using calravia.templates;
using Janus.Windows.EditControls;
using Xunit;
using static calravia.Tests.Plugin;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace calravia.Tests
{
  public class DorroRioTests
  {
    [Fact]
    public void TemplateWindowHasItsControlsAndArt()
    {
      using (DorroRio form = new DorroRio())
      {
        Assert.NotNull(Find<UIButton>(form, "buttonOK").Icon);
        Assert.NotNull(Find<UIButton>(form, "buttonCancel").Icon);
        Assert.NotNull(Find<Panel>(form, "helpPanel").BackgroundImage);
        Assert.NotNull(Find<Label>(form, "labelHelp0").Image);
        Assert.NotNull(Find<TableLayoutPanel>(form, "layoutPanelButtons").BackgroundImage);
        // The help panel has to sit inside the main group box, not straight on the form.
        Assert.Same(form.Controls.Find("helpPanel", true)[0].Parent, Find<UIGroupBox>(form, "mainGroupBox"));
        Assert.IsType<Splitter>(Find<Splitter>(form, "splitter"));
      }
    }
  }
}
