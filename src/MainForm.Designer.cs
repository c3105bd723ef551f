using System;

/// <summary>class instantiates components used for configuring posting.</summary>
internal sealed partial class MainForm : System.Windows.Forms.Form {
    private System.ComponentModel.IContainer components;
    private System.Windows.Forms.Timer timer;
    private System.Windows.Forms.ToolStrip toolStrip;
    private System.Windows.Forms.ToolStripButton tsSave;
    private System.Windows.Forms.ToolStripButton tsCancel;
    private System.Windows.Forms.ToolStripButton tsHalt;
    private System.Windows.Forms.Panel panel1;
    private System.Windows.Forms.Panel panel2;
    private System.Windows.Forms.Button btnCompany;
    private System.Windows.Forms.PictureBox pb_Main;
    private System.Windows.Forms.Label lbl_TimePrompt;
    private BevelPanel bevelCompanyCaption;
    private BevelPanel bevelCompanyBox;
    private System.Windows.Forms.Panel panel3;
    private System.Windows.Forms.TextBox tb_pathFile;
    private System.Windows.Forms.Label lbl_PathTo;
    private BevelPanel bevelPathCaption;
    private System.Windows.Forms.Button btnBrowse;
    private BevelPanel bevelPathBox;
    private System.Windows.Forms.StatusStrip ss_footer;
    private System.Windows.Forms.TextBox tb_Company;
    private System.Windows.Forms.ToolStripStatusLabel tsLicenseKey;
    private System.Windows.Forms.ToolStripButton tsRegister;
    private System.Windows.Forms.Label lbl_App;
    private System.Windows.Forms.ToolStripButton tsHelp;
    private System.Windows.Forms.ToolStripStatusLabel tsStatus;
    private System.Windows.Forms.ToolStripStatusLabel tsCompanyName;
    private System.Windows.Forms.LinkLabel link_UsageCalc;
    private System.Windows.Forms.Label lbl_UsagePrompt;
    private System.Windows.Forms.LinkLabel lk_YearPrompt;

    /// <summary>release the components container.</summary>
    /// <param name="disposing">true to release managed resources.</param>
    protected override void Dispose(bool disposing) {
        if (disposing && (components != null)) {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    private void InitializeComponent() {
        this.components = new global::System.ComponentModel.Container();
        global::System.ComponentModel.ComponentResourceManager resources = new global::System.ComponentModel.ComponentResourceManager(typeof(MainForm));
        this.timer = new global::System.Windows.Forms.Timer(this.components);
        this.toolStrip = new global::System.Windows.Forms.ToolStrip();
        this.tsSave = new global::System.Windows.Forms.ToolStripButton();
        this.tsCancel = new global::System.Windows.Forms.ToolStripButton();
        this.tsHalt = new global::System.Windows.Forms.ToolStripButton();
        this.tsHelp = new global::System.Windows.Forms.ToolStripButton();
        this.tsRegister = new global::System.Windows.Forms.ToolStripButton();
        this.panel1 = new global::System.Windows.Forms.Panel();
        this.lk_YearPrompt = new global::System.Windows.Forms.LinkLabel();
        this.link_UsageCalc = new global::System.Windows.Forms.LinkLabel();
        this.lbl_UsagePrompt = new global::System.Windows.Forms.Label();
        this.lbl_App = new global::System.Windows.Forms.Label();
        this.panel3 = new global::System.Windows.Forms.Panel();
        this.tb_pathFile = new global::System.Windows.Forms.TextBox();
        this.lbl_PathTo = new global::System.Windows.Forms.Label();
        this.bevelPathCaption = new BevelPanel();
        this.btnBrowse = new global::System.Windows.Forms.Button();
        this.bevelPathBox = new BevelPanel();
        this.pb_Main = new global::System.Windows.Forms.PictureBox();
        this.panel2 = new global::System.Windows.Forms.Panel();
        this.tb_Company = new global::System.Windows.Forms.TextBox();
        this.lbl_TimePrompt = new global::System.Windows.Forms.Label();
        this.bevelCompanyCaption = new BevelPanel();
        this.btnCompany = new global::System.Windows.Forms.Button();
        this.bevelCompanyBox = new BevelPanel();
        this.ss_footer = new global::System.Windows.Forms.StatusStrip();
        this.tsLicenseKey = new global::System.Windows.Forms.ToolStripStatusLabel();
        this.tsStatus = new global::System.Windows.Forms.ToolStripStatusLabel();
        this.tsCompanyName = new global::System.Windows.Forms.ToolStripStatusLabel();
        this.toolStrip.SuspendLayout();
        this.panel1.SuspendLayout();
        this.panel3.SuspendLayout();
        ((global::System.ComponentModel.ISupportInitialize)(this.pb_Main)).BeginInit();
        this.panel2.SuspendLayout();
        this.ss_footer.SuspendLayout();
        this.SuspendLayout();
        // 
        // timer
        // 
        this.timer.Interval = 2000;
        this.timer.Tick += new global::System.EventHandler(this.tickTimer);
        // 
        // toolStrip
        // 
        this.toolStrip.GripStyle = global::System.Windows.Forms.ToolStripGripStyle.Hidden;
        this.toolStrip.Items.AddRange(new global::System.Windows.Forms.ToolStripItem[] {
        this.tsSave,
        this.tsCancel,
        this.tsHalt,
        this.tsHelp,
        this.tsRegister});
        this.toolStrip.Location = new System.Drawing.Point(0, 0);
        this.toolStrip.Name = "toolStrip";
        this.toolStrip.Size = new System.Drawing.Size(529, 25);
        this.toolStrip.TabIndex = 1;
        this.toolStrip.Text = "toolStrip1";
        // 
        // tsSave
        // 
        this.tsSave.Image = ((global::System.Drawing.Image)(resources.GetObject("tsSave.Image")));
        this.tsSave.ImageTransparentColor = global::System.Drawing.Color.Magenta;
        this.tsSave.Name = "tsSave";
        this.tsSave.Size = new global::System.Drawing.Size(83, 22);
        this.tsSave.Text = "Reset Fields";
        this.tsSave.Click += new global::System.EventHandler(this.doSave);
        // 
        // tsCancel
        // 
        this.tsCancel.Image = ((global::System.Drawing.Image)(resources.GetObject("tsCancel.Image")));
        this.tsCancel.ImageTransparentColor = global::System.Drawing.Color.Magenta;
        this.tsCancel.Name = "tsCancel";
        this.tsCancel.Size = new global::System.Drawing.Size(57, 22);
        this.tsCancel.Text = "Cancel";
        this.tsCancel.Click += new global::System.EventHandler(this.doCancel);
        // 
        // tsHalt
        // 
        this.tsHalt.Image = ((global::System.Drawing.Image)(resources.GetObject("tsHalt.Image")));
        this.tsHalt.ImageTransparentColor = global::System.Drawing.Color.Magenta;
        this.tsHalt.Name = "tsHalt";
        this.tsHalt.Size = new global::System.Drawing.Size(79, 22);
        this.tsHalt.Text = "Shut Down";
        this.tsHalt.Click += new global::System.EventHandler(this.doHalt);
        // 
        // tsHelp
        // 
        this.tsHelp.Image = ((global::System.Drawing.Image)(resources.GetObject("tsHelp.Image")));
        this.tsHelp.ImageTransparentColor = global::System.Drawing.Color.Magenta;
        this.tsHelp.Name = "tsHelp";
        this.tsHelp.Size = new global::System.Drawing.Size(81, 22);
        this.tsHelp.Text = "Handbook";
        this.tsHelp.Click += new global::System.EventHandler(this.doHelp);
        // 
        // tsRegister
        // 
        this.tsRegister.Image = ((global::System.Drawing.Image)(resources.GetObject("tsRegister.Image")));
        this.tsRegister.ImageTransparentColor = global::System.Drawing.Color.Magenta;
        this.tsRegister.Name = "tsRegister";
        this.tsRegister.Size = new global::System.Drawing.Size(79, 22);
        this.tsRegister.Text = "Post Now";
        this.tsRegister.Click += new global::System.EventHandler(this.doRegister);
        // 
        // panel1
        // 
        this.panel1.BackColor = global::System.Drawing.Color.White;
        this.panel1.Controls.Add(this.lk_YearPrompt);
        this.panel1.Controls.Add(this.link_UsageCalc);
        this.panel1.Controls.Add(this.lbl_UsagePrompt);
        this.panel1.Controls.Add(this.lbl_App);
        this.panel1.Controls.Add(this.panel3);
        this.panel1.Controls.Add(this.pb_Main);
        this.panel1.Controls.Add(this.panel2);
        this.panel1.Dock = global::System.Windows.Forms.DockStyle.Fill;
        this.panel1.Location = new System.Drawing.Point(0, 25);
        this.panel1.Name = "panel1";
        this.panel1.Size = new System.Drawing.Size(529, 279);
        this.panel1.TabIndex = 2;
        // 
        // lk_YearPrompt
        // 
        this.lk_YearPrompt.AutoSize = true;
        this.lk_YearPrompt.DisabledLinkColor = global::System.Drawing.Color.DarkGreen;
        this.lk_YearPrompt.Location = new System.Drawing.Point(12, 238);
        this.lk_YearPrompt.Name = "lk_YearPrompt";
        this.lk_YearPrompt.Size = new global::System.Drawing.Size(22, 13);
        this.lk_YearPrompt.TabIndex = 7;
        this.lk_YearPrompt.TabStop = true;
        this.lk_YearPrompt.Text = "n/a";
        this.lk_YearPrompt.Visible = false;
        this.lk_YearPrompt.LinkClicked += new global::System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.doLinkYearPrompt);
        // 
        // link_UsageCalc
        // 
        this.link_UsageCalc.AutoSize = true;
        this.link_UsageCalc.Location = new System.Drawing.Point(445, 89);
        this.link_UsageCalc.Name = "link_UsageCalc";
        this.link_UsageCalc.Size = new global::System.Drawing.Size(58, 13);
        this.link_UsageCalc.TabIndex = 6;
        this.link_UsageCalc.TabStop = true;
        this.link_UsageCalc.Text = "Calculator";
        this.link_UsageCalc.LinkClicked += new global::System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.doLinkUsageCalc);
        // 
        // lbl_UsagePrompt
        // 
        this.lbl_UsagePrompt.Location = new System.Drawing.Point(12, 89);
        this.lbl_UsagePrompt.Name = "lbl_UsagePrompt";
        this.lbl_UsagePrompt.Size = new global::System.Drawing.Size(505, 13);
        this.lbl_UsagePrompt.TabIndex = 5;
        this.lbl_UsagePrompt.Text = "Discover how much Inflow 365 bandwidth is used by POS during daily sales operation" +
"."; 
        // 
        // lbl_App
        // 
        this.lbl_App.Location = new System.Drawing.Point(127, 12);
        this.lbl_App.Name = "lbl_App";
        this.lbl_App.Size = new global::System.Drawing.Size(390, 75);
        this.lbl_App.TabIndex = 4;
        this.lbl_App.Text = resources.GetString("lbl_App.Text");
        // 
        // panel3
        // 
        this.panel3.BackColor = global::System.Drawing.Color.Transparent;
        this.panel3.Controls.Add(this.tb_pathFile);
        this.panel3.Controls.Add(this.lbl_PathTo);
        this.panel3.Controls.Add(this.bevelPathCaption);
        this.panel3.Controls.Add(this.btnBrowse);
        this.panel3.Controls.Add(this.bevelPathBox);
        this.panel3.Location = new System.Drawing.Point(12, 178);
        this.panel3.Name = "panel3";
        this.panel3.Size = new global::System.Drawing.Size(505, 50);
        this.panel3.TabIndex = 3;
        // 
        // tb_pathFile
        // 
        this.tb_pathFile.Location = new System.Drawing.Point(0, 25);
        this.tb_pathFile.Name = "tb_pathFile";
        this.tb_pathFile.Size = new global::System.Drawing.Size(428, 20);
        this.tb_pathFile.TabIndex = 5;
        // 
        // lbl_PathTo
        // 
        this.lbl_PathTo.AutoSize = true;
        this.lbl_PathTo.BackColor = global::System.Drawing.Color.WhiteSmoke;
        this.lbl_PathTo.ForeColor = global::System.Drawing.Color.Black;
        this.lbl_PathTo.Location = new System.Drawing.Point(8, 5);
        this.lbl_PathTo.Name = "lbl_PathTo";
        this.lbl_PathTo.Size = new global::System.Drawing.Size(114, 13);
        this.lbl_PathTo.TabIndex = 3;
        this.lbl_PathTo.Text = "Folder for the Setup File";
        // 
        // bevelPathCaption
        // 
        this.bevelPathCaption.BackColor = global::System.Drawing.Color.WhiteSmoke;
        this.bevelPathCaption.Style = BevelStyle.Lowered;
        this.bevelPathCaption.Edge = BevelEdge.Bottom;
        this.bevelPathCaption.Dock = global::System.Windows.Forms.DockStyle.Top;
        this.bevelPathCaption.HighlightColor = global::System.Drawing.Color.WhiteSmoke;
        this.bevelPathCaption.Location = new System.Drawing.Point(0, 0);
        this.bevelPathCaption.Name = "bevelPathCaption";
        this.bevelPathCaption.ShadowColor = global::System.Drawing.Color.WhiteSmoke;
        this.bevelPathCaption.Size = new global::System.Drawing.Size(505, 23);
        this.bevelPathCaption.TabIndex = 2;
        this.bevelPathCaption.Text = "bevelPathCaption";
        // 
        // btnBrowse
        // 
        this.btnBrowse.Location = new System.Drawing.Point(430, 24);
        this.btnBrowse.Name = "btnBrowse";
        this.btnBrowse.Size = new global::System.Drawing.Size(75, 22);
        this.btnBrowse.TabIndex = 1;
        this.btnBrowse.Text = "Browse";
        this.btnBrowse.UseVisualStyleBackColor = true;
        this.btnBrowse.Click += new global::System.EventHandler(this.doLoadFileDialog);
        // 
        // bevelPathBox
        // 
        this.bevelPathBox.BackColor = global::System.Drawing.Color.White;
        this.bevelPathBox.Style = BevelStyle.Lowered;
        this.bevelPathBox.Edge = BevelEdge.Bottom;
        this.bevelPathBox.HighlightColor = global::System.Drawing.Color.White;
        this.bevelPathBox.Location = new System.Drawing.Point(0, 24);
        this.bevelPathBox.Name = "bevelPathBox";
        this.bevelPathBox.ShadowColor = global::System.Drawing.Color.White;
        this.bevelPathBox.Size = new global::System.Drawing.Size(428, 23);
        this.bevelPathBox.TabIndex = 4;
        this.bevelPathBox.Text = "bevelPathBox";
        // 
        // pb_Main
        // 
        this.pb_Main.Image = ((global::System.Drawing.Image)(resources.GetObject("pb_Main.Image")));
        this.pb_Main.Location = new System.Drawing.Point(12, 9);
        this.pb_Main.Name = "pb_Main";
        this.pb_Main.Size = new global::System.Drawing.Size(99, 78);
        this.pb_Main.SizeMode = global::System.Windows.Forms.PictureBoxSizeMode.AutoSize;
        this.pb_Main.TabIndex = 1;
        this.pb_Main.TabStop = false;
        // 
        // panel2
        // 
        this.panel2.BackColor = global::System.Drawing.Color.Transparent;
        this.panel2.Controls.Add(this.tb_Company);
        this.panel2.Controls.Add(this.lbl_TimePrompt);
        this.panel2.Controls.Add(this.bevelCompanyCaption);
        this.panel2.Controls.Add(this.btnCompany);
        this.panel2.Controls.Add(this.bevelCompanyBox);
        this.panel2.Location = new System.Drawing.Point(12, 113);
        this.panel2.Name = "panel2";
        this.panel2.Size = new global::System.Drawing.Size(505, 50);
        this.panel2.TabIndex = 0;
        // 
        // tb_Company
        // 
        this.tb_Company.Location = new System.Drawing.Point(0, 25);
        this.tb_Company.Name = "tb_Company";
        this.tb_Company.ReadOnly = true;
        this.tb_Company.Size = new global::System.Drawing.Size(428, 20);
        this.tb_Company.TabIndex = 6;
        // 
        // lbl_TimePrompt
        // 
        this.lbl_TimePrompt.AutoSize = true;
        this.lbl_TimePrompt.BackColor = global::System.Drawing.Color.WhiteSmoke;
        this.lbl_TimePrompt.ForeColor = global::System.Drawing.Color.Black;
        this.lbl_TimePrompt.Location = new System.Drawing.Point(8, 5);
        this.lbl_TimePrompt.Name = "lbl_TimePrompt";
        this.lbl_TimePrompt.Size = new global::System.Drawing.Size(92, 13);
        this.lbl_TimePrompt.TabIndex = 3;
        this.lbl_TimePrompt.Text = "Date && Time Now";
        // 
        // bevelCompanyCaption
        // 
        this.bevelCompanyCaption.BackColor = global::System.Drawing.Color.WhiteSmoke;
        this.bevelCompanyCaption.Style = BevelStyle.Lowered;
        this.bevelCompanyCaption.Edge = BevelEdge.Bottom;
        this.bevelCompanyCaption.Dock = global::System.Windows.Forms.DockStyle.Top;
        this.bevelCompanyCaption.HighlightColor = global::System.Drawing.Color.WhiteSmoke;
        this.bevelCompanyCaption.Location = new System.Drawing.Point(0, 0);
        this.bevelCompanyCaption.Name = "bevelCompanyCaption";
        this.bevelCompanyCaption.ShadowColor = global::System.Drawing.Color.WhiteSmoke;
        this.bevelCompanyCaption.Size = new global::System.Drawing.Size(505, 23);
        this.bevelCompanyCaption.TabIndex = 2;
        this.bevelCompanyCaption.Text = "bevelCompanyCaption";
        // 
        // btnCompany
        // 
        this.btnCompany.Location = new System.Drawing.Point(430, 24);
        this.btnCompany.Name = "btnCompany";
        this.btnCompany.Size = new global::System.Drawing.Size(75, 22);
        this.btnCompany.TabIndex = 1;
        this.btnCompany.Text = "Save";
        this.btnCompany.UseVisualStyleBackColor = true;
        this.btnCompany.Click += new global::System.EventHandler(this.doActivate);
        // 
        // bevelCompanyBox
        // 
        this.bevelCompanyBox.BackColor = global::System.Drawing.Color.White;
        this.bevelCompanyBox.Style = BevelStyle.Lowered;
        this.bevelCompanyBox.Edge = BevelEdge.Bottom;
        this.bevelCompanyBox.HighlightColor = global::System.Drawing.Color.White;
        this.bevelCompanyBox.Location = new System.Drawing.Point(0, 24);
        this.bevelCompanyBox.Name = "bevelCompanyBox";
        this.bevelCompanyBox.ShadowColor = global::System.Drawing.Color.White;
        this.bevelCompanyBox.Size = new global::System.Drawing.Size(428, 23);
        this.bevelCompanyBox.TabIndex = 4;
        this.bevelCompanyBox.Text = "bevelCompanyBox";
        // 
        // ss_footer
        // 
        this.ss_footer.Items.AddRange(new global::System.Windows.Forms.ToolStripItem[] {
        this.tsLicenseKey,
        this.tsStatus,
        this.tsCompanyName});
        this.ss_footer.Location = new System.Drawing.Point(0, 282);
        this.ss_footer.Name = "ss_footer";
        this.ss_footer.Size = new global::System.Drawing.Size(529, 22);
        this.ss_footer.TabIndex = 3;
        this.ss_footer.Text = "ss_footer";
        // 
        // tsLicenseKey
        // 
        this.tsLicenseKey.Name = "tsLicenseKey";
        this.tsLicenseKey.Size = new global::System.Drawing.Size(22, 17);
        this.tsLicenseKey.Text = "n/a";
        // 
        // tsStatus
        // 
        this.tsStatus.Name = "tsStatus";
        this.tsStatus.Size = new global::System.Drawing.Size(470, 17);
        this.tsStatus.Spring = true;
        // 
        // tsCompanyName
        // 
        this.tsCompanyName.Name = "tsCompanyName";
        this.tsCompanyName.Size = new global::System.Drawing.Size(22, 17);
        this.tsCompanyName.Text = "n/a";
        // 
        // MainForm
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.AutoScaleMode = global::System.Windows.Forms.AutoScaleMode.Font;
        this.ClientSize = new System.Drawing.Size(529, 304);
        this.Controls.Add(this.ss_footer);
        this.Controls.Add(this.panel1);
        this.Controls.Add(this.toolStrip);
        this.FormBorderStyle = global::System.Windows.Forms.FormBorderStyle.FixedSingle;
        this.Icon = ((global::System.Drawing.Icon)(resources.GetObject("$this.Icon")));
        this.KeyPreview = true;
        this.MaximizeBox = false;
        this.Name = "fMain";
        this.StartPosition = global::System.Windows.Forms.FormStartPosition.CenterScreen;
        this.Text = "Create and execute a batch file transaction for Daily Menu Updates and Historical R" +
"eporting -- MunchPost";
        this.FormClosed += new global::System.Windows.Forms.FormClosedEventHandler(this.doFormClosed);
        this.Load += new global::System.EventHandler(this.doLoad);
        this.Shown += new global::System.EventHandler(this.doShow);
        this.KeyDown += new global::System.Windows.Forms.KeyEventHandler(this.checkKeyDown);
        this.toolStrip.ResumeLayout(false);
        this.toolStrip.PerformLayout();
        this.panel1.ResumeLayout(false);
        this.panel1.PerformLayout();
        this.panel3.ResumeLayout(false);
        this.panel3.PerformLayout();
        ((global::System.ComponentModel.ISupportInitialize)(this.pb_Main)).EndInit();
        this.panel2.ResumeLayout(false);
        this.panel2.PerformLayout();
        this.ss_footer.ResumeLayout(false);
        this.ss_footer.PerformLayout();
        this.ResumeLayout(false);
        this.PerformLayout();

    }
}
