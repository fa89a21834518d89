/*
 * Checks start-up in a fresh folder: with no default files the form shows placeholders and asks
 * nothing, and with one required file absent it names that file's full path and ends up disposed.
 */
using System.IO;
using System.Windows.Forms;
using VersionViewer;
using Xunit;

public class StartTests
{
	[Fact]
	public void StartShowsTheWindowWithPlaceholdersAndAsksNothing()
	{
		Harness.NewRoot();
		Form1 form = null;
		// Cancel would close any dialog, so an empty list shows that none appeared.
		var dialogs = Harness.Answering(DialogResult.Cancel, () => form = Harness.Start());
		using (form)
		{
			Assert.Empty(dialogs);
			Assert.True(form.Visible);
			Assert.Equal("Version Viewer", form.Text);
			Assert.StartsWith("Compares the version", Harness.Text(form, "lblDescription"));
			Assert.Equal("-", Harness.Text(form, "lblVersionInConf"));
			Assert.Equal("(none)", Harness.Text(form, "lblFilePathOfConf"));
			Assert.Equal("-", Harness.Text(form, "lblVersionInDB"));
			Assert.Equal("(none)", Harness.Text(form, "lblFilePathOfDB"));
			Harness.AssertMark(form, false);
		}
	}

	[Fact]
	public void MissingRequiredFileNamesItsPathAndCloses()
	{
		// Index 6 leaves GetString41, System.Memory.dll, out of the out folder.
		var root = Harness.NewRoot(missing: 6);
		Form1 form = null;
		var dialogs = Harness.Answering(DialogResult.OK, () => form = Harness.Start());
		Assert.Contains("Required file " + Path.Combine(root, "out") + "/System.Memory.dll was not found.", Assert.Single(dialogs));
		Assert.True(form.IsDisposed);
	}
}
