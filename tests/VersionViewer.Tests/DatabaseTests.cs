/*
 * Tests Form1's database side against real databases from Harness.MakeDatabase holding one version
 * row: reading by open dialog, by drop and at start, the error path for a file that is no
 * database, the match mark as config files change, and the login dialog's effect on the next read.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using VersionViewer;
using Xunit;

public class DatabaseTests
{
	[Fact]
	public void ChooseFileShowsVersionWithoutPaddingPathAndStatus()
	{
		var root = Harness.NewRoot();
		using (var form = Harness.Start())
		{
			var path = Harness.MakeDatabase(root, "product.fdb", "1.2.3");
			Assert.Single(Harness.Choose(form, "dlgOpenDBFile", "btnChooseDBFile_Click", path));
			Assert.Equal("1.2.3", Harness.Text(form, "lblVersionInDB"));
			Assert.Equal("..." + path.Substring(path.Length - 17), Harness.Text(form, "lblFilePathOfDB"));
			Assert.Equal(path, Harness.Tip(form, "lblFilePathOfDB"));
			// Unlike the config status, this one ends with a full stop.
			Assert.Equal("Database loaded: product.fdb.", Harness.Get<ToolStripStatusLabel>(form, "lblInfo").Text);
		}
	}

	[Fact]
	public void ChosenFileThatIsNotADatabaseGivesErrorAndPlaceholders()
	{
		var root = Harness.NewRoot();
		using (var form = Harness.Start())
		{
			var path = Path.Combine(root, "junk.fdb");
			File.WriteAllText(path, "not a database");
			var dialogs = Harness.Choose(form, "dlgOpenDBFile", "btnChooseDBFile_Click", path);
			// The message names the full path first and the bare file name after the line break.
			Assert.StartsWith("Database error: junk.fdb|The version could not be read from " + path + ".\nCheck that junk.fdb holds", dialogs.Last());
			Assert.Equal("-", Harness.Text(form, "lblVersionInDB"));
			Assert.Equal("(none)", Harness.Text(form, "lblFilePathOfDB"));
			// A failed read also reports the file as not loaded in the status bar.
			Assert.Equal("Database junk.fdb is not loaded.", Harness.Get<ToolStripStatusLabel>(form, "lblInfo").Text);
		}
	}

	[Fact]
	public void DroppedFilesSetTheMarkByTheirVersions()
	{
		var root = Harness.NewRoot();
		using (var form = Harness.Start())
		{
			var database = Harness.MakeDatabase(root, "product.fdb", "1.2.3");
			var drop = Harness.Drag(database);
			Harness.Raise(form, "Form1_DragEnter", drop);
			Assert.Equal(DragDropEffects.Copy, drop.Effect);
			Harness.Raise(form, "Form1_DragDrop", drop);
			Assert.Equal("1.2.3", Harness.Text(form, "lblVersionInDB"));
			Assert.Equal(database, Harness.Tip(form, "lblFilePathOfDB"));
			Harness.AssertMark(form, false);

			// Each new config file is compared with the database already loaded: equal strings
			// give the accept mark, 1.2.3 against 1.2.4 the cancel mark.
			Harness.Raise(form, "Form1_DragDrop", Harness.Drag(Harness.WriteConf(root, "same.conf", "1.2.3")));
			Harness.AssertMark(form, true);
			Harness.Raise(form, "Form1_DragDrop", Harness.Drag(Harness.WriteConf(root, "other.conf", "1.2.4")));
			Harness.AssertMark(form, false);
		}
	}

	[Fact]
	public void DefaultFilesAtStartAreLoadedAndCompared()
	{
		var root = Harness.NewRoot();
		Harness.WriteConf(root, "system.conf", "3.1");
		Harness.MakeDatabase(root, "system.fdb", "3.1");
		Form1 form = null;
		// Yes answers both start-up prompts, and the database prompt is the last dialog seen.
		var dialogs = Harness.Answering(DialogResult.Yes, () => form = Harness.Start());
		using (form)
		{
			Assert.Equal("Default database: system.fdb|Found " + root + "/system.fdb. Load this database?", dialogs.Last());
			Assert.Equal("3.1", Harness.Text(form, "lblVersionInDB"));
			// The default files sit in the root, the folder above the current out folder.
			Assert.Equal(root + "/system.fdb", Harness.Tip(form, "lblFilePathOfDB"));
			Harness.AssertMark(form, true);
		}
	}

	[Fact]
	public void LoginDialogSetsTheUserForTheNextRead()
	{
		var root = Harness.NewRoot();
		using (var form = Harness.Start())
		{
			var database = Harness.Drag(Harness.MakeDatabase(root, "product.fdb", "1.2.3"));
			// Types into the first box without a password character, the user box, then presses
			// OK.
			Action<string> typeUser = user => Harness.Answering(DialogResult.OK, () => Harness.Raise(form, "btnDBSettings_Click", EventArgs.Empty),
				dialog => dialog.Controls.OfType<TextBox>().First(box => box.PasswordChar == '\0').Text = user);
			typeUser("GUEST");
			Assert.Equal("GUEST", Form1.strDBUserID);
			// Cancel after typing must leave the stored user unchanged.
			Harness.Answering(DialogResult.Cancel, () => Harness.Raise(form, "btnDBSettings_Click", EventArgs.Empty),
				dialog => dialog.Controls.OfType<TextBox>().First().Text = "IGNORED");
			Assert.Equal("GUEST", Form1.strDBUserID);
			// With user GUEST the read fails; the error box is answered with OK and the label
			// falls back to the placeholder.
			var dialogs = Harness.Answering(DialogResult.OK, () => Harness.Raise(form, "Form1_DragDrop", database));
			Assert.StartsWith("Database error: product.fdb|", Assert.Single(dialogs));
			Assert.Equal("-", Harness.Text(form, "lblVersionInDB"));

			// SYSDBA, the user the database was made with, lets the same drop read the version
			// again.
			typeUser("SYSDBA");
			Harness.Raise(form, "Form1_DragDrop", database);
			Assert.Equal("1.2.3", Harness.Text(form, "lblVersionInDB"));
		}
	}
}
