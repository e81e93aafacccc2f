/*
 * A grid class for webcams that adds nothing to CBTGridEx.
 */
using calravia.common.Grids.GridEXes;
using Janus.Windows.GridEX;

namespace calravia.Plugins.MultimediaWebSources {
  class WebCamGridEX : CBTGridEx {
    public WebCamGridEX() : base() {}
  }
}
