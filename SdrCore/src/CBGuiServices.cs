using System.Collections.Generic;
using System.Runtime.InteropServices;

/// <summary>
/// Holds the window's function pointers that GuiWrapper's setters store, by callback name; the
/// core's Gui turns each back into a delegate of the same signature.
/// </summary>
public class CBGuiServices
{
	private readonly Dictionary<string, System.IntPtr> _pointers = new Dictionary<string, System.IntPtr>();

	internal unsafe void set(string name, void* f)
	{
		lock (_pointers) { _pointers[name] = (System.IntPtr)f; }
	}

	internal T get<T>(string name) where T : class
	{
		System.IntPtr p;
		lock (_pointers)
		{
			if (!_pointers.TryGetValue(name, out p) || p == System.IntPtr.Zero) return null;
		}
		System.Delegate d = Marshal.GetDelegateForFunctionPointer(p, typeof(T));
		// Mono hands back the window's own delegate for a pointer made from a managed one; it is
		// rebound to the core's delegate type of the same signature.
		if (!(d is T)) d = System.Delegate.CreateDelegate(typeof(T), d.Target, d.Method);
		return (T)(object)d;
	}
}
