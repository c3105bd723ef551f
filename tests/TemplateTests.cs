using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

public class TemplateTests
{
	[Fact]
	public void SaveAndLoad_RoundTripEveryFieldAndRow()
	{
		AppHost host = Ui.Host(Ui.Project());
		RecordEditor saved = new RecordEditor(host, Guid.NewGuid())
		{
			Name = "N", Separator = ";", Offset = 1, Interval = 2, Prefix = "<", Limit = 3, Enabled = true, Suffix = ">", IsActive = true,
			Header = "H", Footer = "F", Visible = true, Note = "no", Comment = "co", OwnPostingFile = true, PostingFileName = "own.txt", Kind = valtatec.CPostColumnDataType.Number
		};
		Templates.Column(saved, "Code");
		Templates.Column(saved, "Name:2", 1, 2, 3, "look.txt");
		Templates.Column(saved, Codec.ValueCodec.Encode("x"));
		saved.SaveRecord();
		RecordEditor loaded = new RecordEditor(host, Guid.Empty);
		Assert.True(loaded.LoadRecord(saved.Id));
		foreach (string property in new[] { "Name", "Separator", "Offset", "Interval", "Prefix", "Limit", "Enabled", "Suffix", "IsActive", "Header", "Footer", "Visible", "Note", "Comment", "OwnPostingFile", "PostingFileName", "Kind" })
		{
			Assert.Equal(typeof(RecordEditor).GetProperty(property).GetValue(saved), typeof(RecordEditor).GetProperty(property).GetValue(loaded));
		}
		DataTable expected = (DataTable)saved.Records.DataSource;
		DataTable actual = (DataTable)loaded.Records.DataSource;
		Assert.Equal(3, actual.Rows.Count);
		for (int i = 0; i < 3; i++)
		{
			Assert.Equal(expected.Rows[i].ItemArray, actual.Rows[i].ItemArray);
		}
	}

	[Fact]
	public void Choose_PutsTemplateAndItsOwnFileIntoMainWindow_CancelChangesNothing()
	{
		string dir = Ui.Project();
		AppHost setup = new AppHost(new[] { dir });
		Templates.Save(setup, "Plain");
		RecordEditor own = new RecordEditor(setup, Guid.NewGuid()) { Name = "Own", OwnPostingFile = true, PostingFileName = "own.txt" };
		own.SaveRecord();
		MainForm form = Ui.Start(dir);
		Ui.When<KeyActivator>(dialog =>
		{
			ListBox list = Ui.Get<ListBox>(dialog, "companyList");
			Assert.Equal(new[] { "Own", "Plain" }, list.Items.Cast<RecordEditor>().Select(r => r.Name).OrderBy(n => n));
			list.SelectedItem = list.Items.Cast<RecordEditor>().Single(r => r.Name == "Own");
			Ui.Click(dialog, "okButton");
		});
		Ui.Click(form, "btnCompany");
		Assert.Equal("Own", Ui.Get<TextBox>(form, "tb_Company").Text);
		Assert.Equal("own.txt", Ui.Get<TextBox>(form, "tb_pathFile").Text);
		Assert.Equal(own.Id, form.GetContext().LoadSettings().CompanyID);
		Ui.When<KeyActivator>(dialog =>
		{
			Assert.Equal("Own", ((RecordEditor)Ui.Get<ListBox>(dialog, "companyList").SelectedItem).Name);
			Ui.Get<ListBox>(dialog, "companyList").SelectedIndex = 0;
			Ui.Get<ListBox>(dialog, "companyList").SelectedIndex = 1;
			Ui.Click(dialog, "cancelButton");
		});
		Ui.Click(form, "btnCompany");
		Assert.Equal("Own", Ui.Get<TextBox>(form, "tb_Company").Text);
		Assert.Equal(own.Id, form.GetContext().LoadSettings().CompanyID);
		form.Close();
	}

	[Fact]
	public void New_CreatesTemplateWithColumnsThroughTheDialogs()
	{
		string dir = Ui.Project("Data.csv", "Code,Name\n");
		MainForm form = Ui.Start(dir);
		Ui.When<KeyActivator>(dialog =>
		{
			Ui.When<PageEditDialog>(page =>
			{
				string[] fields = { "nameTextBox", "separatorTextBox", "prefixTextBox", "suffixTextBox", "headerTextBox", "footerTextBox", "fileNameTextBox" };
				foreach (string field in fields)
				{
					Ui.Get<TextBox>(page, field).Text = field.Replace("TextBox", "");
				}
				Ui.Get<CheckBox>(page, "ownFileCheckBox").Checked = true;
				Ui.When<SettingsDialog>(columns =>
				{
					Ui.When<ColumnEditor>(editor =>
					{
						Ui.Get<ListBox>(editor, "columnList").SelectedItem = "Name";
						Ui.Get<NumericUpDown>(editor, "pieceUpDown").Value = 2;
						Ui.Click(editor, "okButton");
					});
					Ui.Click(columns, "addColumnButton");
					Ui.When<LinkEditor>(editor =>
					{
						editor.SetLink("-");
						Ui.Click(editor, "okButton");
					});
					Ui.Click(columns, "addLinkButton");
					Ui.Click(columns, "okButton");
				});
				Ui.Click(page, "addButton");
				Ui.Click(page, "okButton");
			});
			Ui.Click(dialog, "newButton");
			ListBox list = Ui.Get<ListBox>(dialog, "companyList");
			Assert.Equal("name", ((RecordEditor)list.SelectedItem).Name);
			Ui.Click(dialog, "okButton");
		});
		Ui.Click(form, "btnCompany");
		Assert.Equal("name", Ui.Get<TextBox>(form, "tb_Company").Text);
		Assert.Equal("fileName", Ui.Get<TextBox>(form, "tb_pathFile").Text);
		RecordEditor record = new RecordEditor(form.GetContext(), Guid.Empty);
		Assert.True(record.LoadRecord(form.GetContext().LoadSettings().CompanyID));
		Assert.Equal(new[] { "separator", "prefix", "suffix", "header", "footer" }, new[] { record.Separator, record.Prefix, record.Suffix, record.Header, record.Footer });
		DataRow row = ((DataTable)record.Records.DataSource).Rows.Cast<DataRow>().Single();
		Assert.Equal("Name:2" + StringResources.GetString(1760105155) + Codec.ValueCodec.Encode("-"), row[0]);
		Assert.Equal("Name (2)" + StringResources.GetString(1760105179) + Codec.ValueCodec.Encode("-"), row[1]);
		Assert.Equal(1, row[4]);
		form.Close();
	}

	[Fact]
	public void EditAndCopy_ChangeOnlyTheirOwnFile()
	{
		string dir = Ui.Project();
		RecordEditor first = Templates.Save(new AppHost(new[] { dir }), "First", "Code", "Name");
		MainForm form = Ui.Start(dir);
		Ui.When<KeyActivator>(dialog =>
		{
			Ui.Get<ListBox>(dialog, "companyList").SelectedIndex = 0;
			Ui.When<PageEditDialog>(page =>
			{
				Ui.Get<TextBox>(page, "nameTextBox").Text = "Edited";
				Ui.Click(page, "okButton");
			});
			Ui.Click(dialog, "editButton");
			Ui.When<PageEditDialog>(page =>
			{
				Assert.Equal(2, Ui.Get<DataGridView>(page, "grid").Rows.Count);
				Ui.Get<TextBox>(page, "nameTextBox").Text = "Copy";
				Ui.Click(page, "removeButton");
				Ui.Click(page, "okButton");
			});
			Ui.Click(dialog, "copyButton");
			Assert.Equal(new[] { "Copy", "Edited" }, Ui.Get<ListBox>(dialog, "companyList").Items.Cast<RecordEditor>().Select(r => r.Name).OrderBy(n => n));
			Ui.Click(dialog, "cancelButton");
		});
		Ui.Click(form, "btnCompany");
		RecordEditor edited = new RecordEditor(form.GetContext(), Guid.Empty);
		Assert.True(edited.LoadRecord(first.Id));
		Assert.Equal("Edited", edited.Name);
		Assert.Equal(2, edited.Records.Count);
		Assert.Equal(2, Directory.GetFiles(dir).Length);
		form.Close();
	}
}
