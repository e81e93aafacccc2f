/*
 * Builds a two-column table of label and input rows inside the inherited group box and turns what
 * is typed into a new source object. The type given to the constructor decides which rows exist:
 * radio gets bit-rate, genre and format combo boxes, TV gets bit rate and genre, and any other
 * type gets none. The OK handler checks the url, reads the fields back and builds the object that
 * matches the type. That object is stored before the dialog result is set to OK, so a caller reads
 * NewSource after the dialog returns.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace calravia.Plugins.MultimediaWebSources
{
    /// <summary>
    /// Asks for a radio station, TV station or webcam that is not in the list: its url, name and
    /// description, and for a station its bit rate and genre (a radio station's format too), out
    /// of the values that the list already holds.
    /// </summary>
    internal class AddManuallyForm : calravia.templates.DorroRio
    {
        // the columns of the option tables that the combo boxes show
        internal const string BIT_RATE_VALUE = "BitRateValue";
        internal const string BIT_RATE_DISPLAY = "BitRateDisplay";
        internal const string GENRE_VALUE = "GenreValue";
        internal const string GENRE_DISPLAY = "GenreDisplay";
        internal const string FORMAT_VALUE = "FormatValue";
        internal const string FORMAT_DISPLAY = "FormatDisplay";

        /// <summary>
        /// Fixed at construction. Combos this type did not create stay null, and TextOf copes with
        /// that.
        /// </summary>
        private PluginType _type;
        private TableLayoutPanel _fields = new TableLayoutPanel();
        private TextBox _url;
        private TextBox _name;
        private TextBox _description;
        private ComboBox _bitRate;
        private ComboBox _genre;
        private ComboBox _format;

        private object _newSource;
        /// <summary>
        /// The RadioStation, TVStation or WebCam given, once OK has accepted it.
        /// </summary>
        internal object NewSource
        {
            get { return _newSource; }
        }

        internal AddManuallyForm(PluginType type)
        {
            _type = type;
            // The chained assignment gives the form's title and the group box's caption the same
            // string.
            Text = mainGroupBox.Text = MMWebSourcesUtility.getLocalizedString("AddManually.title");
            labelHelp.Dock = DockStyle.Fill;
            labelHelp.Text = MMWebSourcesUtility.getLocalizedString("AddManually.help");
            buttonOK.Text = MMWebSourcesUtility.getLocalizedString("Form.ok");
            buttonCancel.Text = MMWebSourcesUtility.getLocalizedString("Form.cancel");
            buttonOK.Click += new EventHandler(buttonOK_Accept);
            // Cancel leaves _newSource unset, so NewSource stays null.
            buttonCancel.Click += delegate { DialogResult = DialogResult.Cancel; };
            StartPosition = FormStartPosition.CenterParent;

            // The first column sizes itself to the widest label, and the second takes all
            // remaining width for the inputs.
            _fields.ColumnCount = 2;
            _fields.AutoSize = true;
            _fields.Dock = DockStyle.Top;
            _fields.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            _fields.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            _url = AddField(new TextBox(), "textBoxUrl", "PG.Radio.url");
            _name = AddField(new TextBox(), "textBoxName", "PG.Radio.name");
            _description = AddField(new TextBox(), "textBoxDescription", "PG.Radio.description");
            // A webcam gets no combo boxes, only url, name and description.
            if (type == PluginType.Radio)
            {
                _bitRate = AddCombo("comboBitRate", "PG.Radio.br", RadioGenreList.BitRateSource, BIT_RATE_VALUE, BIT_RATE_DISPLAY);
                _genre = AddCombo("comboGenre", "PG.Radio.genre", RadioGenreList.GenreSource, GENRE_VALUE, GENRE_DISPLAY);
                _format = AddCombo("comboFormat", "AddManually.format", RadioGenreList.FormatSource, FORMAT_VALUE, FORMAT_DISPLAY);
            }
            else if (type == PluginType.TV)
            {
                _bitRate = AddCombo("comboBitRate", "PG.TV.br", MultimediaWebSourcesData.TvList.BitRateSource, BIT_RATE_VALUE, BIT_RATE_DISPLAY);
                _genre = AddCombo("comboGenre", "PG.TV.genre", MultimediaWebSourcesData.TvList.GenreSource, GENRE_VALUE, GENRE_DISPLAY);
            }
            // BringToFront makes the table the last docked control in the group box, so it sits
            // below any other top-docked controls there.
            helpPanel.Dock = DockStyle.Top;
            mainGroupBox.Controls.Add(_fields);
            _fields.BringToFront();
        }

        /// <summary>
        /// The label and its field are added one after the other, so in the two-column table each
        /// pair fills one row with the label on the left. Returning the control as its own type
        /// spares callers a cast.
        /// </summary>
        private T AddField<T>(T field, string name, string labelKey) where T : Control
        {
            Label label = new Label();
            label.AutoSize = true;
            label.Anchor = AnchorStyles.Left;
            label.Font = labelHelp.Font;
            label.Text = MMWebSourcesUtility.getLocalizedString(labelKey);
            field.Name = name;
            field.Font = labelHelp.Font;
            field.Dock = DockStyle.Fill;
            _fields.Controls.Add(label);
            _fields.Controls.Add(field);
            return field;
        }

        /// <summary>
        /// A genre may be typed in; a bit rate and a format are picked from the list.
        /// </summary>
        private ComboBox AddCombo(string name, string labelKey, DataSet options, string valueMember, string displayMember)
        {
            ComboBox combo = AddField(new ComboBox(), name, labelKey);
            // Only the genre combo keeps the editable drop-down style. The constants tell the
            // combos apart, so BIT_RATE_VALUE and FORMAT_VALUE must stay different from
            // GENRE_VALUE.
            if (valueMember != GENRE_VALUE)
                combo.DropDownStyle = ComboBoxStyle.DropDownList;
            // With no option set, the combo is left empty. A bit-rate or format list then has no
            // text, and an empty genre becomes "Unknown".
            if (options != null)
            {
                combo.DisplayMember = displayMember;
                combo.ValueMember = valueMember;
                // Only the first table of the DataSet is shown, and its columns must carry the
                // names given as display and value members.
                combo.DataSource = options.Tables[0];
            }
            return combo;
        }

        private static string TextOf(ComboBox combo)
        {
            return combo == null ? null : combo.Text;
        }

        /// <summary>
        /// A missing or bad url keeps the dialog open and says why; a good one gives the new
        /// source, with id "-1" for a station, and closes the dialog.
        /// </summary>
        private void buttonOK_Accept(object sender, EventArgs e)
        {
            // Trimming makes a url of spaces count as empty, and the trimmed url is what gets
            // stored.
            string url = _url.Text.Trim();
            if (url == string.Empty)
            {
                labelHelp.Text = MMWebSourcesUtility.getLocalizedString("AddManually.emptyUrl");
                return;
            }
            if (!MMWebSourcesUtility.validateUrl(url))
            {
                labelHelp.Text = MMWebSourcesUtility.getLocalizedString("AddManually.badUrl", url);
                return;
            }
            // For example, a radio station with a blank genre is stored with genre "Unknown". For
            // a webcam TextOf returns null, which is not empty, so genre stays null, but a WebCam
            // does not use it.
            string genre = TextOf(_genre) == string.Empty ? "Unknown" : TextOf(_genre);
            switch (_type)
            {
                case PluginType.Radio:
                    _newSource = new RadioStation(TextOf(_bitRate), null, genre, "-1", null, TextOf(_format), _name.Text,
                                                  _description.Text, url, "", true);
                    break;
                case PluginType.TV:
                    _newSource = new TVStation(_name.Text, null, "-1", TextOf(_bitRate), genre, null, null, null,
                                               _description.Text, url, true);
                    break;
                // Any type other than Radio or TV builds a WebCam from the url, name and
                // description.
                default:
                    _newSource = new WebCam(url, _name.Text, _description.Text);
                    break;
            }
            DialogResult = DialogResult.OK;
        }
    }
}
