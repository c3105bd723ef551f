using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

public class ColumnDialogTests
{
	private static readonly string Separator = StringResources.GetString(1760105155);

	private static ColumnSettings Column(AppHost host, string names)
	{
		ColumnSettings settings = new ColumnSettings(host, true);
		settings.SetColumnNames(names);
		settings.SetLimitValue(1);
		settings.SetRepeatValue(1);
		return settings;
	}

	private static object[] Headers(SettingsDialog dialog) => Ui.Get<DataGridView>(dialog, "grid").Rows.Cast<DataGridViewRow>().Select(r => r.Cells[0].Value).ToArray();

	[Fact]
	public void ColumnsAndLink_KeepTheirRowsAndHeadersWhenReopened()
	{
		ColumnSettings settings = Column(Ui.Host(Ui.Project("Data.csv", "Code,Name\n")), null);
		Ui.When<SettingsDialog>(dialog =>
		{
			foreach (int piece in new[] { 0, 2 })
			{
				Ui.When<ColumnEditor>(editor =>
				{
					Ui.Get<ListBox>(editor, "columnList").SelectedIndex = piece / 2;
					Ui.Get<NumericUpDown>(editor, "pieceUpDown").Value = piece;
					Ui.Click(editor, "okButton");
				});
				Ui.Click(dialog, "addColumnButton");
			}
			Ui.When<LinkEditor>(editor =>
			{
				editor.SetLink("a~b");
				Ui.Click(editor, "okButton");
			});
			Ui.Click(dialog, "addLinkButton");
			Ui.Click(dialog, "okButton");
		});
		Assert.True(settings.EditColumns());
		string link = Codec.ValueCodec.Encode("a~b");
		Assert.Equal("Code" + Separator + "Name:2" + Separator + link, settings.ColumnNames());
		Ui.When<SettingsDialog>(dialog =>
		{
			Assert.Equal(new object[] { "Code", "Name (2)", link }, Headers(dialog));
			Ui.Click(dialog, "cancelButton");
		});
		Assert.False(settings.EditColumns());
	}

	[Fact]
	public void WithoutDataFile_AddColumnListsNothingAndGridStaysEmpty()
	{
		ColumnSettings settings = Column(Ui.Host(Ui.Project()), "Code");
		Ui.When<SettingsDialog>(dialog =>
		{
			Assert.Empty(Headers(dialog));
			Assert.False(Ui.Get<Button>(dialog, "editButton").Enabled);
			Ui.When<ColumnEditor>(editor =>
			{
				Assert.Empty(Ui.Get<ListBox>(editor, "columnList").Items);
				Ui.Click(editor, "cancelButton");
			});
			Ui.Click(dialog, "addColumnButton");
			Ui.Click(dialog, "cancelButton");
		});
		Assert.False(settings.EditColumns());
	}

	[Fact]
	public void EditAndRemove_OkWithoutRowsIsRefused_CancelKeepsColumn()
	{
		string names = "Name:2" + Separator + Codec.ValueCodec.Encode("a~b");
		ColumnSettings settings = Column(Ui.Host(Ui.Project("Data.csv", "Code,Name\n")), names);
		Ui.When<SettingsDialog>(dialog =>
		{
			Ui.When<ColumnEditor>(editor =>
			{
				Assert.Equal("Name", Ui.Get<ListBox>(editor, "columnList").SelectedItem);
				Assert.Equal(2, Ui.Get<NumericUpDown>(editor, "pieceUpDown").Value);
				Ui.Get<NumericUpDown>(editor, "pieceUpDown").Value = 3;
				Ui.Click(editor, "okButton");
			});
			Ui.Click(dialog, "editButton");
			settings.Rows().Position = 1;
			Ui.When<LinkEditor>(editor =>
			{
				Assert.Equal("a~b", editor.Link());
				editor.SetLink("c");
				Ui.Click(editor, "okButton");
			});
			Ui.Click(dialog, "editButton");
			Assert.Equal(new object[] { "Name (3)", Codec.ValueCodec.Encode("c") }, Headers(dialog));
			Ui.Click(dialog, "removeButton");
			Assert.Equal(new object[] { "Name (3)" }, Headers(dialog));
			Ui.Click(dialog, "removeButton");
			Assert.False(Ui.Get<Button>(dialog, "editButton").Enabled);
			Assert.False(Ui.Get<Button>(dialog, "removeButton").Enabled);
			Ui.Click(dialog, "okButton");
			Assert.Equal(new[] { StringResources.GetString(1760106222) }, Ui.Messages);
			Assert.True(dialog.Visible);
			Ui.Click(dialog, "cancelButton");
		});
		Assert.False(settings.EditColumns());
		Assert.Equal(names, settings.ColumnNames());
	}

	[Fact]
	public void Fields_LimitRepeatLookupTypeAndDescriptionAreKeptOnOk()
	{
		string dir = Ui.Project("Data.csv", "Code\n", "look.txt", "");
		ColumnSettings settings = Column(Ui.Host(dir), "Code");
		string folder = null;
		Ui.When<SettingsDialog>(dialog =>
		{
			Assert.False(Ui.Get<CheckBox>(dialog, "repeatCheckBox").Enabled);
			Assert.False(Ui.Get<Button>(dialog, "browseButton").Enabled);
			Ui.Get<CheckBox>(dialog, "limitCheckBox").Checked = true;
			Assert.True(Ui.Get<CheckBox>(dialog, "repeatCheckBox").Enabled);
			Assert.False(Ui.Get<NumericUpDown>(dialog, "repeatUpDown").Enabled);
			Ui.Get<CheckBox>(dialog, "repeatCheckBox").Checked = true;
			Assert.True(Ui.Get<NumericUpDown>(dialog, "repeatUpDown").Enabled);
			Ui.Get<NumericUpDown>(dialog, "limitUpDown").Value = 2;
			Ui.Get<NumericUpDown>(dialog, "repeatUpDown").Value = 3;
			Ui.Get<CheckBox>(dialog, "textCheckBox").Checked = true;
			Ui.ChooseFile("look.txt", shown => folder = shown);
			Ui.Click(dialog, "browseButton");
			Ui.Get<ComboBox>(dialog, "dataTypeComboBox").SelectedIndex = 1;
			Ui.Get<TextBox>(dialog, "descriptionTextBox").Text = "desc";
			Ui.Click(dialog, "okButton");
		});
		Assert.True(settings.EditColumns());
		Assert.Equal(dir, folder);
		Assert.Equal(valtatec.CPostColumnDataType.Number, settings.DataType());
		Assert.Equal(new object[] { true, 2, true, 3, true, Path.Combine(dir, "look.txt"), "desc" }, new object[] { settings.LimitEnabled(), settings.LimitValue(), settings.RepeatEnabled(), settings.RepeatValue(), settings.TextEnabled(), settings.TextSource(), settings.Description() });
	}

	[Fact]
	public void SplitColumnReference_TakesNumberAfterLastColon()
	{
		foreach (var split in new[] { Tuple.Create("Name:2", "Name", 2), Tuple.Create("Name", "Name", 0), Tuple.Create("a:b", "a:b", 0), Tuple.Create("a:1:3", "a:1", 3) })
		{
			string name;
			int piece;
			ColumnEditor.SplitColumnReference(split.Item1, out name, out piece);
			Assert.Equal(Tuple.Create(split.Item1, split.Item2, split.Item3), Tuple.Create(split.Item1, name, piece));
		}
	}

	[Fact]
	public void TryLookup_MissingFileKnownAndUnknownKey()
	{
		string file = Path.Combine(Ui.Project("look.txt", "A1=Coffee=bar\nB2=Tea\n"), "look.txt");
		string value = "A1";
		Assert.False(ItemSource.TryLookup(file + ".missing", ref value));
		Assert.Equal("A1", value);
		Assert.True(ItemSource.TryLookup(file, ref value));
		Assert.Equal("Coffee=bar", value);
		value = "C3";
		Assert.True(ItemSource.TryLookup(file, ref value));
		Assert.Equal("C3", value);
	}
}
