using valtatec;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;

/// <summary>
/// The grid is bound to the shared Rows, so add, edit and remove take effect at once. The other
/// fields are copied only by SaveSettings.
/// </summary>
internal sealed class SettingsDialog : Form
{
	private IContainer components;

	private ToolStrip toolStrip;

	private ToolStripButton okButton;

	private ToolStripButton cancelButton;

	private DataGridView grid;

	private Button addColumnButton;

	private Button addLinkButton;

	private Button editButton;

	private Button removeButton;

	private DataGridViewTextBoxColumn headerColumn;

	private BevelPanel bevelPanel;

	private Label dataTypeLabel;

	private ComboBox dataTypeComboBox;

	private CheckBox limitCheckBox;

	private NumericUpDown limitUpDown;

	private CheckBox repeatCheckBox;

	private NumericUpDown repeatUpDown;

	private CheckBox textCheckBox;

	private TextBox textSourceTextBox;

	private Button browseButton;

	private Label descriptionLabel;

	private TextBox descriptionTextBox;

	private ColumnSettings settings;

	public SettingsDialog()
	{
		InitializeComponent();
	}

	public ColumnSettings Settings() => settings;

	public void SetSettings(ColumnSettings value)
	{
		settings = value;
	}

	/// <summary>
	/// Runs on Load, so SetSettings must come before ShowDialog. The enum value is used as the item
	/// index, and SaveSettings casts it back, so the combo order must follow the enum's numeric
	/// values.
	/// </summary>
	private void LoadSettings()
	{
		grid.AutoGenerateColumns = false;
		grid.DataSource = Settings().Rows();
		EnumHelper.FillComboBox(dataTypeComboBox, typeof(CPostColumnDataType));
		dataTypeComboBox.SelectedIndex = (int)Settings().DataType();
		limitCheckBox.Checked = Settings().LimitEnabled();
		// NumericUpDown throws outside its 1–10000 range, so a stored 0 fails here.
		limitUpDown.Value = Settings().LimitValue();
		repeatCheckBox.Checked = Settings().RepeatEnabled();
		repeatUpDown.Value = Settings().RepeatValue();
		textCheckBox.Checked = Settings().TextEnabled();
		textSourceTextBox.Text = Settings().TextSource();
		descriptionTextBox.Text = Settings().Description();
	}

	/// <summary>
	/// An empty list is rejected with a message before anything is written. On failure the dialog
	/// stays open.
	/// </summary>
	private bool SaveSettings()
	{
		bool result = false;
		if (Settings().Rows().Count < 1)
		{
			Settings().Post().ShowMessage(StringResources.GetString(1760106222));
			return result;
		}
		if (!Settings().RebuildColumnLists())
		{
			return result;
		}
		Settings().SetDataType((CPostColumnDataType)dataTypeComboBox.SelectedIndex);
		Settings().SetLimitEnabled(limitCheckBox.Checked);
		// The decimal truncates to int. The 1–10000 range fits.
		Settings().SetLimitValue((int)limitUpDown.Value);
		Settings().SetRepeatEnabled(repeatCheckBox.Checked);
		Settings().SetRepeatValue((int)repeatUpDown.Value);
		Settings().SetTextEnabled(textCheckBox.Checked);
		Settings().SetTextSource(textSourceTextBox.Text);
		Settings().SetDescription(descriptionTextBox.Text);
		result = true;
		return result;
	}

	private void OkButton_Click(object sender, EventArgs e)
	{
		Accept();
	}

	private void Accept()
	{
		if (SaveSettings())
		{
			DialogResult = DialogResult.OK;
		}
	}

	private void CancelButton_Click(object sender, EventArgs e)
	{
		CancelDialog();
	}

	private void CancelDialog()
	{
		DialogResult = DialogResult.Cancel;
	}

	private void AddColumnButton_Click(object sender, EventArgs e)
	{
		AddColumn();
	}

	private void AddColumn()
	{
		ColumnEditor editor = new ColumnEditor(Settings().Post());
		if (editor.Execute())
		{
			Settings().AddRow(editor.ColumnName(), editor.HeaderText());
		}
		UpdateControls();
	}

	private void SettingsDialog_Load(object sender, EventArgs e)
	{
		LoadSettings();
	}

	private void EditButton_Click(object sender, EventArgs e)
	{
		EditRow();
	}

	/// <summary>
	/// Links are stored encoded and decoded for the editor. The result is re-encoded as both name
	/// and header, matching AddLink.
	/// </summary>
	private void EditRow()
	{
		DataRow dataRow = ((DataRowView)Settings().Rows().Current).Row;
		switch (ColumnSettings.ParseColumnKind(dataRow[StringResources.GetString(1760104877)].ToString()))
		{
		case ColumnKind.Column:
		{
			ColumnEditor editor = new ColumnEditor(Settings().Post());
			editor.SetColumnName(dataRow[StringResources.GetString(1760104877)].ToString());
			if (editor.Execute())
			{
				Settings().UpdateRow(editor.ColumnName(), editor.HeaderText());
			}
			break;
		}
		case ColumnKind.Link:
		{
			LinkEditor linkEditor = new LinkEditor(Settings().Post());
			linkEditor.SetLink(Codec.ValueCodec.Decode(dataRow[StringResources.GetString(1760104877)].ToString()));
			if (linkEditor.Execute())
			{
				Settings().UpdateRow(Codec.ValueCodec.Encode(linkEditor.Link()), Codec.ValueCodec.Encode(linkEditor.Link()));
			}
			break;
		}
		}
		UpdateControls();
	}

	private void RemoveButton_Click(object sender, EventArgs e)
	{
		RemoveRow();
	}

	private void RemoveRow()
	{
		Settings().Rows().RemoveCurrent();
		UpdateControls();
	}

	private void AddLinkButton_Click(object sender, EventArgs e)
	{
		AddLink();
	}

	private void AddLink()
	{
		LinkEditor linkEditor = new LinkEditor(Settings().Post());
		if (linkEditor.Execute())
		{
			Settings().AddRow(Codec.ValueCodec.Encode(linkEditor.Link()), Codec.ValueCodec.Encode(linkEditor.Link()));
		}
		UpdateControls();
	}

	/// <summary>
	/// Repeat applies only with a limit, so its box needs both checks. Disabled values are still
	/// saved.
	/// </summary>
	private void UpdateControls()
	{
		bool enabled = Settings().Rows().Count > 0;
		editButton.Enabled = enabled;
		removeButton.Enabled = enabled;
		limitUpDown.Enabled = limitCheckBox.Checked;
		repeatCheckBox.Enabled = limitCheckBox.Checked;
		repeatUpDown.Enabled = (limitCheckBox.Checked && repeatCheckBox.Checked);
		textSourceTextBox.Enabled = textCheckBox.Checked;
		browseButton.Enabled = textCheckBox.Checked;
	}

	/// <summary>
	/// Checking the boxes in LoadSettings refreshes controls only when the state changes. This also
	/// covers edit/remove when it doesn't.
	/// </summary>
	private void SettingsDialog_Shown(object sender, EventArgs e)
	{
		UpdateControls();
	}

	/// <summary>
	/// With KeyPreview on, Enter accepts from any control, including the description box.
	/// </summary>
	private void SettingsDialog_KeyDown(object sender, KeyEventArgs e)
	{
		if (e.KeyCode == Keys.Enter)
		{
			okButton.PerformClick();
		}
		if (e.KeyCode == Keys.Escape)
		{
			cancelButton.PerformClick();
		}
	}

	private void LimitCheckBox_CheckedChanged(object sender, EventArgs e)
	{
		UpdateControls();
	}

	private void RepeatCheckBox_CheckedChanged(object sender, EventArgs e)
	{
		UpdateControls();
	}

	private void TextCheckBox_CheckedChanged(object sender, EventArgs e)
	{
		UpdateControls();
	}

	private void BrowseButton_Click(object sender, EventArgs e)
	{
		BrowseTextSource();
	}

	/// <summary>
	/// The text box is read-only, so this is the only way to set the source. It stays unchanged if
	/// the picker is cancelled.
	/// </summary>
	private void BrowseTextSource()
	{
		ItemSource itemSource = new ItemSource(Settings().Post());
		itemSource.SetValue(textSourceTextBox.Text);
		if (itemSource.Execute())
		{
			textSourceTextBox.Text = itemSource.Value();
		}
	}

	protected override void Dispose(bool disposing)
	{
		if (disposing && components != null)
		{
			components.Dispose();
		}
		base.Dispose(disposing);
	}

	private void InitializeComponent()
	{
		ComponentResourceManager resources = new ComponentResourceManager(typeof(SettingsDialog));
		toolStrip = new ToolStrip();
		okButton = new ToolStripButton();
		cancelButton = new ToolStripButton();
		grid = new DataGridView();
		headerColumn = new DataGridViewTextBoxColumn();
		addColumnButton = new Button();
		addLinkButton = new Button();
		editButton = new Button();
		removeButton = new Button();
		dataTypeLabel = new Label();
		dataTypeComboBox = new ComboBox();
		limitCheckBox = new CheckBox();
		limitUpDown = new NumericUpDown();
		repeatCheckBox = new CheckBox();
		repeatUpDown = new NumericUpDown();
		textCheckBox = new CheckBox();
		textSourceTextBox = new TextBox();
		browseButton = new Button();
		bevelPanel = new BevelPanel();
		descriptionLabel = new Label();
		descriptionTextBox = new TextBox();
		toolStrip.SuspendLayout();
		((ISupportInitialize)grid).BeginInit();
		((ISupportInitialize)limitUpDown).BeginInit();
		((ISupportInitialize)repeatUpDown).BeginInit();
		SuspendLayout();
		toolStrip.GripStyle = ToolStripGripStyle.Hidden;
		toolStrip.Items.AddRange(new ToolStripItem[2]
		{
			okButton,
			cancelButton
		});
		toolStrip.Location = new System.Drawing.Point(0, 0);
		toolStrip.Name = StringResources.GetString(1760111919);
		toolStrip.Size = new System.Drawing.Size(485, 25);
		toolStrip.TabIndex = 0;
		toolStrip.Text = StringResources.GetString(1760111906);
		okButton.Image = (System.Drawing.Image)resources.GetObject(StringResources.GetString(1760110561));
		okButton.ImageTransparentColor = System.Drawing.Color.Magenta;
		okButton.Name = StringResources.GetString(1760110351);
		okButton.Size = new System.Drawing.Size(43, 22);
		okButton.Text = StringResources.GetString(1760109414);
		okButton.Click += OkButton_Click;
		cancelButton.Image = (System.Drawing.Image)resources.GetObject(StringResources.GetString(1760110352));
		cancelButton.ImageTransparentColor = System.Drawing.Color.Magenta;
		cancelButton.Name = StringResources.GetString(1760110394);
		cancelButton.Size = new System.Drawing.Size(62, 22);
		cancelButton.Text = StringResources.GetString(1760110410);
		cancelButton.Click += CancelButton_Click;
		grid.AllowUserToAddRows = false;
		grid.AllowUserToDeleteRows = false;
		grid.AllowUserToResizeColumns = false;
		grid.AllowUserToResizeRows = false;
		grid.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
		grid.Columns.AddRange(headerColumn);
		grid.Location = new System.Drawing.Point(12, 32);
		grid.Name = StringResources.GetString(1760104865);
		grid.ReadOnly = true;
		grid.RowHeadersVisible = false;
		grid.Size = new System.Drawing.Size(461, 187);
		grid.TabIndex = 1;
		headerColumn.DataPropertyName = StringResources.GetString(1760104881);
		headerColumn.HeaderText = StringResources.GetString(1760104897);
		headerColumn.Name = StringResources.GetString(1760104881);
		headerColumn.ReadOnly = true;
		headerColumn.SortMode = DataGridViewColumnSortMode.NotSortable;
		headerColumn.Width = 430;
		addColumnButton.Location = new System.Drawing.Point(12, 225);
		addColumnButton.Name = StringResources.GetString(1760104915);
		addColumnButton.Size = new System.Drawing.Size(137, 23);
		addColumnButton.TabIndex = 2;
		addColumnButton.Text = StringResources.GetString(1760104958);
		addColumnButton.UseVisualStyleBackColor = true;
		addColumnButton.Click += AddColumnButton_Click;
		addLinkButton.Location = new System.Drawing.Point(155, 225);
		addLinkButton.Name = StringResources.GetString(1760104747);
		addLinkButton.Size = new System.Drawing.Size(114, 23);
		addLinkButton.TabIndex = 3;
		addLinkButton.Text = StringResources.GetString(1760104762);
		addLinkButton.UseVisualStyleBackColor = true;
		addLinkButton.Click += AddLinkButton_Click;
		editButton.Location = new System.Drawing.Point(275, 225);
		editButton.Name = StringResources.GetString(1760104811);
		editButton.Size = new System.Drawing.Size(87, 23);
		editButton.TabIndex = 4;
		editButton.Text = StringResources.GetString(1760104829);
		editButton.UseVisualStyleBackColor = true;
		editButton.Click += EditButton_Click;
		removeButton.Location = new System.Drawing.Point(368, 225);
		removeButton.Name = StringResources.GetString(1760104604);
		removeButton.Size = new System.Drawing.Size(105, 23);
		removeButton.TabIndex = 5;
		removeButton.Text = StringResources.GetString(1760104620);
		removeButton.UseVisualStyleBackColor = true;
		removeButton.Click += RemoveButton_Click;
		dataTypeLabel.AutoSize = true;
		dataTypeLabel.Location = new System.Drawing.Point(14, 319);
		dataTypeLabel.Name = StringResources.GetString(1760110099);
		dataTypeLabel.Size = new System.Drawing.Size(98, 13);
		dataTypeLabel.TabIndex = 9;
		dataTypeLabel.Text = StringResources.GetString(1760104653);
		dataTypeComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
		dataTypeComboBox.FormattingEnabled = true;
		dataTypeComboBox.Location = new System.Drawing.Point(116, 315);
		dataTypeComboBox.Name = StringResources.GetString(1760104660);
		dataTypeComboBox.Size = new System.Drawing.Size(211, 21);
		dataTypeComboBox.TabIndex = 10;
		limitCheckBox.AutoSize = true;
		limitCheckBox.Location = new System.Drawing.Point(17, 271);
		limitCheckBox.Name = StringResources.GetString(1760104674);
		limitCheckBox.Size = new System.Drawing.Size(157, 17);
		limitCheckBox.TabIndex = 11;
		limitCheckBox.Text = StringResources.GetString(1760104459);
		limitCheckBox.UseVisualStyleBackColor = true;
		limitCheckBox.CheckedChanged += LimitCheckBox_CheckedChanged;
		limitUpDown.Location = new System.Drawing.Point(176, 270);
		limitUpDown.Maximum = new decimal(new int[4]
		{
			10000,
			0,
			0,
			0
		});
		limitUpDown.Minimum = new decimal(new int[4]
		{
			1,
			0,
			0,
			0
		});
		limitUpDown.Name = StringResources.GetString(1760104526);
		limitUpDown.Size = new System.Drawing.Size(42, 20);
		limitUpDown.TabIndex = 12;
		limitUpDown.Value = new decimal(new int[4]
		{
			1,
			0,
			0,
			0
		});
		repeatCheckBox.AutoSize = true;
		repeatCheckBox.Location = new System.Drawing.Point(224, 271);
		repeatCheckBox.Name = StringResources.GetString(1760104535);
		repeatCheckBox.Size = new System.Drawing.Size(103, 17);
		repeatCheckBox.TabIndex = 13;
		repeatCheckBox.Text = StringResources.GetString(1760104572);
		repeatCheckBox.UseVisualStyleBackColor = true;
		repeatCheckBox.CheckedChanged += RepeatCheckBox_CheckedChanged;
		repeatUpDown.Location = new System.Drawing.Point(244, 270);
		repeatUpDown.Maximum = new decimal(new int[4]
		{
			10000,
			0,
			0,
			0
		});
		repeatUpDown.Minimum = new decimal(new int[4]
		{
			1,
			0,
			0,
			0
		});
		repeatUpDown.Name = StringResources.GetString(1760105387);
		repeatUpDown.Size = new System.Drawing.Size(42, 20);
		repeatUpDown.TabIndex = 14;
		repeatUpDown.Value = new decimal(new int[4]
		{
			1,
			0,
			0,
			0
		});
		textCheckBox.AutoSize = true;
		textCheckBox.Location = new System.Drawing.Point(17, 295);
		textCheckBox.Name = StringResources.GetString(1760105396);
		textCheckBox.Size = new System.Drawing.Size(181, 17);
		textCheckBox.TabIndex = 15;
		textCheckBox.Text = StringResources.GetString(1760105430);
		textCheckBox.UseVisualStyleBackColor = true;
		textCheckBox.CheckedChanged += TextCheckBox_CheckedChanged;
		textSourceTextBox.Location = new System.Drawing.Point(202, 293);
		textSourceTextBox.Name = StringResources.GetString(1760105261);
		textSourceTextBox.ReadOnly = true;
		textSourceTextBox.Size = new System.Drawing.Size(101, 20);
		textSourceTextBox.TabIndex = 16;
		browseButton.Location = new System.Drawing.Point(303, 293);
		browseButton.Name = StringResources.GetString(1760105264);
		browseButton.Size = new System.Drawing.Size(24, 20);
		browseButton.TabIndex = 27;
		browseButton.Text = StringResources.GetString(1760105296);
		browseButton.UseVisualStyleBackColor = true;
		browseButton.Click += BrowseButton_Click;
		bevelPanel.Style = BevelStyle.Lowered;
		bevelPanel.Edge = BevelEdge.All;
		bevelPanel.HighlightColor = SystemColors.ButtonHighlight;
		bevelPanel.Location = new System.Drawing.Point(12, 258);
		bevelPanel.Name = StringResources.GetString(1760112601);
		bevelPanel.ShadowColor = SystemColors.ButtonShadow;
		bevelPanel.Size = new System.Drawing.Size(461, 110);
		bevelPanel.TabIndex = 8;
		bevelPanel.Text = StringResources.GetString(1760112601);
		descriptionLabel.AutoSize = true;
		descriptionLabel.Location = new System.Drawing.Point(14, 343);
		descriptionLabel.Name = StringResources.GetString(1760111728);
		descriptionLabel.Size = new System.Drawing.Size(99, 13);
		descriptionLabel.TabIndex = 28;
		descriptionLabel.Text = StringResources.GetString(1760105318);
		descriptionTextBox.Location = new System.Drawing.Point(116, 339);
		descriptionTextBox.Name = StringResources.GetString(1760105101);
		descriptionTextBox.Size = new System.Drawing.Size(211, 20);
		descriptionTextBox.TabIndex = 29;
		AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
		AutoScaleMode = AutoScaleMode.Font;
		ClientSize = new System.Drawing.Size(485, 381);
		Controls.Add(descriptionTextBox);
		Controls.Add(descriptionLabel);
		Controls.Add(browseButton);
		Controls.Add(textSourceTextBox);
		Controls.Add(textCheckBox);
		Controls.Add(repeatUpDown);
		Controls.Add(repeatCheckBox);
		Controls.Add(limitUpDown);
		Controls.Add(limitCheckBox);
		Controls.Add(dataTypeComboBox);
		Controls.Add(dataTypeLabel);
		Controls.Add(bevelPanel);
		Controls.Add(removeButton);
		Controls.Add(editButton);
		Controls.Add(addLinkButton);
		Controls.Add(addColumnButton);
		Controls.Add(grid);
		Controls.Add(toolStrip);
		FormBorderStyle = FormBorderStyle.FixedSingle;
		Icon = (System.Drawing.Icon)resources.GetObject(StringResources.GetString(1760112613));
		KeyPreview = true;
		MaximizeBox = false;
		MinimizeBox = false;
		Name = StringResources.GetString(1760105117);
		StartPosition = FormStartPosition.CenterScreen;
		Text = StringResources.GetString(1760105146);
		Load += SettingsDialog_Load;
		Shown += SettingsDialog_Shown;
		KeyDown += SettingsDialog_KeyDown;
		toolStrip.ResumeLayout(false);
		toolStrip.PerformLayout();
		((ISupportInitialize)grid).EndInit();
		((ISupportInitialize)limitUpDown).EndInit();
		((ISupportInitialize)repeatUpDown).EndInit();
		ResumeLayout(false);
		PerformLayout();
	}
}
