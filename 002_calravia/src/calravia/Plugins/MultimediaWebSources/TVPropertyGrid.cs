/*
 * Shows one TV station's fields as read-only rows in a property grid. Populate clears the grid
 * and, given a station, adds a root category named after it and six read-only edit properties:
 * name, description, address, bitrate, genre and ct. Their labels and help texts come from
 * localized strings. Any exception is logged and swallowed, which can leave the grid partly
 * filled. SetData does nothing and both validity checks return true.
 */
using System;
using System.Windows.Forms;

using VisualHint.SmartPropertyGrid;
using calravia.BTUtils.validation;
using calravia.common.Grids;
using calravia.common.Grids.PropertyGrids;

namespace calravia.Plugins.MultimediaWebSources
{
  /// <summary>
  /// TV Property Grid
  /// </summary>
  internal class TVPropertyGrid : BTPropertyGrid
  {
    #region Private Fields
    
    /// <summary>
    /// Grows by seven on each populate with a station and is never reset, so ids keep rising across
    /// calls.
    /// </summary>
    private int _id = 0;
    private PropertyEnumerator _rootEnum;
    private TVStation _selectedTV;

    #endregion
    #region Constructors
    
    public TVPropertyGrid()
    {
    }

    #endregion

    public void Populate(TVStation _selectedTV)
    {
      PropertyEnumerator enm;
      
      try
      {
        base.Clear();

        // A null station leaves the grid empty after the clear.
        if (_selectedTV != null)
        {
          _rootEnum = base.AppendRootCategory(_id++, _selectedTV.Name);
          
          enm = base.AppendManagedProperty(_rootEnum, _id++, MMWebSourcesUtility.getLocalizedString("PG.TV.name"), typeof(string),
            _selectedTV.Name, MMWebSourcesUtility.getLocalizedString("PG.TV.Description.name"));
          enm.Property.Tag = PropertyStatusTags.Default;
          enm.Property.Feel = base.GetRegisteredFeel("edit");
          enm.Property.Value.ReadOnly = true;


          enm = base.AppendManagedProperty(_rootEnum, _id++, MMWebSourcesUtility.getLocalizedString("PG.TV.description"), typeof(string),
            _selectedTV.Description, MMWebSourcesUtility.getLocalizedString("PG.TV.Description.description"));
          enm.Property.Tag = PropertyStatusTags.Default;
          enm.Property.Feel = base.GetRegisteredFeel("edit");
          enm.Property.Value.ReadOnly = true;


          // Address is shown, so a non-manual station displays the built address and a manual one
          // its Url.
          enm = base.AppendManagedProperty(_rootEnum, _id++, MMWebSourcesUtility.getLocalizedString("PG.TV.url"), typeof(string),
            _selectedTV.Address, MMWebSourcesUtility.getLocalizedString("PG.TV.Description.url"));
          enm.Property.Tag = PropertyStatusTags.Default;
          enm.Property.Feel = base.GetRegisteredFeel("edit");
          enm.Property.Value.ReadOnly = true;

          enm = base.AppendManagedProperty(_rootEnum, _id++, MMWebSourcesUtility.getLocalizedString("PG.TV.br"), typeof(string),
            _selectedTV.Br, MMWebSourcesUtility.getLocalizedString("PG.TV.Description.br"));
          enm.Property.Tag = PropertyStatusTags.Default;
          enm.Property.Feel = base.GetRegisteredFeel("edit");
          enm.Property.Value.ReadOnly = true;

          enm = base.AppendManagedProperty(_rootEnum, _id++, MMWebSourcesUtility.getLocalizedString("PG.TV.genre"), typeof(string),
            _selectedTV.Genre, MMWebSourcesUtility.getLocalizedString("PG.TV.Description.genre"));
          enm.Property.Tag = PropertyStatusTags.Default;
          enm.Property.Feel = base.GetRegisteredFeel("edit");
          enm.Property.Value.ReadOnly = true;

          enm = base.AppendManagedProperty(_rootEnum, _id++, MMWebSourcesUtility.getLocalizedString("PG.TV.ct"), typeof(string),
            _selectedTV.Ct, MMWebSourcesUtility.getLocalizedString("PG.TV.Description.ct"));
          enm.Property.Tag = PropertyStatusTags.Default;
          enm.Property.Feel = base.GetRegisteredFeel("edit");
          enm.Property.Value.ReadOnly = true;
        }
      }
      catch (Exception e)
      {
        MMWebSourcesUtility.LogException("[TVPropertyGrid][Populate]", e);
      }
    }

    #region Override PropertyGrid methods

    public override void SetData(object data)
    {
    }

    public override bool CheckValidity()
    {
      return true;
    }

    public override bool CheckValidity(ValidityCheckModes validityCheckMode, out NodeStatus nodeStatus)
    {
      // The out parameter must be assigned, so a fresh NodeStatus is returned along with success.
      nodeStatus = new NodeStatus();
      return true;
    }

    #endregion
  }
}
