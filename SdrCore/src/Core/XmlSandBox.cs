/*
 * Saves objects to XML and loads them back by reflection. FieldsXml writes each public instance
 * field of type string, bool, int or List<string> as an element named after the field, and reads
 * elements back into fields of the same name. Fields of other types are passed over. ProjectFile
 * therefore writes its nested FormSettingsModel itself under a settings element. SettingsFile puts
 * the Preferences fields under a settings root.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Xml;
using CoreWrapper.Model;

namespace CoreWrapper.XmlSandBox
{
	/// <summary>Reads and writes an object's public string, bool and int fields as XML elements.</summary>
	public static class FieldsXml
	{
		public static void write(XmlWriter w, object o)
		{
			foreach (FieldInfo f in o.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
			{
				object v = f.GetValue(o);
				if (v is List<string>)
				{
					w.WriteStartElement(f.Name);
					// A list becomes one element holding an item element for each entry.
					foreach (string s in (List<string>)v) w.WriteElementString("item", s);
					w.WriteEndElement();
				}
				else if (v is string || v is bool || v is int)
				{
					// Values are written with the invariant culture. A bool comes out as True or
					// False, which Convert.ChangeType reads back.
					w.WriteElementString(f.Name, Convert.ToString(v, System.Globalization.CultureInfo.InvariantCulture));
				}
			}
		}

		public static void read(XmlElement parent, object o)
		{
			// A missing element, such as a project without settings, leaves every field at its
			// default.
			if (parent == null) return;
			foreach (XmlNode n in parent.ChildNodes)
			{
				FieldInfo f = o.GetType().GetField(n.Name, BindingFlags.Public | BindingFlags.Instance);
				// Elements that match no field are skipped, and fields that have no element keep
				// their current values.
				if (f == null) continue;
				if (f.FieldType == typeof(List<string>))
				{
					List<string> l = new List<string>();
					// Each child's text is taken whatever the child is named.
					foreach (XmlNode i in n.ChildNodes) l.Add(i.InnerText);
					f.SetValue(o, l);
				}
				else if (f.FieldType == typeof(string) || f.FieldType == typeof(bool) || f.FieldType == typeof(int))
				{
					// Text that does not fit the field type, such as "abc" in an int field, throws
					// FormatException to the caller.
					f.SetValue(o, Convert.ChangeType(n.InnerText, f.FieldType, System.Globalization.CultureInfo.InvariantCulture));
				}
			}
		}

		public static XmlWriter create(string file)
		{
			Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(file)));
			return XmlWriter.Create(file, new XmlWriterSettings { Indent = true });
		}
	}

	/// <summary>The settings file: the preferences and the recent projects.</summary>
	public static class SettingsFile
	{
		public static void read(Preferences p, string file)
		{
			// A missing or malformed file leaves the preferences as they are. Errors other than
			// XmlException still reach the caller.
			if (!File.Exists(file)) return;
			XmlDocument doc = new XmlDocument();
			try { doc.Load(file); }
			catch (XmlException) { return; }
			FieldsXml.read(doc.DocumentElement, p);
		}

		public static void write(Preferences p, string file)
		{
			using (XmlWriter w = FieldsXml.create(file))
			{
				w.WriteStartElement("settings");
				FieldsXml.write(w, p);
				w.WriteEndElement();
			}
		}
	}

	/// <summary>A project (.fb): what the page gives back, the theme and the form settings.</summary>
	public class ProjectFile
	{
		public string html = "", counters = "", validation = "", paymentsRules = "", imagesApplied = "", theme = "";
		public FormSettingsModel settings = new FormSettingsModel();

		public static ProjectFile read(string file)
		{
			XmlDocument doc = new XmlDocument();
			doc.Load(file);
			// Any well-formed XML with another root is rejected here, so openProjectOK shows its
			// wrong-project alert.
			if (doc.DocumentElement.Name != "project") throw new XmlException("not a project: " + file);
			ProjectFile p = new ProjectFile();
			FieldsXml.read(doc.DocumentElement, p);
			// The first FieldsXml.read also meets this settings element, but skips it because
			// ProjectFile.settings is not a simple field.
			FieldsXml.read((XmlElement)doc.DocumentElement.SelectSingleNode("settings"), p.settings);
			return p;
		}

		public void write(string file)
		{
			using (XmlWriter w = FieldsXml.create(file))
			{
				w.WriteStartElement("project");
				FieldsXml.write(w, this);
				w.WriteStartElement("settings");
				FieldsXml.write(w, settings);
				w.WriteEndElement();
				w.WriteEndElement();
			}
		}
	}
}
