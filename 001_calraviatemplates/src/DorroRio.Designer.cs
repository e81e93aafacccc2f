using System.Windows.Forms;
using Janus.Windows.EditControls;
using Janus.Windows.Ribbon;
using Janus.Windows.UI;
using System.Drawing;

namespace calravia.templates
{
  public partial class DorroRio : Form
  {
    protected override void Dispose(bool disposing)
    {
      if (disposing && components != null) components.Dispose();
      base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DorroRio));
      this.splitter = new System.Windows.Forms.Splitter();
      this.buttonOK = new Janus.Windows.EditControls.UIButton();
      this.mainPanel = new System.Windows.Forms.Panel();
      this.mainGroupBox = new Janus.Windows.EditControls.UIGroupBox();
      this.helpPanel = new System.Windows.Forms.Panel();
      this.labelHelp = new System.Windows.Forms.Label();
      this.labelHelp0 = new System.Windows.Forms.Label();
      this.layoutPanelButtons = new System.Windows.Forms.TableLayoutPanel();
      this.buttonCancel = new Janus.Windows.EditControls.UIButton();
      this.officeFormAdorner = new Janus.Windows.Ribbon.OfficeFormAdorner(this.components);
      this.mainPanel.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.mainGroupBox)).BeginInit();
      this.mainGroupBox.SuspendLayout();
      this.helpPanel.SuspendLayout();
      this.layoutPanelButtons.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.officeFormAdorner)).BeginInit();
      this.SuspendLayout();
      // 
      // splitter
      //       
      this.splitter.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(102)))), ((int)(((byte)(34)))));
      this.splitter.Dock = System.Windows.Forms.DockStyle.Bottom;
      this.splitter.Enabled = false;
      this.splitter.Location = new System.Drawing.Point(0, 340);
      this.splitter.Name = "splitter";
      this.splitter.Size = new System.Drawing.Size(535, 3);
      this.splitter.TabIndex = 33;
      this.splitter.TabStop = false;
      this.splitter.Tag = "standardForm/splitter";
      this.splitter.SplitterMoved += new System.Windows.Forms.SplitterEventHandler(this.splitter_SplitterMoved);
      // 
      // buttonOK
      // 
      this.buttonOK.Anchor = AnchorStyles.None;
      this.buttonOK.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.buttonOK.Icon = ((System.Drawing.Icon)(resources.GetObject("buttonOK.Icon")));
      this.buttonOK.Location = new System.Drawing.Point(326, 12);
      this.buttonOK.Name = "buttonOK";
      this.buttonOK.Office2007ColorScheme = Janus.Windows.UI.Office2007ColorScheme.Blue;
      this.buttonOK.RightToLeft = System.Windows.Forms.RightToLeft.No;
      this.buttonOK.ShowFocusRectangle = false;
      this.buttonOK.Size = new System.Drawing.Size(100, 25);
      this.buttonOK.TabIndex = 0;
      this.buttonOK.Tag = "standardForm/buttons";
      this.buttonOK.Text = "$OK";
      this.buttonOK.VisualStyle = Janus.Windows.UI.VisualStyle.Office2007;
      this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
      // 
      // mainPanel
      //       
      this.mainPanel.BackColor = System.Drawing.Color.Transparent;
      this.mainPanel.Controls.Add(this.mainGroupBox);
      this.mainPanel.Dock = System.Windows.Forms.DockStyle.Fill;
      this.mainPanel.Location = new System.Drawing.Point(0, 0);
      this.mainPanel.Name = "mainPanel";
      this.mainPanel.Padding = new System.Windows.Forms.Padding(25, 20, 25, 25);
      this.mainPanel.RightToLeft = System.Windows.Forms.RightToLeft.No;
      this.mainPanel.Size = new System.Drawing.Size(535, 343);
      this.mainPanel.TabIndex = 34;
      this.mainPanel.Tag = "";
      // 
      // mainGroupBox
      // 
      this.mainGroupBox.BackColor = System.Drawing.Color.Transparent;
      this.mainGroupBox.Controls.Add(this.helpPanel);
      this.mainGroupBox.Dock = System.Windows.Forms.DockStyle.Fill;
      this.mainGroupBox.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.mainGroupBox.Location = new System.Drawing.Point(25, 20);
      this.mainGroupBox.Name = "mainGroupBox";
      this.mainGroupBox.Office2007ColorScheme = Janus.Windows.UI.Office2007ColorScheme.Blue;
      this.mainGroupBox.RightToLeft = System.Windows.Forms.RightToLeft.No;
      this.mainGroupBox.Size = new System.Drawing.Size(485, 298);
      this.mainGroupBox.TabIndex = 0;
      this.mainGroupBox.Tag = "standardForm/groupBox";
      this.mainGroupBox.Text = "$groupBoxText";
      this.mainGroupBox.VisualStyle = Janus.Windows.UI.Dock.PanelVisualStyle.Office2007;
      this.mainGroupBox.Click += new System.EventHandler(this.mainGroupBox_Click);
      // 
      // helpPanel
      //       
      this.helpPanel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("helpPanel.BackgroundImage")));
      this.helpPanel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
      this.helpPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.helpPanel.Controls.Add(this.labelHelp);
      this.helpPanel.Controls.Add(this.labelHelp0);
      this.helpPanel.Location = new System.Drawing.Point(51, 19);
      this.helpPanel.Name = "helpPanel";
      this.helpPanel.Size = new System.Drawing.Size(340, 59);
      this.helpPanel.TabIndex = 6;
      this.helpPanel.Tag = "standardForm/panel";
      // 
      // labelHelp
      // 
      this.labelHelp.BackColor = System.Drawing.Color.Transparent;
      this.labelHelp.Dock = System.Windows.Forms.DockStyle.Left;
      this.labelHelp.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.labelHelp.ForeColor = System.Drawing.Color.Black;
      this.labelHelp.ImageAlign = System.Drawing.ContentAlignment.TopRight;
      this.labelHelp.Location = new System.Drawing.Point(0, 0);
      this.labelHelp.Name = "labelHelp";
      this.labelHelp.Padding = new System.Windows.Forms.Padding(5);
      this.labelHelp.RightToLeft = System.Windows.Forms.RightToLeft.No;
      this.labelHelp.Size = new System.Drawing.Size(302, 57);
      this.labelHelp.TabIndex = 4;
      this.labelHelp.Text = "$labelHelpText";
      this.labelHelp.Click += new System.EventHandler(this.labelHelp_Click);
      // 
      // labelHelp0
      // 
      this.labelHelp0.BackColor = System.Drawing.Color.Transparent;
      this.labelHelp0.Dock = System.Windows.Forms.DockStyle.Fill;
      this.labelHelp0.ForeColor = System.Drawing.Color.Black;
      this.labelHelp0.Image = ((System.Drawing.Image)(resources.GetObject("labelHelp0.Image")));
      this.labelHelp0.ImageAlign = System.Drawing.ContentAlignment.TopRight;
      this.labelHelp0.Location = new System.Drawing.Point(0, 0);
      this.labelHelp0.Name = "labelHelp0";
      this.labelHelp0.RightToLeft = System.Windows.Forms.RightToLeft.No;
      this.labelHelp0.Size = new System.Drawing.Size(338, 57);
      this.labelHelp0.TabIndex = 5;
      this.labelHelp0.Click += new System.EventHandler(this.labelHelp0_Click);
      // 
      // layoutPanelButtons
      // 
      this.layoutPanelButtons.BackColor = System.Drawing.Color.WhiteSmoke;
      this.layoutPanelButtons.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("layoutPanelButtons.BackgroundImage")));
      this.layoutPanelButtons.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
      this.layoutPanelButtons.ColumnCount = 5;
      this.layoutPanelButtons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
      this.layoutPanelButtons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
      this.layoutPanelButtons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
      this.layoutPanelButtons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
      this.layoutPanelButtons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
      this.layoutPanelButtons.Controls.Add(this.buttonOK, 1, 0);
      this.layoutPanelButtons.Controls.Add(this.buttonCancel, 4, 0);
      this.layoutPanelButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
      this.layoutPanelButtons.Location = new System.Drawing.Point(0, 343);
      this.layoutPanelButtons.Name = "layoutPanelButtons";
      this.layoutPanelButtons.RowCount = 1;
      this.layoutPanelButtons.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
      this.layoutPanelButtons.Size = new System.Drawing.Size(535, 50);
      this.layoutPanelButtons.TabIndex = 32;
      this.layoutPanelButtons.Tag = "plugInForm/tableLayoutPanel";
      // 
      // buttonCancel
      // 
      this.buttonCancel.Anchor = AnchorStyles.None;
      this.buttonCancel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.buttonCancel.Icon = ((System.Drawing.Icon)(resources.GetObject("buttonCancel.Icon")));
      this.buttonCancel.Location = new System.Drawing.Point(432, 12);
      this.buttonCancel.Name = "buttonCancel";
      this.buttonCancel.Office2007ColorScheme = Janus.Windows.UI.Office2007ColorScheme.Blue;
      this.buttonCancel.RightToLeft = System.Windows.Forms.RightToLeft.No;
      this.buttonCancel.ShowFocusRectangle = false;
      this.buttonCancel.Size = new System.Drawing.Size(100, 25);
      this.buttonCancel.TabIndex = 1;
      this.buttonCancel.Tag = "standardForm/buttons";
      this.buttonCancel.Text = "$Annula";
      this.buttonCancel.VisualStyle = Janus.Windows.UI.VisualStyle.Office2007;
      this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
      // 
      // officeFormAdorner
      // 
      this.officeFormAdorner.Form = this;
      this.officeFormAdorner.Office2007ColorScheme = Janus.Windows.Ribbon.Office2007ColorScheme.Blue;
      this.officeFormAdorner.Office2007CustomColor = System.Drawing.Color.Empty;
      // 
      // DorroRio
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.BackColor = System.Drawing.Color.LightGray;
      this.ClientSize = new System.Drawing.Size(535, 393);
      this.Controls.Add(this.splitter);
      this.Controls.Add(this.mainPanel);
      this.Controls.Add(this.layoutPanelButtons);
      this.Name = "DorroRio";
      this.RightToLeft = System.Windows.Forms.RightToLeft.No;
      this.RightToLeftLayout = true;
      this.Tag = "standardForm/main";
      this.Text = "DorroRio";
      this.mainPanel.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.mainGroupBox)).EndInit();
      this.mainGroupBox.ResumeLayout(false);
      this.helpPanel.ResumeLayout(false);
      this.layoutPanelButtons.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.officeFormAdorner)).EndInit();
      this.ResumeLayout(false);
    }

    private System.ComponentModel.IContainer components;

    protected Splitter splitter;
    protected Janus.Windows.EditControls.UIButton buttonOK;
    protected System.Windows.Forms.Panel mainPanel;
    protected Janus.Windows.EditControls.UIGroupBox mainGroupBox;
    protected System.Windows.Forms.Panel helpPanel;
    protected Label labelHelp;
    protected Label labelHelp0;
    protected TableLayoutPanel layoutPanelButtons;
    protected Janus.Windows.EditControls.UIButton buttonCancel;
    protected Janus.Windows.Ribbon.OfficeFormAdorner officeFormAdorner;
  }
}
