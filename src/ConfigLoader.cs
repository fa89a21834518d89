using System.IO;
using System.Xml;
using StringTable = Resources.StringTable;

namespace VersionViewer
{
	public static class ConfigLoader
	{
		/// <summary>
		/// The config file as an XML document, or null when it cannot be read or is not
		/// well-formed XML.
		/// </summary>
		public static XmlDocument GetConfAsXmlStruct(string path)
		{
			try
			{
				var xml = new XmlDocument();
				xml.Load(path);
				return xml;
			}
			catch
			{
				return null;
			}
		}

		/// <summary>
		/// The document as indented text with CR LF line ends, for a multi-line text box.
		/// </summary>
		public static string ConvertConfAsXml2Str(XmlDocument xml)
		{
			var settings = new XmlWriterSettings
			{
				Indent = true,
				NewLineChars = StringTable.GetString2(),
				NewLineHandling = NewLineHandling.Replace,
				OmitXmlDeclaration = true
			};
			using (var text = new StringWriter())
			{
				using (var writer = XmlWriter.Create(text, settings))
					xml.Save(writer);
				return text.ToString();
			}
		}

		/// <summary>
		/// The text as it is when it fits in length characters; else its last characters behind
		/// a leading ellipsis, length characters in all, so that the file name stays visible.
		/// </summary>
		public static string AbridgeString(string text, int length)
		{
			if (text.Length <= length)
				return text;
			var ellipsis = StringTable.GetString1();
			return ellipsis + text.Substring(text.Length - (length - ellipsis.Length));
		}
	}
}
