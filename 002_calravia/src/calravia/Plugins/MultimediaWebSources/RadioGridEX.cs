/*
 * Adds two settable slots to CBTGridEx: a list of strings exposed as ExpandedGroups and a DataSet
 * exposed as RadioSource, which this class only stores and hands back.
 */
using System;
using System.Data;
using System.Collections.Generic;

using calravia.common.Grids.GridEXes;

namespace calravia.Plugins.MultimediaWebSources
{
  /*
   * Object identifying the Radio GridExControl
   */
  internal class RadioGridEX : CBTGridEx
  {
    #region Private Fields
    
    /// <summary>
    /// Both fields start null and stay so until a caller assigns them; the constructor sets
    /// nothing.
    /// </summary>
    private List<string> expandedGroups = null;
    private DataSet radioSource = null;
    
    #endregion
    
    #region Internal Properties

    internal List<string> ExpandedGroups
    {
      get
      {
        return this.expandedGroups;
      }
      set
      {
        this.expandedGroups = value;
      }
    }

    #endregion

    #region Public Properties

    public DataSet RadioSource
    {
      get
      {
        return this.radioSource;
      }
      set
      {
        this.radioSource = value;
      }
    }

    #endregion

    #region Constructors

    public RadioGridEX()
    {
    }

    #endregion
  }
}
