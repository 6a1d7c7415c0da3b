/*
 * Exposes the core as static functions that take native wrapper structs. Each struct carries a
 * GCHandle stored as an IntPtr; a private accessor turns it back into the managed object, and the
 * function forwards to that object. Native blocks come from @new, which zero-fills them, and are
 * released with delete. Handles come from handleOf and must each be released exactly once with
 * free.
 */
using System;
using System.Runtime.InteropServices;
using CoreWrapper;
using CoreWrapper.Model;

/// <summary>
/// The core's functions under the names the wrappers call. Each takes the native type the wrapper
/// holds and forwards to the managed object behind its GCHandle.
/// </summary>
public static unsafe partial class Module1
{
	/// <summary>
	/// AllocHGlobal leaves the memory uninitialised. The loop zeroes every byte so a new block
	/// starts with a zero handle, which target reads as no object.
	/// </summary>
	public static void* @new(uint size)
	{
		IntPtr p = Marshal.AllocHGlobal((int)size);
		for (int i = 0; i < size; i++) ((byte*)p)[i] = 0;
		return (void*)p;
	}

	/// <summary>
	/// A null pointer is ignored.
	/// </summary>
	public static void delete(void* p)
	{
		if (p != null) Marshal.FreeHGlobal((IntPtr)p);
	}

	/// <summary>
	/// A normal GCHandle keeps o alive and reachable from native memory until it is freed. Each
	/// call makes a new handle, so two calls on one object need two frees.
	/// </summary>
	internal static IntPtr handleOf(object o)
	{
		return GCHandle.ToIntPtr(GCHandle.Alloc(o));
	}

	/// <summary>
	/// A zero handle gives null; a handle to an object of another type makes the cast throw.
	/// </summary>
	internal static T target<T>(IntPtr h) where T : class
	{
		return h == IntPtr.Zero ? null : (T)GCHandle.FromIntPtr(h).Target;
	}

	/// <summary>
	/// Zeroes the field after freeing, so a second free on it does nothing and later target calls
	/// get null instead of a released handle.
	/// </summary>
	internal static void free(ref IntPtr h)
	{
		if (h != IntPtr.Zero) GCHandle.FromIntPtr(h).Free();
		h = IntPtr.Zero;
	}

	/// <summary>
	/// These accessors assume the handle is still live. Once it has been freed, target returns null
	/// and the forwarding call that follows has no object.
	/// </summary>
	static ProjectManagerCore pm(ProjectManager* p) { return target<ProjectManagerCore>(p->handle); }
	static Preferences sa(SettingsAdapter* p) { return target<Preferences>(p->handle); }
	static FormSettingsCore fsa(FormSettingsAdapter* p) { return target<FormSettingsCore>(p->handle); }
	static UndoStack st(StackUndoRedo* p) { return target<UndoStack>(p->handle); }

	// StackUndoRedo
	public static StackUndoRedo* createStackUndoRedo(StackUndoRedo* s) { s->handle = handleOf(new UndoStack()); return s; }
	public static void destroyStackUndoRedo(StackUndoRedo* s) { free(ref s->handle); }
	/// <summary>
	/// A null wrapper pointer reports false instead of being dereferenced.
	/// </summary>
	public static bool isThereUndo(StackUndoRedo* s) { return s != null && st(s).canUndo; }
	public static bool isThereRedo(StackUndoRedo* s) { return s != null && st(s).canRedo; }

	// SettingsAdapter
	public static int numRecentProjects(SettingsAdapter* s) { return sa(s).recentProjects.Count; }
	/// <summary>
	/// Preferences.delRecentProject ignores ids outside the list.
	/// </summary>
	public static void delRecentProject(SettingsAdapter* s, int id) { sa(s).delRecentProject(id); }
	public static bool showAlertPreview(SettingsAdapter* s) { return sa(s).showAlertPreview; }
	/// <summary>
	/// Each setter saves immediately, so the settings file is rewritten on every toggle.
	/// </summary>
	public static void setShowAlertPreview(SettingsAdapter* s, bool v) { sa(s).showAlertPreview = v; sa(s).save(); }
	public static bool showAlreadySavedMessage(SettingsAdapter* s) { return sa(s).showAlreadySavedMessage; }
	public static void setShowAlreadySavedMessage(SettingsAdapter* s, bool v) { sa(s).showAlreadySavedMessage = v; sa(s).save(); }
	public static bool loggingActivated(SettingsAdapter* s) { return sa(s).loggingActivated; }
	public static void setLoggingActivated(SettingsAdapter* s, bool v) { sa(s).loggingActivated = v; sa(s).save(); }
	public static bool showResponsiveTheme(SettingsAdapter* s) { return sa(s).showResponsiveTheme; }
	public static void setShowResponsiveTheme(SettingsAdapter* s, bool v) { sa(s).showResponsiveTheme = v; sa(s).save(); }
	public static bool loadLastSDriveCredentials(SettingsAdapter* s) { return sa(s).loadLastSDriveCredentials; }
	/// <summary>
	/// Turning remembering off also blanks the stored SDrive user and password before the save, so
	/// neither is written back to the file.
	/// </summary>
	public static void setLoadLastSDriveCredentials(SettingsAdapter* s, bool v) { sa(s).loadLastSDriveCredentials = v; if (!v) sa(s).lastSDriveUser = sa(s).lastSDrivePassword = ""; sa(s).save(); }
	public static void destroySettingsAdapter(SettingsAdapter* s) { free(ref s->handle); }

	// FormSettingsAdapter
	public static void initEmailSettings(FormSettingsAdapter* f) { fsa(f).initEmailSettings(); }
	public static void initDataSettings(FormSettingsAdapter* f) { fsa(f).initDataSettings(); }
	public static void initRedirectSettings(FormSettingsAdapter* f) { fsa(f).initRedirectSettings(); }
	public static void initSDriveSettings(FormSettingsAdapter* f) { fsa(f).initSDriveSettings(); }
	public static void initGeneralSettings(FormSettingsAdapter* f) { fsa(f).initGeneralSettings(); }
	/// <summary>
	/// The returned blocks belong to the FormSettingsCore. The caller reads them but must not
	/// delete them, and the next call refills the same memory.
	/// </summary>
	public static EmailSettings* emailSettings(FormSettingsAdapter* f) { return fsa(f).emailSettings(); }
	public static DataSettings* dataSettings(FormSettingsAdapter* f) { return fsa(f).dataSettings(); }
	public static RedirectSettings* redirectSettings(FormSettingsAdapter* f) { return fsa(f).redirectSettings(); }
	public static SDriveSettings* sdriveSettings(FormSettingsAdapter* f) { return fsa(f).sdriveSettings(); }
	public static PaymentSettings* paymentSettings(FormSettingsAdapter* f) { return fsa(f).paymentSettings(); }
	public static GeneralSettings* generalSettings(FormSettingsAdapter* f) { return fsa(f).generalSettings(); }
	public static bool isThereChanges(FormSettingsAdapter* f) { return fsa(f).isThereChanges; }
	public static void saveProject(FormSettingsAdapter* f) { fsa(f).saveProject(); }
	/// <summary>
	/// When the adapter came from formSettingsAdapter, this and colorboxAutoTime below read the
	/// same FormSettingsCore that the ProjectManager overloads reach through formSettings.
	/// </summary>
	public static bool useColorbox(FormSettingsAdapter* f) { return fsa(f).model.colorboxEnabled; }
	public static int colorboxAutoTime(FormSettingsAdapter* f) { return fsa(f).colorboxAutoTime(); }

	// ProjectManager
	public static void newProject(ProjectManager* p) { pm(p).newProject(); }
	/// <summary>
	/// The id is the index into the recent projects list, newest first.
	/// </summary>
	public static void openProject(ProjectManager* p, int id) { pm(p).openRecentProject(id); }
	public static void openProject(ProjectManager* p) { pm(p).openProject(); }
	public static void openTheme(ProjectManager* p) { pm(p).openTheme(); }
	public static void saveProject(ProjectManager* p, AfterSave after) { pm(p).saveProject(after); }
	public static void saveProjectAs(ProjectManager* p) { pm(p).saveProjectAs(); }
	public static bool isThereChanges(ProjectManager* p) { return pm(p).isThereChanges(); }
	/// <summary>
	/// The three export entry points differ only in the AfterSave value passed to export.
	/// </summary>
	public static void manualExport(ProjectManager* p) { pm(p).export(AfterSave.THEN_MANUAL_EXPORT); }
	public static void manualIFrameExport(ProjectManager* p) { pm(p).export(AfterSave.THEN_MANUAL_IFRAME_EXPORT); }
	public static void automatedExport(ProjectManager* p) { pm(p).export(AfterSave.THEN_AUTOMATED_EXPORT); }
	public static void exportChooseDir(ProjectManager* p, AfterSave after) { pm(p).exportChooseDir(after); }
	public static void sdrivePublish(ProjectManager* p) { pm(p).sdrivePublish(); }
	public static void sdrivePublishOK(ProjectManager* p) { pm(p).sdrivePublishOK(); }
	public static void loadRecentProjects(ProjectManager* p) { pm(p).loadRecentProjects(); }
	public static void revertToSave(ProjectManager* p) { pm(p).revertToSave(); }
	public static bool isSaved(ProjectManager* p) { return pm(p).isSaved(); }
	public static void initThemes(ProjectManager* p) { pm(p).themes.initThemes(); }
	public static void populateThumbsThemesImages(ProjectManager* p) { pm(p).themes.initThemes(); }
	public static void processFileFromFileManager(ProjectManager* p) { pm(p).processFileFromFileManager(); }
	/// <summary>
	/// Returns ProjectManagerCore.FULL_VERSION without reading p.
	/// </summary>
	public static int awq(ProjectManager* p) { return ProjectManagerCore.FULL_VERSION; }
	/// <summary>
	/// These use the core's own undoStack, a separate object from any UndoStack made by
	/// createStackUndoRedo.
	/// </summary>
	public static bool isThereUndo(ProjectManager* p) { return pm(p).undoStack.canUndo; }
	public static bool isThereRedo(ProjectManager* p) { return pm(p).undoStack.canRedo; }
	public static void cleanUndo(ProjectManager* p) { pm(p).undoStack.clear(); }
	public static void revertBeforeSave(ProjectManager* p) { pm(p).revertBeforeSave(); }
	/// <summary>
	/// Each passes gui.call a lambda that invokes the delegate of the named callback type.
	/// </summary>
	public static void disabledDatabase(ProjectManager* p) { pm(p).gui.call<Callback_disabledDatabase>(d => d()); }
	public static void disabledMailNotif(ProjectManager* p) { pm(p).gui.call<Callback_disabledMailNotif>(d => d()); }
	public static void refreshEditor(ProjectManager* p) { pm(p).gui.call<Callback_refreshEditor>(d => d()); }
	/// <summary>
	/// Returns the block made in createProjectManager. atv, atw and atx each ask the AddOnStore
	/// behind its handle whether one add-on (payments, database or attach to mail) is paid.
	/// </summary>
	public static AppStore* axw(ProjectManager* p) { return pm(p).appStore; }
	public static bool atv(AppStore* s) { return target<AddOnStore>(s->handle).isPaid(AddOnStore.PAYMENTS); }
	public static bool atw(AppStore* s) { return target<AddOnStore>(s->handle).isPaid(AddOnStore.DATABASE); }
	public static bool atx(AppStore* s) { return target<AddOnStore>(s->handle).isPaid(AddOnStore.ATTACH_TO_MAIL); }
	/// <summary>
	/// rollback is passed on unchanged.
	/// </summary>
	public static void cancelSDriveTransfer(ProjectManager* p, bool rollback) { pm(p).cancelSDriveTransfer(rollback); }
	public static void retrySDriveTransfer(ProjectManager* p) { pm(p).retrySDriveTransfer(); }
	public static void replaceSDriveForm(ProjectManager* p) { pm(p).replaceSDriveForm(); }
	public static PaymentGatewayData* paymentGatewayData(ProjectManager* p, int id) { return pm(p).paymentGatewayData(id); }
	public static void initOptionsListMap(ProjectManager* p) { pm(p).initOptionsListMap(); }
	public static void initTimeZonesMap(ProjectManager* p) { pm(p).initTimeZonesMap(); }
	public static bool useColorbox(ProjectManager* p) { return pm(p).formSettings.model.colorboxEnabled; }
	public static void initColorboxThemes(ProjectManager* p) { pm(p).initColorboxThemes(); }
	public static void loadTemplates(ProjectManager* p) { pm(p).loadTemplates(); }
	public static int colorboxAutoTime(ProjectManager* p) { return pm(p).formSettings.colorboxAutoTime(); }
	public static void loadEmailTemplateFromProject(ProjectManager* p) { pm(p).loadEmailTemplateFromProject(); }
	public static REDTemplates* redTemplates(ProjectManager* p) { return pm(p).redTemplates; }
	/// <summary>
	/// The same EmailTemplates object serves both: true loads the notification templates and false
	/// the autoresponse ones.
	/// </summary>
	public static void loadREDNotifTemplates(REDTemplates* r) { target<EmailTemplates>(r->handle).loadREDTemplates(true); }
	public static void loadREDAutoTemplates(REDTemplates* r) { target<EmailTemplates>(r->handle).loadREDTemplates(false); }
}
