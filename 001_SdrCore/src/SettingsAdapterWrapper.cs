using System;
using System.Runtime.InteropServices;

/// <summary>
/// Unlike FormSettingsAdapterWrapper, this takes ownership: Dispose runs bel and deletes the
/// registered adapter, so nothing else may free it.
/// </summary>
public class SettingsAdapterWrapper : IDisposable
{
	private unsafe SettingsAdapter *_sa;

	public unsafe SettingsAdapterWrapper()
	{
		_sa = null;
	}

	private unsafe void DestroyNative()
	{
		SettingsAdapter *obj = _sa;
		if (obj != null)
		{
			SettingsAdapter *value = obj;
			Module1.bel(value);
			Module1.delete((void *)value);
		}
		// Cleared even when already null, so repeated calls do nothing.
		_sa = null;
	}

	/// <summary>
	/// Replaces the pointer. Every getter and setter below passes it straight to native code.
	/// </summary>
	public unsafe void registerAdapter(SettingsAdapter* sa)
	{
		_sa = sa;
	}

	public unsafe int numRecentProjects()
	{
		return Module1.bdv(_sa);
	}

	public unsafe void delRecentProject(int id_project)
	{
		Module1.bdz(_sa, id_project);
	}

	/// <summary>
	/// U1 marshals the bool as a single byte.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	public unsafe bool showAlertPreview()
	{
		return Module1.bea(_sa);
	}

	public unsafe void setShowAlertPreview([MarshalAs(UnmanagedType.U1)] bool show)
	{
		Module1.beb(_sa, show);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	public unsafe bool showAlreadySavedMessage()
	{
		return Module1.bec(_sa);
	}

	public unsafe void setShowAlreadySavedMessage([MarshalAs(UnmanagedType.U1)] bool show)
	{
		Module1.bed(_sa, show);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	public unsafe bool getLoggingActivated()
	{
		return Module1.bee(_sa);
	}

	public unsafe void setLoggingActivated([MarshalAs(UnmanagedType.U1)] bool activated)
	{
		Module1.bef(_sa, activated);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	public unsafe bool showResponsiveTheme()
	{
		return Module1.beg(_sa);
	}

	public unsafe void setShowResponsiveTheme([MarshalAs(UnmanagedType.U1)] bool show)
	{
		Module1.beh(_sa, show);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	public unsafe bool loadLastSDriveCredentials()
	{
		return Module1.bei(_sa);
	}

	public unsafe void setLoadLastSDriveCredentials([MarshalAs(UnmanagedType.U1)] bool load)
	{
		Module1.bej(_sa, load);
	}

	protected unsafe virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool managed)
	{
		if (managed)
		{
			SettingsAdapter *obj = _sa;
			if (obj != null)
			{
				SettingsAdapter *value = obj;
				Module1.bel(value);
				Module1.delete((void *)value);
			}
			_sa = null;
		}
	}

	public void Dispose()
	{
		Dispose(managed: true);
		GC.SuppressFinalize(this);
	}
}
