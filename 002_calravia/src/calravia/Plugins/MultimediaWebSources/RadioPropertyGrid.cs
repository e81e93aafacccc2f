/*
 * Shows one radio station as a read-only property grid. Populate clears the grid, adds a root
 * category titled with the station name, and adds six string rows beneath it, each with a
 * localized label and description. Item ids come from a counter that persists across calls. Errors
 * while building the grid are logged, not rethrown. SetData does nothing, and both validity checks
 * always pass.
 */
using System;
using System.ComponentModel;
using VisualHint.SmartPropertyGrid;
using calravia.common.Grids;
using calravia.common.Grids.PropertyGrids;
using calravia.BTUtils.validation;

namespace calravia.Plugins.MultimediaWebSources {
    class RadioPropertyGrid : BTPropertyGrid {


        /// <summary>
        /// Ids are taken with _id++ and never reset, so every appended item gets a new id. The
        /// first Populate uses 0–6 and a second call uses 7–13.
        /// </summary>
        private int _id;
        private PropertyEnumerator _rootEnum;
        private RadioStation _selectedRadio;

        public RadioPropertyGrid() : base () {
        
        }

        #region BTPropertyGrid override methods

        /// <summary>
        /// The values come from the parameter, not the field of the same name.
        /// </summary>
        public void Populate(RadioStation _selectedRadio) {
            try {
                // Clearing first makes repeated calls replace the rows instead of adding to them.
                // A null station leaves the grid empty.
                this.Clear();
                if (_selectedRadio != null) {

                    // Every row added below is a child of this category, so the station name heads
                    // the whole block.
                    _rootEnum = AppendRootCategory(_id++, _selectedRadio.Name);

                    PropertyEnumerator p;

                    p = AppendManagedProperty(_rootEnum, _id++, MMWebSourcesUtility.getLocalizedString("PG.Radio.name"),
                                               typeof(string), _selectedRadio.Name, MMWebSourcesUtility.getLocalizedString("PG.Radio.Description.name")
                                                );

                    // The edit feel shows the value in a text box, and ReadOnly prevents changing
                    // it. The same three settings are applied to each of the six rows.
                    p.Property.Tag = PropertyStatusTags.Default;
                    p.Property.Feel = this.GetRegisteredFeel("edit");
                    p.Property.Value.ReadOnly = true;

                    p = AppendManagedProperty(_rootEnum, _id++, MMWebSourcesUtility.getLocalizedString("PG.Radio.description"),
                                       typeof(string), _selectedRadio.Description, MMWebSourcesUtility.getLocalizedString("PG.Radio.Description.description")
                                        );

                    p.Property.Tag = PropertyStatusTags.Default;
                    p.Property.Feel = this.GetRegisteredFeel("edit");
                    p.Property.Value.ReadOnly = true;

                    p = AppendManagedProperty(_rootEnum, _id++, MMWebSourcesUtility.getLocalizedString("PG.Radio.url"),
                                       typeof(string), _selectedRadio.Address, MMWebSourcesUtility.getLocalizedString("PG.Radio.Description.url")
                                )                                ;

                    p.Property.Tag = PropertyStatusTags.Default;
                    p.Property.Feel = this.GetRegisteredFeel("edit");
                    p.Property.Value.ReadOnly = true;

                    // Br and Ct are passed through as they are, typed as string like the other
                    // rows.
                    p = AppendManagedProperty(_rootEnum, _id++, MMWebSourcesUtility.getLocalizedString("PG.Radio.br"),
                                       typeof(string), _selectedRadio.Br, MMWebSourcesUtility.getLocalizedString("PG.Radio.Description.br")
                                )                                ;

                    p.Property.Tag = PropertyStatusTags.Default;
                    p.Property.Feel = this.GetRegisteredFeel("edit");
                    p.Property.Value.ReadOnly = true;

                    p = AppendManagedProperty(_rootEnum, _id++, MMWebSourcesUtility.getLocalizedString("PG.Radio.genre"),
                                       typeof(string), _selectedRadio.Genre, MMWebSourcesUtility.getLocalizedString("PG.Radio.Description.genre")
                                )                                ;

                    p.Property.Tag = PropertyStatusTags.Default;
                    p.Property.Feel = this.GetRegisteredFeel("edit");
                    p.Property.Value.ReadOnly = true;

                    p = AppendManagedProperty(_rootEnum, _id++, MMWebSourcesUtility.getLocalizedString("PG.Radio.ct"),
                                       typeof(string), _selectedRadio.Ct, MMWebSourcesUtility.getLocalizedString("PG.Radio.Description.ct")
                                );

                    p.Property.Tag = PropertyStatusTags.Default;
                    p.Property.Feel = this.GetRegisteredFeel("edit");
                    p.Property.Value.ReadOnly = true;
                }
            } catch (Exception ex) {
                // Any failure is logged under this tag and swallowed. Rows appended before the
                // failure stay in the grid.
                MMWebSourcesUtility.LogException("[RadioPropertyGrid][Populate]", ex);
            }
        }




        /// <summary>
        /// The argument is ignored, so Populate is the only way content gets into this grid.
        /// </summary>
        public override void SetData(object data) {
        }

        public override bool CheckValidity() {
            return true;
        }

        /// <summary>
        /// This always reports valid and returns a freshly constructed NodeStatus.
        /// </summary>
        public override bool CheckValidity(ValidityCheckModes validityCheckMode, out calravia.BTUtils.validation.NodeStatus nodeStatus) {
            nodeStatus = new NodeStatus();
            return true;
        }

        #endregion
    }
}
