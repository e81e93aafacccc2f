/*
 * Builds the plugin's dialog for one kind of source. The constructor loads the offline list,
 * creates a DataTable whose first column holds each row's tick and binds the grid to it, and
 * FillGrid fills the rows from MultimediaWebSourcesData through the filters. Ticking a row, adding
 * a source by hand and confirming all change the selection lists of MultimediaWebSourcesData. The
 * static SetXMLData, getXMLData and GetDescription read and write those lists by the static
 * PlugInType. A dialog closed without OK reloads the selection from the host's XML, so the
 * selection changes stick only after OK.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using System.Xml;
using calravia.common.Grids.GridEXes;
using Janus.Windows.EditControls;
using MultimediaWebSources.GridEXes;

namespace calravia.Plugins.MultimediaWebSources
{
    /// <summary>
    /// The plugin's dialog: the offline list of radio stations, TV stations or webcams, each row
    /// ticked when its item is selected, the current station's details, the update from the
    /// station directory and the sources added by hand.
    /// </summary>
    internal class MultimediaWebSourcesForm : calravia.templates.DorroRio
    {
        /// <summary>
        /// Shared by every instance. The static methods below pick the selection list by this
        /// value, not by _type, so it has to be set before the constructor runs
        /// UseListItemsForSelection and before SetXMLData, getXMLData or GetDescription are called.
        /// </summary>
        private static PluginType _plugInType;
        internal static PluginType PlugInType
        {
            get { return _plugInType; }
            set { _plugInType = value; }
        }

        /// <summary>
        /// Raised from buttonOK_Confirm after the database is saved and before the dialog closes.
        /// </summary>
        internal event ConfirmClickedEventManager ConfirmClick;

        /// <summary>
        /// The kind this dialog shows; the instance methods choose their branch by it.
        /// </summary>
        private PluginType _type;
        private CBTGridEx _grid;
        /// <summary>
        /// Only one of the two property grids is created, chosen by the kind; for webcams both stay
        /// null.
        /// </summary>
        private RadioPropertyGrid _radioPropertyGrid;
        private TVPropertyGrid _tvPropertyGrid;
        private DataTable _table;

        internal MultimediaWebSourcesForm(PluginType type)
        {
            _type = type;
            // Title keys end in the kind's name, e.g. "Form.title.TV".
            Text = mainGroupBox.Text = MMWebSourcesUtility.getLocalizedString("Form.title." + type);
            buttonOK.Text = MMWebSourcesUtility.getLocalizedString("Form.ok");
            buttonCancel.Text = MMWebSourcesUtility.getLocalizedString("Form.cancel");
            buttonOK.Click += new EventHandler(buttonOK_Confirm);
            buttonCancel.Click += delegate { DialogResult = DialogResult.Cancel; };
            FormClosed += new FormClosedEventHandler(MultimediaWebSourcesForm_FormClosed);

            _table = new DataTable(MMWebSourcesUtility.TABLE_NAME);
            // The selector is added before the kind's columns, so it always lands at index 0; the
            // values in FillGrid's rows follow this column order.
            _table.Columns.Add(MMWebSourcesUtility.COL_NAME_SELECTOR);
            switch (type)
            {
                case PluginType.Radio:
                    // Each branch loads its offline list first, since UseListItemsForSelection and
                    // FillGrid look items up in it.
                    MMWebSourcesUtility.getAllRadioListOffline();
                    _grid = new RadioGridEX();
                    _radioPropertyGrid = new RadioPropertyGrid();
                    AddColumns(MMWebSourcesUtility.COL_NAME_GENRE, MMWebSourcesUtility.COL_NAME_NAME, MMWebSourcesUtility.COL_NAME_BITRATE,
                               MMWebSourcesUtility.COL_NAME_URL_RADIO_TV, MMWebSourcesUtility.COL_NAME_ID, MMWebSourcesUtility.COL_NAME_TUNEINBASE);
                    break;
                case PluginType.TV:
                    MMWebSourcesUtility.getTVListOffline();
                    _grid = new TVGridEX();
                    _tvPropertyGrid = new TVPropertyGrid();
                    AddColumns(MMWebSourcesUtility.COL_NAME_NAME, MMWebSourcesUtility.COL_NAME_GENRE, MMWebSourcesUtility.COL_NAME_BITRATE,
                               MMWebSourcesUtility.COL_NAME_DESCR, MMWebSourcesUtility.COL_NAME_URL_RADIO_TV, MMWebSourcesUtility.COL_NAME_ID);
                    break;
                default:
                    MMWebSourcesUtility.getWebCamListOffline();
                    _grid = new WebCamGridEX();
                    AddColumns(MMWebSourcesUtility.COL_NAME_NAME, MMWebSourcesUtility.COL_NAME_DESCR, MMWebSourcesUtility.COL_NAME_URL);
                    break;
            }
            UseListItemsForSelection();

            // The cast lets ?? pick whichever property grid exists; for webcams both are null, so
            // they get no property grid and no Update button.
            Control propertyGrid = (Control)_radioPropertyGrid ?? _tvPropertyGrid;
            if (propertyGrid != null)
            {
                propertyGrid.Dock = DockStyle.Right;
                propertyGrid.Width = 300;
                propertyGrid.Font = labelHelp.Font;
                mainGroupBox.Controls.Add(propertyGrid);
                // Update goes in column 2 of the button panel and Add manually in column 3.
                AddButton("Form.update", 2).Click += new EventHandler(buttonUpdate_Click);
            }
            AddButton("Form.addManually", 3).Click += new EventHandler(buttonAddManually_Click);
            // Z-order decides docking. helpPanel, sent to the back, docks first along the top. The
            // grid, brought to the front, docks last and fills what the right-docked property grid
            // and the panel leave.
            helpPanel.Dock = DockStyle.Top;
            mainGroupBox.Controls.Add(_grid);
            _grid.Dock = DockStyle.Fill;
            _grid.Font = labelHelp.Font;
            _grid.BringToFront();
            helpPanel.SendToBack();

            // Columns are built by hand from _table so that each gets a localized header and stays
            // read-only; the id and tunein base columns are bound but hidden.
            _grid.AutoGenerateColumns = false;
            foreach (DataColumn c in _table.Columns)
            {
                DataGridViewColumn column = new DataGridViewTextBoxColumn();
                column.DataPropertyName = column.Name = c.ColumnName;
                column.HeaderText = MMWebSourcesUtility.getLocalizedString("Column." + c.ColumnName);
                column.ReadOnly = true;
                column.Visible = c.ColumnName != MMWebSourcesUtility.COL_NAME_ID && c.ColumnName != MMWebSourcesUtility.COL_NAME_TUNEINBASE;
                _grid.Columns.Add(column);
            }
            // The selector column gets a small fill share and at least 24 pixels, enough for the
            // box character.
            _grid.Columns[0].FillWeight = 15;
            _grid.Columns[0].MinimumWidth = 24;
            DataSet source = new DataSet();
            source.Tables.Add(_table);
            if (_grid is RadioGridEX)
                ((RadioGridEX)_grid).RadioSource = source;
            _grid.DataSource = source;
            _grid.DataMember = MMWebSourcesUtility.TABLE_NAME;
            _grid.CellClick += delegate(object sender, DataGridViewCellEventArgs e)
            {
                // RowIndex is -1 on the header row, so header clicks are ignored; only the
                // selector column toggles.
                if (e.RowIndex >= 0 && e.ColumnIndex == 0)
                    ToggleRow(e.RowIndex);
            };
            _grid.CellFormatting += delegate(object sender, DataGridViewCellFormattingEventArgs e)
            {
                // the selector column shows a ticked or an empty box
                if (e.ColumnIndex == 0)
                {
                    e.Value = MMWebSourcesUtility.SI.Equals(e.Value) ? "\u2611" : "\u2610";
                    e.FormattingApplied = true;
                }
            };
            // Moving the current cell refreshes the property grid with the row's station.
            _grid.CurrentCellChanged += delegate { ShowCurrentStation(); };
            FillGrid();

            labelHelp.Dock = DockStyle.Fill;
            labelHelp.Text = MMWebSourcesUtility.getLocalizedString("Form.help");
            // The date of the offline data is appended only when one is known.
            string date = MMWebSourcesUtility.getOfflineInfoDate(type);
            if (!string.IsNullOrEmpty(date))
                labelHelp.Text += " " + MMWebSourcesUtility.getLocalizedString("Form.offlineDate", date);
        }

        private void AddColumns(params string[] names)
        {
            foreach (string name in names)
                _table.Columns.Add(name);
        }

        /// <summary>
        /// Gives a new button the OK button's anchor, font, size and style, and places it in row 0
        /// at the given column of the button panel.
        /// </summary>
        private UIButton AddButton(string key, int column)
        {
            UIButton button = new UIButton();
            button.Anchor = buttonOK.Anchor;
            button.Font = buttonOK.Font;
            button.Size = buttonOK.Size;
            button.Office2007ColorScheme = buttonOK.Office2007ColorScheme;
            button.VisualStyle = buttonOK.VisualStyle;
            button.Text = MMWebSourcesUtility.getLocalizedString(key);
            layoutPanelButtons.Controls.Add(button, column, 0);
            return button;
        }

        /// <summary>
        /// Shows the stations that the filters accept, TV stations for adults left out; a genre
        /// with no station shown gets a row of its own.
        /// </summary>
        private void FillGrid()
        {
            // Rows are rebuilt from scratch on each call, so the ticks come from the selection
            // lists and not from earlier rows.
            _table.Rows.Clear();
            switch (_type)
            {
                case PluginType.Radio:
                    foreach (RadioGenre genre in MultimediaWebSourcesData.GenreList.ListOfGenre)
                    {
                        bool shown = false;
                        // A genre may have no station list; it then gets only its genre row.
                        if (genre.StationListForGenre != null && genre.StationListForGenre.ListOfStation != null)
                        {
                            foreach (RadioStation s in genre.StationListForGenre.ListOfStation)
                            {
                                if (RadioStationList.RadioToBeAdded(s, MMWebSourcesUtility._filterList))
                                {
                                    // A station without tunein gets null as its tunein base.
                                    GridRow row = new GridRow(s.Id, genre.Name, s.Name, s.Br, s.Address, s.Tunein == null ? null : s.Tunein.Base);
                                    _table.Rows.Add(Tick(MMWebSourcesUtility.RadioIsSelected(s)), row.Genre, row.Name, row.Bitrate, row.Address, row.Id, row.TuneInBase);
                                    shown = true;
                                }
                            }
                        }
                        // The genre row keeps a genre visible even when none of its stations is
                        // shown, so Update can load that genre from the current row. It starts
                        // unticked, and ToggleRow leaves it alone because ItemOfRow gives no item
                        // for it.
                        if (!shown)
                        {
                            GridRow row = new GridRow(genre.Name);
                            _table.Rows.Add(MMWebSourcesUtility.NO, row.Genre, row.Name, row.Bitrate, row.Address, row.Id, row.TuneInBase);
                        }
                    }
                    break;
                case PluginType.TV:
                    foreach (TVStation t in MultimediaWebSourcesData.TvList.ListOfStation)
                    {
                        if (!t.IsAdultTV && TVStationList.TVToBeAdded(t, MMWebSourcesUtility._filterList))
                            _table.Rows.Add(Tick(MMWebSourcesUtility.TVIsSelected(t)), t.Name, t.Genre, t.Br, t.Description, t.Address, t.Id);
                    }
                    break;
                default:
                    foreach (WebCam w in MultimediaWebSourcesData.WebCamList.ListOfWebCam)
                        _table.Rows.Add(Tick(IsWebCamSelected(w)), w.Name, w.Desc, w.Url);
                    break;
            }
            // The current row may have changed with the rebuild, so the property grid is
            // refreshed.
            ShowCurrentStation();
        }

        /// <summary>
        /// These two values are what the selector column holds and what CellFormatting turns into
        /// boxes.
        /// </summary>
        private static string Tick(bool selected)
        {
            return selected ? MMWebSourcesUtility.SI : MMWebSourcesUtility.NO;
        }

        private static bool SameWebCam(WebCam a, WebCam b)
        {
            return string.Equals(a.Url, b.Url, StringComparison.OrdinalIgnoreCase);
        }

        private static bool IsWebCamSelected(WebCam w)
        {
            return MultimediaWebSourcesData.SelectedWebCams.Exists(s => SameWebCam(w, s));
        }

        /// <summary>
        /// The radio station, TV station or webcam of a row of the grid; null for a genre row.
        /// </summary>
        private object ItemOfRow(DataRow row)
        {
            // Webcams are found by url alone, TV stations by id and address, and radio stations by
            // id, address and the row's genre.
            if (_type == PluginType.WebCam)
                return MultimediaWebSourcesData.WebCamList.GetWebCam(row[MMWebSourcesUtility.COL_NAME_URL].ToString());
            string id = row[MMWebSourcesUtility.COL_NAME_ID].ToString();
            string address = row[MMWebSourcesUtility.COL_NAME_URL_RADIO_TV].ToString();
            if (_type == PluginType.TV)
                return MultimediaWebSourcesData.TvList.GetTvStation(id, address);
            return MultimediaWebSourcesData.GenreList.GetRadioStation(id, address, row[MMWebSourcesUtility.COL_NAME_GENRE].ToString());
        }

        /// <summary>
        /// Picks the list by the static PlugInType, so the static methods can use it too.
        /// </summary>
        private static IList SelectedItems()
        {
            switch (PlugInType)
            {
                case PluginType.Radio:
                    return MultimediaWebSourcesData.SelectedRadioStations;
                case PluginType.TV:
                    return MultimediaWebSourcesData.SelectedTVStations;
                default:
                    return MultimediaWebSourcesData.SelectedWebCams;
            }
        }

        /// <summary>
        /// The selection that the host gave holds addresses only: the items of the list that they
        /// match stand in for them, with their names.
        /// </summary>
        private static void UseListItemsForSelection()
        {
            // Entries are replaced in place, by index; an entry with no match in the list is kept
            // as given.
            IList selected = SelectedItems();
            for (int i = 0; i < selected.Count; i++)
            {
                RadioStation radio = selected[i] as RadioStation;
                TVStation tv = selected[i] as TVStation;
                // Anything that is neither a radio station nor a TV station is taken to be a
                // webcam.
                object known = radio != null ? MultimediaWebSourcesData.GenreList.GetRadioStation(radio.Id, radio.Url)
                             : tv != null ? MultimediaWebSourcesData.TvList.GetTvStation(tv.Id, tv.Url)
                             : (object)MultimediaWebSourcesData.WebCamList.GetWebCam(((WebCam)selected[i]).Url);
                if (known != null)
                    selected[i] = known;
            }
        }

        /// <summary>
        /// Ticks or unticks the row's item and changes the selection to match; without multiple
        /// selection a tick takes the place of the one before it.
        /// </summary>
        internal void ToggleRow(int index)
        {
            // The grid row's bound DataRowView leads back to the DataRow of _table.
            DataRow row = ((DataRowView)_grid.Rows[index].DataBoundItem).Row;
            object item = ItemOfRow(row);
            if (item == null)
                return;
            // A row that does not hold the ticked value gets ticked by this click; a ticked row
            // gets unticked.
            bool tick = row[MMWebSourcesUtility.COL_NAME_SELECTOR].ToString() != MMWebSourcesUtility.SI;
            if (tick)
            {
                // In single selection the old selection and every row's tick are cleared first, so
                // only the new row ends up ticked.
                if (!MMWebSourcesUtility.MultipleSelection)
                {
                    SelectedItems().Clear();
                    foreach (DataRow r in _table.Rows)
                        r[MMWebSourcesUtility.COL_NAME_SELECTOR] = MMWebSourcesUtility.NO;
                }
                SelectedItems().Add(item);
            }
            else if (item is RadioStation)
                MultimediaWebSourcesData.SelectedRadioStations.RemoveAll(s => MMWebSourcesUtility.RadioIsSelected((RadioStation)item, s));
            else if (item is TVStation)
                MultimediaWebSourcesData.SelectedTVStations.RemoveAll(s => MMWebSourcesUtility.TVIsSelected((TVStation)item, s));
            else
                MultimediaWebSourcesData.SelectedWebCams.RemoveAll(s => SameWebCam((WebCam)item, s));
            // The tick is written only after the selection lists have changed, so the two agree.
            // Unticking removed every matching entry, duplicates included.
            row[MMWebSourcesUtility.COL_NAME_SELECTOR] = Tick(tick);
        }

        private DataRow CurrentRow()
        {
            // No current row, or a row not bound to data, gives null; callers then show no station
            // or ask nothing.
            if (_grid.CurrentRow == null || _grid.CurrentRow.DataBoundItem == null)
                return null;
            return ((DataRowView)_grid.CurrentRow.DataBoundItem).Row;
        }

        private void ShowCurrentStation()
        {
            DataRow row = CurrentRow();
            // The as casts hand each property grid null when the row has no item of its kind, e.g.
            // a genre row.
            object item = row == null ? null : ItemOfRow(row);
            if (_radioPropertyGrid != null)
                _radioPropertyGrid.Populate(item as RadioStation);
            if (_tvPropertyGrid != null)
                _tvPropertyGrid.Populate(item as TVStation);
        }

        /// <summary>
        /// Radio: loads the genre of the current row from the station directory; TV: the whole
        /// list. When the directory gives no answer, the user is told and the list stays.
        /// </summary>
        private void buttonUpdate_Click(object sender, EventArgs e)
        {
            object answer;
            // Radio asks only for the genre of the current row; with no current row nothing is
            // asked.
            if (_type == PluginType.Radio)
            {
                DataRow row = CurrentRow();
                if (row == null)
                    return;
                answer = MMWebSourcesUtility.GetOnlineRadioStationList(row[MMWebSourcesUtility.COL_NAME_GENRE].ToString());
            }
            else
                answer = MMWebSourcesUtility.GetOnlineTvStationList();

            // The answer is only checked for null; FillGrid then rebuilds the rows from
            // MultimediaWebSourcesData.
            if (answer == null)
                MessageBox.Show(this, MMWebSourcesUtility.getExceptionLocalizedString("update"), MMWebSourcesUtility.RM.GetString("error"),
                                MessageBoxButtons.OK, MessageBoxIcon.Error);
            else
                FillGrid();
        }

        private void buttonAddManually_Click(object sender, EventArgs e)
        {
            // The form is disposed when the dialog closes; only OK adds its source.
            using (AddManuallyForm form = new AddManuallyForm(_type))
            {
                if (form.ShowDialog(this) == DialogResult.OK)
                    AddSource(form.NewSource);
            }
        }

        /// <summary>
        /// Adds a source given by hand to the list and selects it.
        /// </summary>
        private void AddSource(object item)
        {
            switch (_type)
            {
                case PluginType.Radio:
                    // A one-station list with an empty tunein is built for the radio's genre and
                    // handed to UpdateSingleRadioList.
                    RadioStation radio = (RadioStation)item;
                    RadioStationList list = new RadioStationList();
                    list.TuneIn = new RadioTuneIn("");
                    list.AddRadio(radio, radio.Genre);
                    MultimediaWebSourcesData.GenreList.UpdateSingleRadioList(list, radio.Genre);
                    break;
                case PluginType.TV:
                    MultimediaWebSourcesData.TvList.AddTVIfNotPresent((TVStation)item);
                    break;
                default:
                    // A webcam whose url is already listed is not added again, but it is still
                    // selected below.
                    if (MultimediaWebSourcesData.WebCamList.GetWebCam(((WebCam)item).Url) == null)
                        MultimediaWebSourcesData.WebCamList.ListOfWebCam.Add((WebCam)item);
                    break;
            }
            // As in ToggleRow, single selection drops the earlier item; FillGrid then shows the
            // new source ticked.
            if (!MMWebSourcesUtility.MultipleSelection)
                SelectedItems().Clear();
            SelectedItems().Add(item);
            FillGrid();
        }

        private void buttonOK_Confirm(object sender, EventArgs e)
        {
            // The database is saved before the ConfirmClick handlers run, and the dialog closes
            // only after both.
            MMWebSourcesUtility.SaveDb();
            if (ConfirmClick != null)
                ConfirmClick();
            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Closed without OK, the selection is the one that the host gave.
        /// </summary>
        private void MultimediaWebSourcesForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Cancel, the close box or any other result reloads the selection from the host's XML,
            // which undoes this session's ticks.
            if (DialogResult != DialogResult.OK)
                SetXMLData(MMWebSourcesUtility.XmlData);
        }

        /// <summary>
        /// Reads the selection from the host's XML: one url child of the root per item with
        /// multiple selection, else the root's text.
        /// </summary>
        internal static void SetXMLData(string xmlData)
        {
            XmlDocument doc = new XmlDocument();
            // Null or empty XML leaves an empty document, which is still passed on.
            if (!string.IsNullOrEmpty(xmlData))
                doc.LoadXml(xmlData);
            switch (PlugInType)
            {
                case PluginType.Radio:
                    MultimediaWebSourcesData.SelectedRadioStations = MMWebSourcesUtility.getSelectedRadioStation(doc);
                    break;
                case PluginType.TV:
                    MultimediaWebSourcesData.SelectedTVStations = MMWebSourcesUtility.getSelectedTVStation(doc);
                    break;
                default:
                    MultimediaWebSourcesData.SelectedWebCams = MMWebSourcesUtility.getSelectedWebCam(doc);
                    break;
            }
        }

        /// <summary>
        /// Radio and TV stations give their Address and webcams their Url; this is what getXMLData
        /// writes.
        /// </summary>
        private static string AddressOf(object item)
        {
            if (item is RadioStation)
                return ((RadioStation)item).Address;
            if (item is TVStation)
                return ((TVStation)item).Address;
            return ((WebCam)item).Url;
        }

        /// <summary>
        /// The selection as the host reads it, in the form that SetXMLData reads.
        /// </summary>
        internal static string getXMLData()
        {
            XmlDocument doc = new XmlDocument();
            XmlElement root = doc.CreateElement(MMWebSourcesUtility.XmlRootElementName);
            doc.AppendChild(root);
            // With multiple selection each item adds a url child, e.g. items a and b give
            // <R><url>a</url><url>b</url></R> for root R. Without it each item overwrites the
            // root's text, so the last item wins. An empty selection gives an empty root.
            foreach (object item in SelectedItems())
            {
                if (MMWebSourcesUtility.MultipleSelection)
                    root.AppendChild(doc.CreateElement("url")).InnerText = AddressOf(item);
                else
                    root.InnerText = AddressOf(item);
            }
            return doc.OuterXml;
        }

        /// <summary>
        /// The names of the selected items, or their addresses where they have no name.
        /// </summary>
        internal static string GetDescription()
        {
            List<string> names = new List<string>();
            foreach (object item in SelectedItems())
            {
                string name = item is RadioStation ? ((RadioStation)item).Name
                            : item is TVStation ? ((TVStation)item).Name : ((WebCam)item).Name;
                names.Add(string.IsNullOrEmpty(name) ? AddressOf(item) : name);
            }
            return string.Join(", ", names.ToArray());
        }
    }
}
