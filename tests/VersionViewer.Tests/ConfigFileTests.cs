/*
 * Drives the config-file side of Form1: each test makes a fresh folder, starts the form, loads a
 * file by open dialog, drop or the start-up prompt, and checks labels, tool tips, status text, the
 * mark, and the dialogs the harness answered. Expected strings are StringTable pieces joined by
 * hand.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using VersionViewer;
using Xunit;

public class ConfigFileTests
{
	[Fact]
	public void ChooseFileShowsVersionPathAndStatus()
	{
		var root = Harness.NewRoot();
		using (var form = Harness.Start())
		{
			var path = Harness.WriteConf(root, "product.conf", "1.2.3");
			Assert.Single(Harness.Choose(form, "dlgOpenConfFile", "btnChooseConfFile_Click", path));
			Assert.Equal("1.2.3", Harness.Text(form, "lblVersionInConf"));
			// Three dots and the last 17 characters, 20 in all, is what AbridgeString gives a
			// longer path with a limit of 20; the tool tip keeps the full path.
			Assert.Equal("..." + path.Substring(path.Length - 17), Harness.Text(form, "lblFilePathOfConf"));
			Assert.Equal(path, Harness.Tip(form, "lblFilePathOfConf"));
			Assert.Equal("Config file loaded: product.conf", Harness.Get<ToolStripStatusLabel>(form, "lblInfo").Text);
			// A config file alone still gets the mismatch mark, as no database is loaded.
			Harness.AssertMark(form, false);
		}
	}

	[Fact]
	public void ChosenFileThatIsNotXmlGivesErrorAndPlaceholders()
	{
		var root = Harness.NewRoot();
		using (var form = Harness.Start())
		{
			// A good file is loaded first, so the placeholders below show that the bad file clears
			// the earlier values.
			Harness.Choose(form, "dlgOpenConfFile", "btnChooseConfFile_Click", Harness.WriteConf(root, "good.conf", "1.2.3"));
			var bad = Path.Combine(root, "bad.conf");
			File.WriteAllText(bad, "Version=1.2.3");
			var dialogs = Harness.Choose(form, "dlgOpenConfFile", "btnChooseConfFile_Click", bad);
			Assert.Equal("Config file error: bad.conf|The chosen file bad.conf could not be read as an XML config file.", dialogs.Last());
			Assert.Equal("-", Harness.Text(form, "lblVersionInConf"));
			Assert.Equal("(none)", Harness.Text(form, "lblFilePathOfConf"));
		}
	}

	[Fact]
	public void DropAcceptsOneConfFileAndLoadsIt()
	{
		var root = Harness.NewRoot();
		using (var form = Harness.Start())
		{
			var path = Harness.WriteConf(root, "product.conf", "1.2.3");
			// Two files at once and a file without the .conf extension must both be refused; the
			// .txt file is never written.
			foreach (var files in new[] { new[] { path, path }, new[] { Path.Combine(root, "product.txt") } })
			{
				var refused = Harness.Drag(files);
				Harness.Raise(form, "Form1_DragEnter", refused);
				Assert.Equal(DragDropEffects.None, refused.Effect);
			}
			var drop = Harness.Drag(path);
			Harness.Raise(form, "Form1_DragEnter", drop);
			Assert.Equal(DragDropEffects.Copy, drop.Effect);
			Harness.Raise(form, "Form1_DragDrop", drop);
			Assert.Equal("1.2.3", Harness.Text(form, "lblVersionInConf"));
			Assert.Equal(path, Harness.Tip(form, "lblFilePathOfConf"));
			Assert.Equal("Config file loaded: product.conf", Harness.Get<ToolStripStatusLabel>(form, "lblInfo").Text);
		}
	}

	[Theory]
	[InlineData(DialogResult.Yes, "2.0")]
	[InlineData(DialogResult.No, "-")]
	public void DefaultConfAtStartIsLoadedWhenAnsweredYes(DialogResult answer, string shown)
	{
		var root = Harness.NewRoot();
		Harness.WriteConf(root, "system.conf", "2.0");
		Form1 form = null;
		// The prompt appears while the form starts, so the answering timer must already be running
		// around Start.
		var dialogs = Harness.Answering(answer, () => form = Harness.Start());
		using (form)
		{
			Assert.Equal("Default config file: system.conf|Found " + root + "/system.conf. Load this config file?", Assert.Single(dialogs));
			Assert.Equal(shown, Harness.Text(form, "lblVersionInConf"));
		}
	}

	[Fact]
	public void ViewShowsTheIndentedConfOrResetsWhenNoneIsLoaded()
	{
		var root = Harness.NewRoot();
		using (var form = Harness.Start())
		{
			// With nothing loaded, View gives a message box instead of the dialog.
			var shown = Harness.Answering(DialogResult.OK, () => Harness.Raise(form, "btnViewConfFile_Click", System.EventArgs.Empty));
			Assert.Equal("View config file|No config file is loaded. Choose one first.", Assert.Single(shown));
			Assert.Equal("(none)", Harness.Text(form, "lblFilePathOfConf"));

			Harness.Raise(form, "Form1_DragDrop", Harness.Drag(Harness.WriteConf(root, "product.conf", "1.2.3")));
			TextBox box = null;
			shown = Harness.Answering(DialogResult.OK, () => Harness.Raise(form, "btnViewConfFile_Click", System.EventArgs.Empty),
				dialog => box = dialog.Controls.OfType<TextBox>().Single());
			// The title is the file name; a Form is no message box, so nothing follows the bar.
			Assert.Equal("product.conf|", Assert.Single(shown));
			Assert.True(box.ReadOnly);
			// The file was written on one line; the dialog shows it indented by two spaces, with
			// CR LF and no XML declaration.
			Assert.Equal("<Config>\r\n  <Name>Product</Name>\r\n  <Version>1.2.3</Version>\r\n</Config>", box.Text);
			Assert.Equal("1.2.3", Harness.Text(form, "lblVersionInConf"));
		}
	}

	[Fact]
	public void AbridgeStringKeepsTheEndWithinTheLength()
	{
		Assert.Equal("/data/product/a.conf", ConfigLoader.AbridgeString("/data/product/a.conf", 20));
		// Worked case: 21 characters against a limit of 19 keeps the last 16, /product/ab.conf,
		// behind the three dots.
		Assert.Equal(".../product/ab.conf", ConfigLoader.AbridgeString("/data/product/ab.conf", 19));
	}
}
