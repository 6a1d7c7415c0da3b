/*
 * Forwards project, theme, export, undo, template and publishing requests to Module1 entry points,
 * handing over the native ProjectManager in _pm either directly or through an object fetched from
 * it by axw or redTemplates. Boolean results and arguments cross as one-byte values, and
 * WinAfterSave arguments are cast to the native AfterSave by numeric value. The two settings
 * adapters come back as the stored wrapper instances, while stackUndo builds a new wrapper on each
 * call. Disposing runs DestroyNative and then suppresses finalization.
 */
using System;
using System.Runtime.InteropServices;
using SdrCore;

public partial class ProjectManagerWrapper : IDisposable
{
	/// <summary>
	/// The native project manager that nearly every method below passes to Module1, so it must
	/// point to a live object before any of them is called.
	/// </summary>
	private unsafe ProjectManager *_pm;

	private unsafe FBWinFileSystem *_fileSystem;

	private unsafe Gui *_gui;

	private unsafe SettingsUI *_sets;

	/// <summary>
	/// Returned as this same instance by settingsAdapter, so every caller shares it, and disposing
	/// it from one place frees the adapter for all of them.
	/// </summary>
	private SettingsAdapterWrapper _saw;

	private FormSettingsAdapterWrapper _fsaw;

	public unsafe void newProject()
	{
		Module1.newProject(_pm);
	}

	public unsafe void openProject(int id_project)
	{
		Module1.openProject(_pm, id_project);
	}

	/// <summary>
	/// Overload without an id. The other overload passes its id to the same openProject entry.
	/// </summary>
	public unsafe void openProject()
	{
		Module1.openProject(_pm);
	}

	public unsafe void openTheme()
	{
		Module1.openTheme(_pm);
	}

	/// <summary>
	/// The enum cast keeps the underlying number, so each WinAfterSave member arrives as the
	/// AfterSave member with the same value; the two enums must stay numbered alike.
	/// </summary>
	public unsafe void saveProject(WinAfterSave after)
	{
		Module1.saveProject(_pm, (AfterSave)after);
	}

	public unsafe void saveProjectAs()
	{
		Module1.saveProjectAs(_pm);
	}

	/// <summary>
	/// The attribute marshals the result as a single byte when the method is called through
	/// interop, as on every bool method here.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	public unsafe bool isThereChanges()
	{
		return Module1.isThereChanges(_pm);
	}

	public unsafe void manualExport()
	{
		Module1.manualExport(_pm);
	}

	public unsafe void manualIFrameExport()
	{
		Module1.manualIFrameExport(_pm);
	}

	public unsafe void automatedExport()
	{
		Module1.automatedExport(_pm);
	}

	public unsafe void exportChooseDir(WinAfterSave action)
	{
		Module1.exportChooseDir(_pm, (AfterSave)action);
	}

	public unsafe void sdrivepublish()
	{
		Module1.sdrivePublish(_pm);
	}

	public unsafe void sdrivepublishOK()
	{
		Module1.sdrivePublishOK(_pm);
	}

	public unsafe void loadRecentProjects()
	{
		Module1.loadRecentProjects(_pm);
	}

	public unsafe void revertToSave()
	{
		Module1.revertToSave(_pm);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	public unsafe bool isSaved()
	{
		return Module1.isSaved(_pm);
	}

	public unsafe void initThemes()
	{
		Module1.initThemes(_pm);
	}

	public unsafe void populateThumbsThemesImages()
	{
		Module1.populateThumbsThemesImages(_pm);
	}

	public unsafe void processFileFromFileManager()
	{
		Module1.processFileFromFileManager(_pm);
	}

	/// <summary>
	/// Returns the number from awq unchanged.
	/// </summary>
	public unsafe int applicationVersion()
	{
		return Module1.awq(_pm);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	public unsafe bool isThereUndo()
	{
		return Module1.isThereUndo(_pm);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	public unsafe bool isThereRedo()
	{
		return Module1.isThereRedo(_pm);
	}

	public unsafe void cleanUndo()
	{
		Module1.cleanUndo(_pm);
	}

	public unsafe void revertBeforeSave()
	{
		Module1.revertBeforeSave(_pm);
	}

	public unsafe void disabledDatabase()
	{
		Module1.disabledDatabase(_pm);
	}

	public unsafe void disabledMailNotif()
	{
		Module1.disabledMailNotif(_pm);
	}

	public unsafe void refreshEditor()
	{
		Module1.refreshEditor(_pm);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	public unsafe bool canStoreInDatabase()
	{
		// axw is called on _pm and its result goes to atw; canAttachToMail and canEnablePayments
		// take the same path and differ only in the final call, atx or atv.
		return Module1.atw(Module1.axw(_pm));
	}

	[return: MarshalAs(UnmanagedType.U1)]
	public unsafe bool canAttachToMail()
	{
		return Module1.atx(Module1.axw(_pm));
	}

	[return: MarshalAs(UnmanagedType.U1)]
	public unsafe bool canEnablePayments()
	{
		return Module1.atv(Module1.axw(_pm));
	}

	public unsafe void CancelSDriveTransfer([MarshalAs(UnmanagedType.U1)] bool rollback)
	{
		// rollback is marshalled as one byte and passed unchanged to cancelSDriveTransfer.
		Module1.cancelSDriveTransfer(_pm, rollback);
	}

	public unsafe void RetrySDriveTransfer()
	{
		Module1.retrySDriveTransfer(_pm);
	}

	public unsafe void ReplaceSDriveForm()
	{
		Module1.replaceSDriveForm(_pm);
	}

	public StackUndoRedoWrapper stackUndo()
	{
		// Each call allocates a separate native stack that does not read _pm, so the caller owns
		// the result and must Release or Dispose it.
		return new StackUndoRedoWrapper();
	}

	public SettingsAdapterWrapper settingsAdapter()
	{
		return _saw;
	}

	public FormSettingsAdapterWrapper formSettingsAdapter()
	{
		// Like settingsAdapter, this hands out the stored instance rather than a copy.
		return _fsaw;
	}

	public unsafe void initOptionsListMap()
	{
		Module1.initOptionsListMap(_pm);
	}

	public unsafe void initTimeZonesMap()
	{
		Module1.initTimeZonesMap(_pm);
	}

	public unsafe void initColoBoxThemes()
	{
		Module1.initColorboxThemes(_pm);
	}

	public unsafe int getColorboxAutotime()
	{
		return Module1.colorboxAutoTime(_pm);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	public unsafe bool useColorbox()
	{
		return Module1.useColorbox(_pm);
	}

	public unsafe void loadTemplates()
	{
		Module1.loadTemplates(_pm);
	}

	public unsafe PaymentGatewayDataWrapper getPaymentGatewayData(int idGateway)
	{
		// The pointer is read at once, and each text field is copied into a new managed string up
		// to its terminating null char, so the returned wrapper keeps no pointer into native
		// memory.
		PaymentGatewayData *data = Module1.paymentGatewayData(_pm, idGateway);
		PaymentGatewayDataWrapper paymentGatewayDataWrapper = new PaymentGatewayDataWrapper();
		paymentGatewayDataWrapper.title = new string(data->title);
		paymentGatewayDataWrapper.label1 = new string(data->label1);
		paymentGatewayDataWrapper.label2 = new string(data->label2);
		paymentGatewayDataWrapper.label3 = new string(data->label3);
		paymentGatewayDataWrapper.linkCreate = new string(data->linkCreate);
		paymentGatewayDataWrapper.help = new string(data->help);
		paymentGatewayDataWrapper.hasTest = data->hasTest;
		return paymentGatewayDataWrapper;
	}

	public unsafe void loadEmailTemplateFromProject()
	{
		Module1.loadEmailTemplateFromProject(_pm);
	}

	public unsafe void loadREDNotifTemplates()
	{
		// Both template loads go through the object returned by redTemplates.
		Module1.loadREDNotifTemplates(Module1.redTemplates(_pm));
	}

	public unsafe void loadREDAutoTemplates()
	{
		Module1.loadREDAutoTemplates(Module1.redTemplates(_pm));
	}

	protected unsafe virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool t)
	{
		// With false nothing is released, so native state is freed only on the explicit Dispose
		// path.
		if (t)
		{
			DestroyNative();
		}
	}

	public void Dispose()
	{
		Dispose(t: true);
		// Finalization is suppressed only after the native release has run.
		GC.SuppressFinalize(this);
	}
}
