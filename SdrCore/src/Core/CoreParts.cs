using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Xml;

namespace CoreWrapper
{
	/// <summary>The core's side of the window: calls the callbacks GuiWrapper stored.</summary>
	public class GuiCore
	{
		public T get<T>() where T : class
		{
			return GuiWrapper.Instance.services.get<T>(typeof(T).Name.Substring("Callback_".Length));
		}

		public void call<T>(Action<T> action) where T : class
		{
			T d = get<T>();
			if (d != null) action(d);
		}

		public string ask<T>(Func<T, string> f) where T : class
		{
			T d = get<T>();
			return d == null ? "" : (f(d) ?? "");
		}
	}

	/// <summary>Unmanaged copies of strings for the settings blocks; a replaced string is freed.</summary>
	public static unsafe class NativeText
	{
		public static void set(ref sbyte* field, string value)
		{
			if (field != null) Marshal.FreeHGlobal((IntPtr)field);
			byte[] bytes = System.Text.Encoding.UTF8.GetBytes(value ?? "");
			IntPtr p = Marshal.AllocHGlobal(bytes.Length + 1);
			Marshal.Copy(bytes, 0, p, bytes.Length);
			((byte*)p)[bytes.Length] = 0;
			field = (sbyte*)p;
		}

		public static T* alloc<T>() where T : unmanaged
		{
			return (T*)Module1.@new((uint)sizeof(T));
		}
	}

	/// <summary>The undo and redo stacks of the page's markups.</summary>
	public class UndoStack
	{
		private readonly List<string> _undo = new List<string>();
		private readonly List<string> _redo = new List<string>();

		public bool canUndo { get { return _undo.Count > 0; } }

		public bool canRedo { get { return _redo.Count > 0; } }

		public int depth { get { return _undo.Count; } }

		public void push(string markup)
		{
			_undo.Add(markup);
			_redo.Clear();
		}

		/// <summary>Gives back the markup to restore and keeps the current one for redo.</summary>
		public string undo(string current)
		{
			if (_undo.Count == 0) return "";
			string markup = _undo[_undo.Count - 1];
			_undo.RemoveAt(_undo.Count - 1);
			_redo.Add(current);
			return markup;
		}

		public string redo(string current)
		{
			if (_redo.Count == 0) return "";
			string markup = _redo[_redo.Count - 1];
			_redo.RemoveAt(_redo.Count - 1);
			_undo.Add(current);
			return markup;
		}

		public void clear()
		{
			_undo.Clear();
			_redo.Clear();
		}
	}

	/// <summary>
	/// The add-on store's answers on paid features. This build has no store: every feature answers
	/// unpaid until a test marks it paid.
	/// </summary>
	public class AddOnStore
	{
		public const string PAYMENTS = "payments";
		public const string DATABASE = "database";
		public const string ATTACH_TO_MAIL = "attachToMail";

		private static readonly HashSet<string> _paid = new HashSet<string>();

		public bool isPaid(string feature)
		{
			lock (_paid) { return _paid.Contains(feature); }
		}

		/// <summary>Only a test's own call marks a feature paid.</summary>
		internal static void markPaidForTest(string feature)
		{
			lock (_paid) { _paid.Add(feature); }
		}
	}

	/// <summary>The shipped English strings, by LocalizationStringsCodesWrapper member name.</summary>
	public class Localization
	{
		private readonly Dictionary<string, string> _strings = new Dictionary<string, string>();

		public Localization(string file)
		{
			if (!File.Exists(file)) return;
			XmlDocument doc = new XmlDocument();
			doc.Load(file);
			foreach (XmlElement e in doc.DocumentElement.GetElementsByTagName("s"))
			{
				_strings[e.GetAttribute("code")] = e.InnerText;
			}
		}

		public string get(SdrCore.LocalizationStringsCodesWrapper code)
		{
			string s;
			return _strings.TryGetValue(code.ToString(), out s) ? s : code.ToString();
		}
	}
}
