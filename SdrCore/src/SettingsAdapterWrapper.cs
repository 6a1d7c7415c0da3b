/*
 * Wraps a native SettingsAdapter that is set through registerAdapter after construction, and
 * forwards recent-project calls and reads and writes of preference flags to Module1 with _sa.
 * registerAdapter must be called before any forwarding method, because the constructor leaves _sa
 * null. DestroyNative and Dispose(true) each destroy and then delete the adapter and reset _sa to
 * null, so a second release finds null and does nothing.
 */
using System;
using System.Runtime.InteropServices;

/// <summary>
/// Unlike FormSettingsAdapterWrapper, this takes ownership: Dispose runs destroySettingsAdapter and
/// deletes the registered adapter, so nothing else may free it.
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
		// The null check makes release repeatable, covering both an adapter that was never
		// registered and one that has already been freed.
		if (_sa != null)
		{
			Module1.destroySettingsAdapter(_sa);
			Module1.delete(_sa);
		}
		_sa = null;
	}

	public unsafe void registerAdapter(SettingsAdapter* sa)
	{
		// The pointer is stored as given, with no copy, and is later destroyed and deleted by this
		// wrapper.
		_sa = sa;
	}

	public unsafe int numRecentProjects()
	{
		// Returns the count from the native adapter as is; delRecentProject takes a project id
		// rather than a list position.
		return Module1.numRecentProjects(_sa);
	}

	public unsafe void delRecentProject(int id_project)
	{
		Module1.delRecentProject(_sa, id_project);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	public unsafe bool showAlertPreview()
	{
		return Module1.showAlertPreview(_sa);
	}

	public unsafe void setShowAlertPreview([MarshalAs(UnmanagedType.U1)] bool show)
	{
		Module1.setShowAlertPreview(_sa, show);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	public unsafe bool showAlreadySavedMessage()
	{
		return Module1.showAlreadySavedMessage(_sa);
	}

	public unsafe void setShowAlreadySavedMessage([MarshalAs(UnmanagedType.U1)] bool show)
	{
		Module1.setShowAlreadySavedMessage(_sa, show);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	public unsafe bool getLoggingActivated()
	{
		return Module1.loggingActivated(_sa);
	}

	public unsafe void setLoggingActivated([MarshalAs(UnmanagedType.U1)] bool activated)
	{
		Module1.setLoggingActivated(_sa, activated);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	public unsafe bool showResponsiveTheme()
	{
		return Module1.showResponsiveTheme(_sa);
	}

	public unsafe void setShowResponsiveTheme([MarshalAs(UnmanagedType.U1)] bool show)
	{
		Module1.setShowResponsiveTheme(_sa, show);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	public unsafe bool loadLastSDriveCredentials()
	{
		return Module1.loadLastSDriveCredentials(_sa);
	}

	public unsafe void setLoadLastSDriveCredentials([MarshalAs(UnmanagedType.U1)] bool load)
	{
		Module1.setLoadLastSDriveCredentials(_sa, load);
	}

	protected unsafe virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool managed)
	{
		// Only the true path frees the adapter; false leaves _sa and the native object untouched.
		if (managed)
		{
			if (_sa != null)
			{
				Module1.destroySettingsAdapter(_sa);
				Module1.delete(_sa);
			}
			_sa = null;
		}
	}

	public void Dispose()
	{
		Dispose(managed: true);
		// The native release runs before finalization is suppressed.
		GC.SuppressFinalize(this);
	}
}
