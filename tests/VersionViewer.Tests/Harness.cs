using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using FirebirdSql.Data.FirebirdClient;
using VersionViewer;
using Xunit;
using StringTable = Resources.StringTable;

// Form1 keeps its state in statics and reads the current folder: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class Harness
{
	/// <summary>
	/// A fresh folder whose "out" child becomes the current folder, holding the twelve required
	/// files (empty) but the one at index missing; the folder itself is where the default files
	/// go. Form1's statics are set back to their first values.
	/// </summary>
	public static string NewRoot(int missing = -1)
	{
		var root = Path.Combine(Path.GetTempPath(), "vvtest", Guid.NewGuid().ToString("N"));
		var output = Path.Combine(root, "out");
		Directory.CreateDirectory(output);
		for (var n = 0; n < 12; n++)
			if (n != missing)
				File.WriteAllText(output + (string)typeof(StringTable).GetMethod("GetString" + (35 + n)).Invoke(null, null), "");
		Directory.SetCurrentDirectory(output);
		typeof(Form1).TypeInitializer.Invoke(null, null);
		return root;
	}

	/// <summary>Form1 as Program creates it, shown so that its Load runs.</summary>
	public static Form1 Start()
	{
		var form = new Form1();
		form.Show();
		return form;
	}

	/// <summary>
	/// Runs action while a UI timer answers every modal dialog it opens; returns each dialog's
	/// title and, for a message box, its text.
	/// </summary>
	public static List<string> Answering(DialogResult answer, Action action, Action<Form> onDialog = null)
	{
		var seen = new List<string>();
		Form pending = null;
		using (var timer = new Timer { Interval = 250 })
		{
			timer.Tick += (s, e) =>
			{
				// Act on the second sighting: Mono's file dialog is still filling itself at first.
				var dialog = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal);
				if (dialog != pending || dialog == null)
				{
					pending = dialog;
					return;
				}
				pending = null;
				var text = dialog.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
				seen.Add(dialog.Text + "|" + (text == null ? null : text.GetValue(dialog)));
				if (onDialog != null)
					onDialog(dialog);
				var button = answer == DialogResult.OK ? dialog.AcceptButton : answer == DialogResult.Cancel ? dialog.CancelButton : null;
				if (button != null)
					button.PerformClick();
				else
					dialog.DialogResult = answer;
			};
			timer.Start();
			action();
		}
		return seen;
	}

	public static T Get<T>(Form1 form, string field)
	{
		return (T)typeof(Form1).GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
	}

	public static void Raise(Form1 form, string handler, EventArgs args)
	{
		typeof(Form1).GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, new object[] { form, args });
	}

	/// <summary>Picks path in the open dialog that handler shows, and presses its Open button.</summary>
	public static List<string> Choose(Form1 form, string dialogField, string handler, string path)
	{
		Get<OpenFileDialog>(form, dialogField).FileName = path;
		return Answering(DialogResult.OK, () => Raise(form, handler, EventArgs.Empty));
	}

	public static DragEventArgs Drag(params string[] files)
	{
		return new DragEventArgs(new DataObject(DataFormats.FileDrop, files), 0, 0, 0, DragDropEffects.Copy, DragDropEffects.None);
	}

	public static string Text(Form1 form, string label)
	{
		return Get<Label>(form, label).Text;
	}

	public static string Tip(Form1 form, string control)
	{
		return Get<ToolTip>(form, "tipControls").GetToolTip(Get<Control>(form, control));
	}

	public static void AssertMark(Form1 form, bool match)
	{
		var expected = (Bitmap)(match ? StatusImages.GetAcceptImage() : StatusImages.GetCancelImage());
		Assert.Equal(expected.GetPixel(8, 8), ((Bitmap)Get<PictureBox>(form, "picCompResults").Image).GetPixel(8, 8));
		Assert.Equal(match ? "The versions match." : "The versions differ, or a side is not loaded.", Tip(form, "picCompResults"));
	}

	public static string WriteConf(string folder, string name, string version)
	{
		var path = Path.Combine(folder, name);
		File.WriteAllText(path, "<Config><Name>Product</Name><Version>" + version + "</Version></Config>");
		return path;
	}

	/// <summary>
	/// A Firebird database made from src/schema.sql, holding version. Its connection stays open:
	/// Firebird 3's embedded engine can hang when a process attaches a database again after the
	/// last attachment to it has closed, so none of Form1's reads may be the last one.
	/// </summary>
	public static string MakeDatabase(string folder, string name, string version)
	{
		var path = Path.Combine(folder, name);
		var connectionString = new FbConnectionStringBuilder
		{
			UserID = "SYSDBA",
			Database = path,
			ServerType = FbServerType.Embedded,
			ClientLibrary = "fbclient",
			Pooling = false
		}.ToString();
		FbConnection.CreateDatabase(connectionString);
		var connection = new FbConnection(connectionString);
		connection.Open();
		OpenDatabases.Add(connection);
		var schema = File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "schema.sql"));
		new FbCommand(schema.Trim().TrimEnd(';'), connection).ExecuteNonQuery();
		var insert = new FbCommand("INSERT INTO VERSION_INFO (VERSION) VALUES (@version)", connection);
		insert.Parameters.Add("@version", version);
		insert.ExecuteNonQuery();
		return path;
	}

	static readonly List<FbConnection> OpenDatabases = new List<FbConnection>();
}
