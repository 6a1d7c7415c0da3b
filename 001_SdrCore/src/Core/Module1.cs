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
	public static void* @new(uint size)
	{
		IntPtr p = Marshal.AllocHGlobal((int)size);
		for (int i = 0; i < size; i++) ((byte*)p)[i] = 0;
		return (void*)p;
	}

	public static void delete(void* p)
	{
		if (p != null) Marshal.FreeHGlobal((IntPtr)p);
	}

	internal static IntPtr handleOf(object o)
	{
		return GCHandle.ToIntPtr(GCHandle.Alloc(o));
	}

	internal static T target<T>(IntPtr h) where T : class
	{
		return h == IntPtr.Zero ? null : (T)GCHandle.FromIntPtr(h).Target;
	}

	internal static void free(ref IntPtr h)
	{
		if (h != IntPtr.Zero) GCHandle.FromIntPtr(h).Free();
		h = IntPtr.Zero;
	}

	static ProjectManagerCore pm(ProjectManager* p) { return target<ProjectManagerCore>(p->handle); }
	static Preferences sa(SettingsAdapter* p) { return target<Preferences>(p->handle); }
	static FormSettingsCore fsa(FormSettingsAdapter* p) { return target<FormSettingsCore>(p->handle); }
	static UndoStack st(StackUndoRedo* p) { return target<UndoStack>(p->handle); }

	// StackUndoRedo
	public static StackUndoRedo* aqx(StackUndoRedo* s) { s->handle = handleOf(new UndoStack()); return s; }
	public static void aqz(StackUndoRedo* s) { free(ref s->handle); }
	public static bool bep(StackUndoRedo* s) { return s != null && st(s).canUndo; }
	public static bool beq(StackUndoRedo* s) { return s != null && st(s).canRedo; }

	// SettingsAdapter
	public static int bdv(SettingsAdapter* s) { return sa(s).recentProjects.Count; }
	public static void bdz(SettingsAdapter* s, int id) { sa(s).delRecentProject(id); }
	public static bool bea(SettingsAdapter* s) { return sa(s).showAlertPreview; }
	public static void beb(SettingsAdapter* s, bool v) { sa(s).showAlertPreview = v; sa(s).save(); }
	public static bool bec(SettingsAdapter* s) { return sa(s).showAlreadySavedMessage; }
	public static void bed(SettingsAdapter* s, bool v) { sa(s).showAlreadySavedMessage = v; sa(s).save(); }
	public static bool bee(SettingsAdapter* s) { return sa(s).loggingActivated; }
	public static void bef(SettingsAdapter* s, bool v) { sa(s).loggingActivated = v; sa(s).save(); }
	public static bool beg(SettingsAdapter* s) { return sa(s).showResponsiveTheme; }
	public static void beh(SettingsAdapter* s, bool v) { sa(s).showResponsiveTheme = v; sa(s).save(); }
	public static bool bei(SettingsAdapter* s) { return sa(s).loadLastSDriveCredentials; }
	public static void bej(SettingsAdapter* s, bool v) { sa(s).loadLastSDriveCredentials = v; if (!v) sa(s).lastSDriveUser = sa(s).lastSDrivePassword = ""; sa(s).save(); }
	public static void bel(SettingsAdapter* s) { free(ref s->handle); }

	// FormSettingsAdapter
	public static void ars(FormSettingsAdapter* f) { fsa(f).initEmailSettings(); }
	public static void art(FormSettingsAdapter* f) { fsa(f).initDataSettings(); }
	public static void aru(FormSettingsAdapter* f) { fsa(f).initRedirectSettings(); }
	public static void arv(FormSettingsAdapter* f) { fsa(f).initSDriveSettings(); }
	public static void ary(FormSettingsAdapter* f) { fsa(f).initGeneralSettings(); }
	public static EmailSettings* asa(FormSettingsAdapter* f) { return fsa(f).emailSettings(); }
	public static DataSettings* asc(FormSettingsAdapter* f) { return fsa(f).dataSettings(); }
	public static RedirectSettings* ase(FormSettingsAdapter* f) { return fsa(f).redirectSettings(); }
	public static SDriveSettings* asg(FormSettingsAdapter* f) { return fsa(f).sdriveSettings(); }
	public static PaymentSettings* asm(FormSettingsAdapter* f) { return fsa(f).paymentSettings(); }
	public static GeneralSettings* aso(FormSettingsAdapter* f) { return fsa(f).generalSettings(); }
	public static bool asq(FormSettingsAdapter* f) { return fsa(f).isThereChanges; }
	public static void asr(FormSettingsAdapter* f) { fsa(f).saveProject(); }
	public static bool asu(FormSettingsAdapter* f) { return fsa(f).model.colorboxEnabled; }
	public static int asw(FormSettingsAdapter* f) { return fsa(f).colorboxAutoTime(); }

	// ProjectManager
	public static void avf(ProjectManager* p) { pm(p).newProject(); }
	public static void avg(ProjectManager* p, int id) { pm(p).openRecentProject(id); }
	public static void avg(ProjectManager* p) { pm(p).openProject(); }
	public static void avi(ProjectManager* p) { pm(p).openTheme(); }
	public static void avk(ProjectManager* p, AfterSave after) { pm(p).saveProject(after); }
	public static void avl(ProjectManager* p) { pm(p).saveProjectAs(); }
	public static bool avn(ProjectManager* p) { return pm(p).isThereChanges(); }
	public static void avr(ProjectManager* p) { pm(p).export(AfterSave.THEN_MANUAL_EXPORT); }
	public static void avt(ProjectManager* p) { pm(p).export(AfterSave.THEN_MANUAL_IFRAME_EXPORT); }
	public static void avv(ProjectManager* p) { pm(p).export(AfterSave.THEN_AUTOMATED_EXPORT); }
	public static void avx(ProjectManager* p, AfterSave after) { pm(p).exportChooseDir(after); }
	public static void avy(ProjectManager* p) { pm(p).sdrivePublish(); }
	public static void avz(ProjectManager* p) { pm(p).sdrivePublishOK(); }
	public static void awa(ProjectManager* p) { pm(p).loadRecentProjects(); }
	public static void awb(ProjectManager* p) { pm(p).revertToSave(); }
	public static bool awc(ProjectManager* p) { return pm(p).isSaved(); }
	public static void awe(ProjectManager* p) { pm(p).themes.initThemes(); }
	public static void awf(ProjectManager* p) { pm(p).themes.initThemes(); }
	public static void awn(ProjectManager* p) { pm(p).processFileFromFileManager(); }
	public static int awq(ProjectManager* p) { return ProjectManagerCore.FULL_VERSION; }
	public static bool axc(ProjectManager* p) { return pm(p).undoStack.canUndo; }
	public static bool axd(ProjectManager* p) { return pm(p).undoStack.canRedo; }
	public static void axe(ProjectManager* p) { pm(p).undoStack.clear(); }
	public static void axf(ProjectManager* p) { pm(p).revertBeforeSave(); }
	public static void axg(ProjectManager* p) { pm(p).gui.call<Callback_disabledDatabase>(d => d()); }
	public static void axh(ProjectManager* p) { pm(p).gui.call<Callback_disabledMailNotif>(d => d()); }
	public static void axi(ProjectManager* p) { pm(p).gui.call<Callback_refreshEditor>(d => d()); }
	public static AppStore* axw(ProjectManager* p) { return pm(p).appStore; }
	public static bool atv(AppStore* s) { return target<AddOnStore>(s->handle).isPaid(AddOnStore.PAYMENTS); }
	public static bool atw(AppStore* s) { return target<AddOnStore>(s->handle).isPaid(AddOnStore.DATABASE); }
	public static bool atx(AppStore* s) { return target<AddOnStore>(s->handle).isPaid(AddOnStore.ATTACH_TO_MAIL); }
	public static void axm(ProjectManager* p, bool rollback) { pm(p).cancelSDriveTransfer(rollback); }
	public static void axn(ProjectManager* p) { pm(p).retrySDriveTransfer(); }
	public static void axo(ProjectManager* p) { pm(p).replaceSDriveForm(); }
	public static PaymentGatewayData* axu(ProjectManager* p, int id) { return pm(p).paymentGatewayData(id); }
	public static void axy(ProjectManager* p) { pm(p).initOptionsListMap(); }
	public static void ayb(ProjectManager* p) { pm(p).initTimeZonesMap(); }
	public static bool aye(ProjectManager* p) { return pm(p).formSettings.model.colorboxEnabled; }
	public static void ayf(ProjectManager* p) { pm(p).initColorboxThemes(); }
	public static void ayi(ProjectManager* p) { pm(p).loadTemplates(); }
	public static int ayj(ProjectManager* p) { return pm(p).formSettings.colorboxAutoTime(); }
	public static void ayo(ProjectManager* p) { pm(p).loadEmailTemplateFromProject(); }
	public static REDTemplates* axx(ProjectManager* p) { return pm(p).redTemplates; }
	public static void bax(REDTemplates* r) { target<EmailTemplates>(r->handle).loadREDTemplates(true); }
	public static void bay(REDTemplates* r) { target<EmailTemplates>(r->handle).loadREDTemplates(false); }
}
