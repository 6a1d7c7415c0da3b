using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;

namespace CoreWrapper
{
	/// <summary>
	/// A theme file (.fbt): XML holding the theme's display name, type (responsive or standard),
	/// CSS, plug-in lists and a PNG thumbnail.
	/// </summary>
	public class ThemeFile
	{
		public string displayName = "", type = "", css = "", jsPlugins = "", cssPlugins = "";
		public byte[] thumbnail = new byte[0];

		/// <summary>Null for a file that is not a theme.</summary>
		public static ThemeFile read(string path)
		{
			try
			{
				XmlDocument doc = new XmlDocument();
				doc.Load(path);
				XmlElement root = doc.DocumentElement;
				if (root.Name != "theme") return null;
				ThemeFile t = new ThemeFile();
				t.displayName = root.GetAttribute("displayName");
				t.type = root.GetAttribute("type");
				t.css = text(root, "css");
				t.jsPlugins = text(root, "jsPlugins");
				t.cssPlugins = text(root, "cssPlugins");
				t.thumbnail = Convert.FromBase64String(text(root, "thumbnail"));
				return t;
			}
			catch (Exception)
			{
				return null;
			}
		}

		private static string text(XmlElement root, string name)
		{
			XmlNode n = root.SelectSingleNode(name);
			return n == null ? "" : n.InnerText.Trim();
		}
	}

	/// <summary>The shipped themes and the user's imported ones, and their unpacked thumbnails.</summary>
	public class ThemeStore
	{
		private readonly string _shipped, _imported, _thumbs;

		public ThemeStore(string shipped, string imported, string thumbs)
		{
			_shipped = shipped;
			_imported = imported;
			_thumbs = thumbs;
		}

		public string thumbsPath { get { return _thumbs; } }

		/// <summary>The file of a theme named like "Name.fbt": an imported one before a shipped one.</summary>
		public string path(string themeName)
		{
			string p = Path.Combine(_imported, themeName);
			return File.Exists(p) ? p : Path.Combine(_shipped, themeName);
		}

		public List<string> all()
		{
			SortedSet<string> names = new SortedSet<string>(StringComparer.OrdinalIgnoreCase);
			foreach (string dir in new[] { _shipped, _imported })
			{
				if (Directory.Exists(dir))
					foreach (string f in Directory.GetFiles(dir, "*.fbt")) names.Add(Path.GetFileName(f));
			}
			return new List<string>(names);
		}

		/// <summary>Unpacks every theme's thumbnail to thumbs\name\thumb.png.</summary>
		public void initThemes()
		{
			foreach (string name in all()) unpack(name, ThemeFile.read(path(name)));
		}

		public void unpack(string themeName, ThemeFile t)
		{
			if (t == null) return;
			string dir = Path.Combine(_thumbs, Path.GetFileNameWithoutExtension(themeName));
			Directory.CreateDirectory(dir);
			File.WriteAllBytes(Path.Combine(dir, "thumb.png"), t.thumbnail);
		}

		/// <summary>Copies a valid theme file into the user's themes; false for a file that is not a theme.</summary>
		public bool import(string file)
		{
			ThemeFile t = ThemeFile.read(file);
			if (t == null) return false;
			Directory.CreateDirectory(_imported);
			string name = Path.GetFileName(file);
			string target = Path.Combine(_imported, name);
			if (!string.Equals(Path.GetFullPath(file), Path.GetFullPath(target), StringComparison.OrdinalIgnoreCase))
				File.Copy(file, target, true);
			unpack(name, t);
			return true;
		}

		public string type(string themeName)
		{
			ThemeFile t = ThemeFile.read(path(themeName));
			return t == null ? "" : t.type;
		}

		public string displayName(string themeName)
		{
			ThemeFile t = ThemeFile.read(path(themeName));
			return t == null ? Path.GetFileNameWithoutExtension(themeName) : t.displayName;
		}

		public bool foundForType(string themeType)
		{
			foreach (string name in all()) if (type(name) == themeType) return true;
			return false;
		}
	}
}
