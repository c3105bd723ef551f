using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

public class StartTests
{
	[Fact]
	public void StartOnNewFolder_CreatesItAndShowsMainWindow()
	{
		string dir = Path.Combine(Ui.Project(), "new");
		MainForm form = Ui.Start(dir);
		Assert.True(Directory.Exists(dir));
		Assert.True(form.Visible);
		Assert.Equal(5, Ui.Get<ToolStrip>(form, "toolStrip").Items.Count);
		Assert.Equal(StringResources.Item(Str_Resources.REP_NoCompany_label), Ui.Get<TextBox>(form, "tb_Company").Text);
		Assert.Equal(string.Format(StringResources.Item(Str_Resources.REP_Status_LicenseKey_1), ""), Ui.Get<ToolStripStatusLabel>(form, "tsLicenseKey").Text);
		Assert.False(string.IsNullOrEmpty(Ui.Get<Label>(form, "lbl_App").Text));
		form.Close();
	}

	[Fact]
	public void StartOnFolderThatCantBeCreated_SaysSoAndEndsWithoutWindow()
	{
		string dir = Path.Combine(Ui.Project("file", ""), "file", "new");
		MainForm form = Ui.Start(dir);
		Assert.StartsWith(string.Format(StringResources.Item(Str_Resources.REP_ERROR_CANT_CREATE_PROJECT_DIR), dir, ""), Assert.Single(Ui.Messages));
		Assert.False(form.Visible);
	}

	[Fact]
	public void StartWithoutFolder_EndsWithoutWindow()
	{
		string cwd = Environment.CurrentDirectory;
		Environment.CurrentDirectory = Ui.Project();
		Form[] before = Application.OpenForms.Cast<Form>().ToArray();
		try
		{
			typeof(AppHost).Assembly.EntryPoint.Invoke(null, new object[] { new string[0] });
			Assert.Empty(Directory.GetFiles(Environment.CurrentDirectory));
			Assert.DoesNotContain(Application.OpenForms.Cast<Form>(), f => f.Visible && !before.Contains(f));
		}
		finally
		{
			Environment.CurrentDirectory = cwd;
		}
	}

	[Fact]
	public void EveryNamedResourceHasText()
	{
		foreach (Str_Resources key in Enum.GetValues(typeof(Str_Resources)))
		{
			Assert.False(string.IsNullOrEmpty(StringResources.Item(key)), key.ToString());
		}
	}

	[Fact]
	public void BevelPanel_DrawsShadowThenHighlightOnItsEdges()
	{
		foreach (BevelEdge edge in new[] { BevelEdge.Bottom, BevelEdge.All })
		{
			BevelPanel panel = new BevelPanel { Edge = edge, ShadowColor = Color.Red, HighlightColor = Color.Blue, BackColor = Color.White, Size = new Size(20, 10) };
			using (Bitmap bitmap = new Bitmap(20, 10))
			{
				panel.DrawToBitmap(bitmap, new Rectangle(0, 0, 20, 10));
				Assert.Equal(Color.Red.ToArgb(), bitmap.GetPixel(5, 8).ToArgb());
				Assert.Equal(Color.Blue.ToArgb(), bitmap.GetPixel(5, 9).ToArgb());
				Assert.Equal(edge == BevelEdge.All ? Color.Red.ToArgb() : Color.White.ToArgb(), bitmap.GetPixel(5, 0).ToArgb());
			}
		}
	}
}
