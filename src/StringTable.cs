/*
 * Holds the program's fixed strings, one getter per string, each returning a literal: control
 * names, captions, message pieces, file names, dialog filters and SQL. Callers join the pieces
 * themselves, so a message the tests expect is several getters put together, and the test harness
 * reaches some getters by building their names at run time.
 */
namespace Resources
{
	public static class StringTable
	{
		/// <summary>
		/// ConfigLoader.AbridgeString puts this in front of a shortened path and counts its three
		/// characters against the allowed length.
		/// </summary>
		public static string GetString1() { return "..."; }
		/// <summary>
		/// ConfigLoader.ConvertConfAsXml2Str writes this as every line end, and the tests compare
		/// the shown config text against CR LF exactly.
		/// </summary>
		public static string GetString2() { return "\r\n"; }
		/// <summary>
		/// GetString3 to GetString6 name ViewConfDialog's text box, its button, the button caption
		/// and the form.
		/// </summary>
		public static string GetString3() { return "txtConf"; }
		public static string GetString4() { return "btnClose"; }
		public static string GetString5() { return "Close"; }
		public static string GetString6() { return "ViewConfDialog"; }
		public static string GetString7() { return "gbConfInfo"; }
		/// <summary>
		/// DBSettingsDialog takes its names and captions from getters between here and GetString22,
		/// skipping some; the tests find its boxes by type, not by these names.
		/// </summary>
		public static string GetString8() { return "lblUserID"; }
		public static string GetString9() { return "User:"; }
		public static string GetString10() { return "txtUserID"; }
		public static string GetString11() { return "lblDescription"; }
		public static string GetString12() { return "lblPassword"; }
		public static string GetString13() { return "lblFilePathOfConf"; }
		public static string GetString14() { return "Password:"; }
		public static string GetString15() { return "txtPassword"; }
		public static string GetString16() { return "btnOK"; }
		public static string GetString17() { return "OK"; }
		public static string GetString18() { return "btnCancel"; }
		/// <summary>
		/// Font family for both dialogs, at 9 points.
		/// </summary>
		public static string GetString19() { return "Microsoft Sans Serif"; }
		public static string GetString20() { return "$this.Icon"; }
		public static string GetString21() { return "Cancel"; }
		public static string GetString22() { return "DBSettingsDialog"; }
		public static string GetString23() { return "Version"; }
		public static string GetString24() { return "Config file loaded: "; }
		public static string GetString25() { return "The chosen file "; }
		public static string GetString26() { return " could not be read as an XML config file."; }
		public static string GetString27() { return "Config file error: "; }
		public static string GetString28() { return "-"; }
		public static string GetString29() { return ""; }
		public static string GetString30() { return "(none)"; }
		public static string GetString31() { return "The versions match."; }
		public static string GetString32() { return "The versions differ, or a side is not loaded."; }
		public static string GetString33() { return "No config file is loaded. Choose one first."; }
		public static string GetString34() { return "View config file"; }
		/// <summary>
		/// GetString35 to GetString46 are the twelve required files. Harness.NewRoot calls them by
		/// building the names GetString35 up to GetString46 and appends each value straight onto a
		/// folder path, so each needs its leading slash, and inserting, removing or renumbering a
		/// getter here changes which files the tests create; StartTests leaves out index 6, which
		/// is GetString41.
		/// </summary>
		public static string GetString35() { return "/VersionViewer.exe.config"; }
		public static string GetString36() { return "/FirebirdSql.Data.FirebirdClient.dll"; }
		public static string GetString37() { return "/Microsoft.Bcl.HashCode.dll"; }
		public static string GetString38() { return "/System.Buffers.dll"; }
		public static string GetString39() { return "/System.Collections.Immutable.dll"; }
		public static string GetString40() { return "/System.Formats.Nrbf.dll"; }
		public static string GetString41() { return "/System.Memory.dll"; }
		public static string GetString42() { return "/System.Numerics.Vectors.dll"; }
		public static string GetString43() { return "/System.Reflection.Metadata.dll"; }
		public static string GetString44() { return "/System.Resources.Extensions.dll"; }
		public static string GetString45() { return "/System.Runtime.CompilerServices.Unsafe.dll"; }
		public static string GetString46() { return "/System.Threading.Tasks.Extensions.dll"; }
		/// <summary>
		/// This, the full path of the absent file and GetString48 make the message StartTests
		/// expects.
		/// </summary>
		public static string GetString47() { return "Required file "; }
		public static string GetString48() { return " was not found. The program will close."; }
		public static string GetString49() { return "Missing file"; }
		public static string GetString50() { return "Choose or drop a .conf file and a .fdb file."; }
		public static string GetString51() { return "View the loaded config file"; }
		public static string GetString52() { return "Database login"; }
		/// <summary>
		/// The tests expect the prompt text Found, then the parent of the current folder, a slash,
		/// system.conf and the question, so these pieces must join to exactly that. Equal values
		/// such as the two "../" come from separate getters, so editing one leaves the other as it
		/// was.
		/// </summary>
		public static string GetString53() { return "../"; }
		public static string GetString54() { return "Found "; }
		public static string GetString55() { return "/"; }
		public static string GetString56() { return ". Load this config file?"; }
		public static string GetString57() { return "Default config file: "; }
		public static string GetString58() { return "/"; }
		public static string GetString59() { return "The file "; }
		public static string GetString60() { return "No config file is loaded."; }
		public static string GetString61() { return "../"; }
		public static string GetString62() { return "/"; }
		public static string GetString63() { return ". Load this database?"; }
		public static string GetString64() { return "Default database: "; }
		public static string GetString65() { return "/"; }
		/// <summary>
		/// Harness.MakeDatabase uses the same client library name and creates the VERSION_INFO
		/// table this query reads, with a single row.
		/// </summary>
		public static string GetString66() { return "fbclient"; }
		public static string GetString67() { return "UTF8"; }
		public static string GetString68() { return "SELECT VERSION FROM VERSION_INFO"; }
		public static string GetString69() { return "\\s"; }
		public static string GetString70() { return ""; }
		/// <summary>
		/// With the file name and GetString72 this gives the status Database loaded: product.fdb.
		/// with its closing full stop.
		/// </summary>
		public static string GetString71() { return "Database loaded: "; }
		public static string GetString72() { return "."; }
		public static string GetString73() { return "The version could not be read from "; }
		/// <summary>
		/// A bare LF, not GetString2's CR LF; DatabaseTests matches the error text with this LF in
		/// it.
		/// </summary>
		public static string GetString74() { return ".\nCheck that "; }
		public static string GetString75() { return " holds the VERSION_INFO table and that the login is right."; }
		public static string GetString76() { return "Database error: "; }
		public static string GetString77() { return "Database "; }
		public static string GetString78() { return " is not loaded."; }
		/// <summary>
		/// Drops are judged by these extensions; the DragEnter tests show a .txt file refused.
		/// </summary>
		public static string GetString79() { return ".conf"; }
		public static string GetString80() { return ".fdb"; }
		public static string GetString81() { return "picReplaceVersionIcon"; }
		public static string GetString82() { return "lblDescription.Text"; }
		public static string GetString83() { return "Version Viewer"; }
		public static string GetString84() { return "gbDBInfo"; }
		public static string GetString85() { return "Config file"; }
		public static string GetString86() { return "btnChooseConfFile"; }
		public static string GetString87() { return "btnViewConfFile"; }
		public static string GetString88() { return "Choose file..."; }
		public static string GetString89() { return "txtConfigFile"; }
		public static string GetString90() { return "txtVersionInConf"; }
		public static string GetString91() { return "File:"; }
		public static string GetString92() { return "lblVersionInConf"; }
		public static string GetString93() { return "gbControl"; }
		public static string GetString94() { return "Database"; }
		public static string GetString95() { return "btnDBSettings"; }
		public static string GetString96() { return "btnChooseDBFile"; }
		public static string GetString97() { return "lblFilePathOfDB2"; }
		public static string GetString98() { return "lblFilePathOfDB"; }
		public static string GetString99() { return "txtVersionInDB"; }
		public static string GetString100() { return "stsInfo"; }
		public static string GetString101() { return "lblInfo"; }
		public static string GetString102() { return "conf"; }
		public static string GetString103() { return "system.conf"; }
		/// <summary>
		/// Open-dialog filters in the OpenFileDialog description|pattern form.
		/// </summary>
		public static string GetString104() { return "Config files (*.conf)|*.conf"; }
		public static string GetString105() { return "Choose a config file"; }
		public static string GetString106() { return "fdb"; }
		public static string GetString107() { return "system.fdb"; }
		public static string GetString108() { return "Firebird databases (*.fdb)|*.fdb"; }
		public static string GetString109() { return "Choose a database file"; }
		public static string GetString110() { return "picCompResults"; }
		public static string GetString111() { return "Form1"; }
		public static string GetString112() { return "SYSDBA"; }
		public static string GetString113() { return "masterkey"; }
	}
}
