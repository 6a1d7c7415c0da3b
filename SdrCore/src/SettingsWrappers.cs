/*
 * Plain data classes that carry the core's form settings to managed code: email messages, data
 * storage, redirect, publishing, payments, general options and list field matching. Each section
 * nests its parts as objects, and isPresent marks whether a section or part is in use. The string
 * and object fields start as null, not as empty strings, so readers must expect null for anything
 * that was not filled. Only PaymentSettingsWrapper's gateways and the MailChimp lists exist from
 * construction.
 */
using System.Collections.Generic;

/// <summary>
/// Managed copies of the core's form settings, filled by FormSettingsAdapterWrapper's get…Settings.
/// </summary>
public class EmailSetsWrapper
{
	public bool isPresent;

	/// <summary>
	/// Starts null, and is filled in beside isPresent.
	/// </summary>
	public NotifMessage notification;

	public AutoMessage auto_response;
}

public class NotifMessage
{
	public bool isPresent;

	public string to;

	public string cc;

	public string bcc;

	public string from;

	public string replyto;

	/// <summary>
	/// The custom message; it stays null unless filled, whatever isPresent says.
	/// </summary>
	public Custom notifCustom;
}

public class AutoMessage
{
	public bool isPresent;

	public string to;

	public string from;

	public Custom autoCustom;
}

/// <summary>
/// A customized message: its own subject and body, or the template named by key.
/// </summary>
public class Custom
{
	public bool isPresent;

	public bool isFromRED;

	public string subject;

	public string body;

	public string key;
}

public class DataSetsWrapper
{
	public bool isPresent;

	public SaveFile textFile;

	public SaveDatabase bbdd;
}

public class SaveFile
{
	public bool isPresent;

	public string fileName;
}

public class SaveDatabase
{
	public bool isPresent;

	/// <summary>
	/// The port is an int, while every other connection value is a string.
	/// </summary>
	public int port;

	public string server;

	public string userName;

	public string password;

	public string database;

	public string tableName;
}

public class RedirectSetsWrapper
{
	/// <summary>
	/// The type field picks the redirect mode.
	/// </summary>
	public SdrCore.TypeRedirect type;

	public string gotoPage;

	public string confirmPage;

	public string inLine;
}

public class SDriveSetsWrapper
{
	public string idSlug;

	public string userName;

	public string urlSlug;
}

/// <summary>
/// The gateway objects exist from construction, as getPaymentSettings writes into them.
/// </summary>
public class PaymentSettingsWrapper
{
	public bool isPresent;

	/// <summary>
	/// The price is kept as text, as entered, not as a number.
	/// </summary>
	public string fixedPrice;

	public string invoiceLabel;

	public string currency;

	public bool useCustomSymbol;

	public string customSymbol;

	public string paymentType;

	public string confirmPayment;

	public PayPalWPSWrapper paypalWPS = new PayPalWPSWrapper();

	public AuthorizeNetWrapper authorizeNet = new AuthorizeNetWrapper();

	public TwoCheckoutWrapper twoCheckout = new TwoCheckoutWrapper();
}

public class PayPalWPSWrapper
{
	public string email;

	public string token;

	public bool enabled;
}

public class AuthorizeNetWrapper
{
	public string apiID;

	public string key;

	public bool enabled;

	public bool test;
}

public class TwoCheckoutWrapper
{
	public string vendor;

	public string key;

	public bool enabled;

	public bool test;
}

public class GeneralSettingsWrapper
{
	public string formName;

	public string timeZone;

	public bool colorboxEnabled;

	public string colorboxName;

	public bool colorboxAutoEnabled;

	public int colorboxAutoTime;
}

/// <summary>
/// A Mailchimp list's fields matched to the form's elements, filled by MailChimpMatchFields.
/// </summary>
public class MailChimpListWrapper
{
	public bool doubleoptin;

	public string subscribeName;

	public string unsubscribeName;

	/// <summary>
	/// Both lists exist from construction, so callers can add to them without checking for null.
	/// </summary>
	public List<MailChimpFieldWrapper> vFields = new List<MailChimpFieldWrapper>();

	public List<string> vSubscribeElements = new List<string>();
}

public class MailChimpFieldWrapper
{
	public string mailchimpTag;

	public string formElementName;

	public bool required;

	/// <summary>
	/// Created empty with each field, ready to be added to.
	/// </summary>
	public List<string> vTypeNames = new List<string>();
}
