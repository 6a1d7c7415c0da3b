using System;
using System.Runtime.InteropServices;

// The core's native types. The ones the wrappers only hand around hold a GCHandle to the managed
// object that does their work; the settings blocks are plain structs whose strings are sbyte*
// allocated with Marshal (see CoreWrapper.NativeText).

public struct ProjectManager { public IntPtr handle; }

public struct FBWinFileSystem { public IntPtr handle; }

public struct Gui { public IntPtr handle; }

public struct SettingsUI { public IntPtr handle; }

public struct StackUndoRedo { public IntPtr handle; }

public struct SettingsAdapter { public IntPtr handle; }

public struct FormSettingsAdapter { public IntPtr handle; }

/// <summary>The add-on store that tells which paid features are enabled (axw).</summary>
public struct AppStore { public IntPtr handle; }

/// <summary>The email designer's templates (redTemplates).</summary>
public struct REDTemplates { public IntPtr handle; }

/// <summary>Shares WinAfterSave's values, as ProjectManagerWrapper casts one to the other.</summary>
public enum AfterSave
{
	THEN_NOTHING = SdrCore.WinAfterSave.THEN_NOTHING,
	THEN_NEW = SdrCore.WinAfterSave.THEN_NEW,
	THEN_OPEN = SdrCore.WinAfterSave.THEN_OPEN,
	THEN_OPEN_RECENT = SdrCore.WinAfterSave.THEN_OPEN_RECENT,
	THEN_OPEN_FROM_DRAG = SdrCore.WinAfterSave.THEN_OPEN_FROM_DRAG,
	THEN_EXIT = SdrCore.WinAfterSave.THEN_EXIT,
	THEN_SEND_TO_DOCK = SdrCore.WinAfterSave.THEN_SEND_TO_DOCK,
	THEN_MANUAL_EXPORT = SdrCore.WinAfterSave.THEN_MANUAL_EXPORT,
	THEN_SDRIVE_PUBLISH = SdrCore.WinAfterSave.THEN_SDRIVE_PUBLISH,
	THEN_AUTOMATED_EXPORT = SdrCore.WinAfterSave.THEN_AUTOMATED_EXPORT,
	THEN_MANUAL_IFRAME_EXPORT = SdrCore.WinAfterSave.THEN_MANUAL_IFRAME_EXPORT,
}

public unsafe struct EmailSettings
{
	public sbyte* notifTo, notifCc, notifBcc, notifFrom, notifReplyTo, notifKey, notifSubject, notifBody;
	public bool notifCustomPresent, notifCustomFromRED, notifPresent;
	public sbyte* autoFrom, autoTo, autoKey, autoSubject, autoBody;
	public bool autoCustomPresent, autoCustomFromRED, autoPresent, isPresent;
}

public unsafe struct DataSettings
{
	public sbyte* fileName;
	public bool filePresent;
	public sbyte* server;
	public int port;
	public sbyte* userName, password, database, tableName;
	public bool databasePresent, isPresent;
}

public unsafe struct RedirectSettings
{
	public int type;
	public sbyte* gotoPage, confirmPage, inLine;
}

public unsafe struct SDriveSettings
{
	public sbyte* idSlug, userName, urlSlug;
}

public unsafe struct PaymentSettings
{
	public bool isPresent;
	public sbyte* fixedPrice, invoiceLabel, currency;
	public bool useCustomSymbol;
	public sbyte* customSymbol, confirmPayment, paymentType;
	public sbyte* paypalEmail, paypalToken;
	public bool paypalEnabled;
	public sbyte* authorizeApiID, authorizeKey;
	public bool authorizeEnabled, authorizeTest;
	public sbyte* twoCheckoutVendor, twoCheckoutKey;
	public bool twoCheckoutEnabled, twoCheckoutTest;
}

public unsafe struct GeneralSettings
{
	public sbyte* formName, timeZone;
	public bool colorboxEnabled;
	public sbyte* colorboxName;
	public bool colorboxAutoEnabled;
	public int colorboxAutoTime;
}

public unsafe struct PaymentGatewayData
{
	public sbyte* title, label1, label2, label3, linkCreate, help;
	public bool hasTest;
}
