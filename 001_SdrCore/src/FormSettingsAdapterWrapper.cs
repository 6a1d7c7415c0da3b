using System;
using System.Runtime.InteropServices;

/// <summary>
/// Reads settings through an adapter it does not own. registerAdapter must come first, and Dispose
/// only clears the pointer without deleting it.
/// </summary>
public class FormSettingsAdapterWrapper : IDisposable
{
	private unsafe FormSettingsAdapter *_fsa;

	public unsafe FormSettingsAdapterWrapper()
	{
		_fsa = null;
	}

	private unsafe void DestroyNative()
	{
		_fsa = null;
	}

	public unsafe void registerAdapter(FormSettingsAdapter* fsa)
	{
		_fsa = fsa;
	}

	public unsafe void initEmailSettings()
	{
		Module1.ars(_fsa);
	}

	public unsafe void initDataSettings()
	{
		Module1.art(_fsa);
	}

	public unsafe void initRedirectSettings()
	{
		Module1.aru(_fsa);
	}

	public unsafe void initSDriveSettings()
	{
		Module1.arv(_fsa);
	}

	public unsafe void initGeneralSettings()
	{
		Module1.ary(_fsa);
	}

	/// <summary>
	/// Copies each native field into managed objects. The byte offsets assume 4-byte pointers, so
	/// string fields sit 4 bytes apart.
	/// </summary>
	public unsafe EmailSetsWrapper getEmailSettings()
	{
		EmailSettings* settings = Module1.asa(_fsa);
		EmailSetsWrapper emailSetsWrapper = new EmailSetsWrapper();
		// This flag covers the whole email block and sits after both messages: notification spans
		// offsets 0–36 and auto-response 40–64.
		emailSetsWrapper.isPresent = *(byte *)((long)settings + 68L) != 0;
		NotifMessage notifMessage = (emailSetsWrapper.notification = new NotifMessage());
		notifMessage.isPresent = *(byte *)((long)settings + 36L) != 0;
		// new string copies the bytes, so the wrapper stays valid after the native data changes.
		notifMessage.to = new string(*(sbyte **)settings);
		notifMessage.cc = new string(*(sbyte **)((long)settings + 4L));
		notifMessage.bcc = new string(*(sbyte **)((long)settings + 8L));
		notifMessage.from = new string(*(sbyte **)((long)settings + 12L));
		notifMessage.replyto = new string(*(sbyte **)((long)settings + 16L));
		Custom notifCustom = (notifMessage.notifCustom = new Custom());
		// isPresent and isFromRED are adjacent bytes 32 and 33. key at 20 precedes subject and
		// body in memory.
		notifCustom.isPresent = *(byte *)((long)settings + 32L) != 0;
		notifMessage.notifCustom.isFromRED = *(byte *)((long)settings + 33L) != 0;
		notifMessage.notifCustom.subject = new string(*(sbyte **)((long)settings + 24L));
		notifMessage.notifCustom.body = new string(*(sbyte **)((long)settings + 28L));
		notifMessage.notifCustom.key = new string(*(sbyte **)((long)settings + 20L));
		// Auto-response layout: from 40, to 44, key 48, subject 52, body 56, flags 60 and 61,
		// present 64.
		AutoMessage autoMessage = (emailSetsWrapper.auto_response = new AutoMessage());
		autoMessage.isPresent = *(byte *)((long)settings + 64L) != 0;
		autoMessage.to = new string(*(sbyte **)((long)settings + 44L));
		autoMessage.from = new string(*(sbyte **)((long)settings + 40L));
		Custom custom = (autoMessage.autoCustom = new Custom());
		custom.isPresent = *(byte *)((long)settings + 60L) != 0;
		autoMessage.autoCustom.isFromRED = *(byte *)((long)settings + 61L) != 0;
		autoMessage.autoCustom.subject = new string(*(sbyte **)((long)settings + 52L));
		autoMessage.autoCustom.body = new string(*(sbyte **)((long)settings + 56L));
		autoMessage.autoCustom.key = new string(*(sbyte **)((long)settings + 48L));
		return emailSetsWrapper;
	}

	/// <summary>
	/// Same 4-byte layout. port is a raw int at offset 12, between server and userName.
	/// </summary>
	public unsafe DataSetsWrapper getDataSettings()
	{
		DataSettings* settings = Module1.asc(_fsa);
		DataSetsWrapper dataSetsWrapper = new DataSetsWrapper();
		dataSetsWrapper.isPresent = *(byte *)((long)settings + 36L) != 0;
		SaveFile saveFile = (dataSetsWrapper.textFile = new SaveFile());
		saveFile.isPresent = *(byte *)((long)settings + 4L) != 0;
		saveFile.fileName = new string(*(sbyte **)settings);
		SaveDatabase saveDatabase = (dataSetsWrapper.bbdd = new SaveDatabase());
		saveDatabase.isPresent = *(byte *)((long)settings + 32L) != 0;
		saveDatabase.port = *(int *)((long)settings + 12L);
		saveDatabase.server = new string(*(sbyte **)((long)settings + 8L));
		saveDatabase.userName = new string(*(sbyte **)((long)settings + 16L));
		saveDatabase.password = new string(*(sbyte **)((long)settings + 20L));
		saveDatabase.database = new string(*(sbyte **)((long)settings + 24L));
		saveDatabase.tableName = new string(*(sbyte **)((long)settings + 28L));
		return dataSetsWrapper;
	}

	public unsafe RedirectSetsWrapper getRedirectSettings()
	{
		RedirectSettings* settings = Module1.ase(_fsa);
		RedirectSetsWrapper redirectSetsWrapper = new RedirectSetsWrapper();
		// The first int selects the type: 0 is GO_TO_PAGE, 1 is CONFIRM_PAGE, and any other value
		// falls back to IN_LINE.
		switch (*(int *)settings)
		{
		case 0:
			redirectSetsWrapper.type = TypeRedirect.GO_TO_PAGE;
			break;
		case 1:
			redirectSetsWrapper.type = TypeRedirect.CONFIRM_PAGE;
			break;
		default:
			redirectSetsWrapper.type = TypeRedirect.IN_LINE;
			break;
		}
		// All three targets are copied whatever the type.
		redirectSetsWrapper.gotoPage = new string(*(sbyte **)((long)settings + 4L));
		redirectSetsWrapper.confirmPage = new string(*(sbyte **)((long)settings + 8L));
		redirectSetsWrapper.inLine = new string(*(sbyte **)((long)settings + 12L));
		return redirectSetsWrapper;
	}

	public unsafe SDriveSetsWrapper getSDriveSettings()
	{
		SDriveSettings* settings = Module1.asg(_fsa);
		SDriveSetsWrapper sDriveSetsWrapper = new SDriveSetsWrapper();
		sDriveSetsWrapper.idSlug = new string(*(sbyte **)settings);
		sDriveSetsWrapper.userName = new string(*(sbyte **)((long)settings + 4L));
		sDriveSetsWrapper.urlSlug = new string(*(sbyte **)((long)settings + 8L));
		return sDriveSetsWrapper;
	}

	public unsafe PaymentSettingsWrapper getPaymentSettings()
	{
		PaymentSettings* settings = Module1.asm(_fsa);
		PaymentSettingsWrapper paymentSettingsWrapper = new PaymentSettingsWrapper();
		paymentSettingsWrapper.isPresent = *(byte *)settings != 0;
		paymentSettingsWrapper.fixedPrice = new string(*(sbyte **)((long)settings + 4L));
		paymentSettingsWrapper.invoiceLabel = new string(*(sbyte **)((long)settings + 8L));
		paymentSettingsWrapper.currency = new string(*(sbyte **)((long)settings + 12L));
		paymentSettingsWrapper.useCustomSymbol = *(byte *)((long)settings + 16L) != 0;
		paymentSettingsWrapper.customSymbol = new string(*(sbyte **)((long)settings + 20L));
		// paymentType at 28 follows confirmPayment at 24 in memory.
		paymentSettingsWrapper.paymentType = new string(*(sbyte **)((long)settings + 28L));
		paymentSettingsWrapper.confirmPayment = new string(*(sbyte **)((long)settings + 24L));
		// The gateway objects are not created here. PaymentSettingsWrapper must already hold
		// paypalWPS, authorizeNet and twoCheckout, or these writes throw.
		PayPalWPSWrapper paypalWPS = paymentSettingsWrapper.paypalWPS;
		paypalWPS.email = new string(*(sbyte **)((long)settings + 32L));
		paypalWPS.token = new string(*(sbyte **)((long)settings + 36L));
		paypalWPS.enabled = *(byte *)((long)settings + 40L) != 0;
		AuthorizeNetWrapper authorizeNet = paymentSettingsWrapper.authorizeNet;
		authorizeNet.apiID = new string(*(sbyte **)((long)settings + 44L));
		authorizeNet.key = new string(*(sbyte **)((long)settings + 48L));
		authorizeNet.enabled = *(byte *)((long)settings + 52L) != 0;
		// enabled and test are adjacent bytes 52 and 53, as are 64 and 65 below.
		authorizeNet.test = *(byte *)((long)settings + 53L) != 0;
		TwoCheckoutWrapper twoCheckout = paymentSettingsWrapper.twoCheckout;
		twoCheckout.vendor = new string(*(sbyte **)((long)settings + 56L));
		twoCheckout.key = new string(*(sbyte **)((long)settings + 60L));
		twoCheckout.enabled = *(byte *)((long)settings + 64L) != 0;
		twoCheckout.test = *(byte *)((long)settings + 65L) != 0;
		return paymentSettingsWrapper;
	}

	public unsafe GeneralSettingsWrapper getGeneralSettings()
	{
		GeneralSettings* settings = Module1.aso(_fsa);
		GeneralSettingsWrapper generalSettingsWrapper = new GeneralSettingsWrapper();
		generalSettingsWrapper.formName = new string(*(sbyte **)settings);
		generalSettingsWrapper.timeZone = new string(*(sbyte **)((long)settings + 4L));
		generalSettingsWrapper.colorboxEnabled = *(byte *)((long)settings + 8L) != 0;
		generalSettingsWrapper.colorboxName = new string(*(sbyte **)((long)settings + 12L));
		generalSettingsWrapper.colorboxAutoEnabled = *(byte *)((long)settings + 16L) != 0;
		// A raw 4-byte int at offset 20, copied without conversion.
		generalSettingsWrapper.colorboxAutoTime = *(int *)((long)settings + 20L);
		return generalSettingsWrapper;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	public unsafe bool isThereChanges()
	{
		return Module1.asq(_fsa);
	}

	public unsafe void saveProject()
	{
		Module1.asr(_fsa);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	public unsafe bool useColorBox()
	{
		return Module1.asu(_fsa);
	}

	public unsafe int getColorboxAutoTime()
	{
		return Module1.asw(_fsa);
	}

	protected unsafe virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool managed)
	{
		if (managed)
		{
			_fsa = null;
		}
	}

	public void Dispose()
	{
		Dispose(managed: true);
		GC.SuppressFinalize(this);
	}
}
