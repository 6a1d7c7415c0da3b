using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Web.Script.Serialization;
using CoreWrapper.Model;
using SdrCore;

namespace CoreWrapper
{
	/// <summary>
	/// The newsletter: the Mailchimp API (v3, base URL from FORMBUILDER_MAILCHIMP_URL) and the matching
	/// of a list's fields to the form's elements. Row i of a matching is field i of mailChimpFields.
	/// </summary>
	public unsafe partial class ProjectManagerCore
	{
		private static readonly JavaScriptSerializer _json = new JavaScriptSerializer();
		private string _mailChimpKey = "";

		/// <summary>The key the lists were last asked with (the newsletter tab's), else the form settings' key.</summary>
		private string mailChimpKey()
		{
			return _mailChimpKey != "" ? _mailChimpKey : formSettings.model.mailchimpApiKey;
		}

		/// <summary>Forgets the key the lists were last asked with: the settings window closed or a project was opened.</summary>
		public void mailChimpForgetKey() { _mailChimpKey = ""; }

		private static string mailChimpUrl()
		{
			return (Environment.GetEnvironmentVariable("FORMBUILDER_MAILCHIMP_URL") ?? "").TrimEnd('/');
		}

		/// <summary>One API GET (HTTP Basic auth, the key as password); the answer's JSON object.</summary>
		private Dictionary<string, object> mailChimpCall(string path)
		{
			HttpWebRequest r = (HttpWebRequest)WebRequest.Create(mailChimpUrl() + "/3.0" + path);
			r.Timeout = 15000;
			r.Headers["Authorization"] = "Basic " + Convert.ToBase64String(Encoding.UTF8.GetBytes("user:" + mailChimpKey()));
			using (WebResponse a = r.GetResponse())
			using (StreamReader s = new StreamReader(a.GetResponseStream(), Encoding.UTF8))
				return _json.Deserialize<Dictionary<string, object>>(s.ReadToEnd());
		}

		/// <summary>The lists of an API key, each as "id\tname"; none, with the Mailchimp alert, when the call fails.</summary>
		public List<string> mailChimpLists(string apiKey)
		{
			_mailChimpKey = apiKey ?? "";
			List<string> result = new List<string>();
			try
			{
				foreach (Dictionary<string, object> l in (ArrayList)mailChimpCall("/lists?count=100")["lists"])
					result.Add(l["id"] + "\t" + l["name"]);
			}
			catch (Exception e)
			{
				gui.call<Callback_displayNewsLetterMessage>(d => d(localized(LocalizationStringsCodesWrapper.errorUpdatingNewsletterWrapper), e.Message, false));
			}
			return result;
		}

		/// <summary>A list's fields: the email address (tag EMAIL, always required) then its merge fields.</summary>
		private List<Dictionary<string, object>> mailChimpFields(string listId)
		{
			List<Dictionary<string, object>> fields = new List<Dictionary<string, object>>();
			Dictionary<string, object> email = new Dictionary<string, object>();
			email["tag"] = "EMAIL"; email["name"] = "Email Address"; email["type"] = "email"; email["required"] = true;
			fields.Add(email);
			foreach (Dictionary<string, object> f in (ArrayList)mailChimpCall("/lists/" + Uri.EscapeDataString(listId) + "/merge-fields?count=100")["merge_fields"])
				fields.Add(f);
			return fields;
		}

		/// <summary>The form's named elements as name -> type, read from the page's markup.</summary>
		private List<KeyValuePair<string, string>> formElements()
		{
			List<KeyValuePair<string, string>> r = new List<KeyValuePair<string, string>>();
			foreach (Match m in Regex.Matches(gui.ask<Callback_getHtml>(d => d()), "<div\\b[^>]*>"))
			{
				string type = attribute(m.Value, "data-type"), name = attribute(m.Value, "data-name");
				if (name != "" && type != "" && type != "textblock" && type != "submit" && m.Value.Contains("fb-item"))
					r.Add(new KeyValuePair<string, string>(name, type));
			}
			return r;
		}

		private static string attribute(string tag, string name)
		{
			Match m = Regex.Match(tag, "\\s" + name + "=(?:\"([^\"]*)\"|'([^']*)')");
			return m.Success ? WebUtility.HtmlDecode(m.Groups[1].Success ? m.Groups[1].Value : m.Groups[2].Value) : "";
		}

		/// <summary>The saved element of row i, null when the settings hold no matching for this list.</summary>
		private string savedMatch(string listId, int i)
		{
			FormSettingsModel m = formSettings.model;
			if (m.mailchimpListId != listId || m.mailchimpFields.Count == 0) return null;
			return i < m.mailchimpFields.Count ? m.mailchimpFields[i] : "";
		}

		/// <summary>Fills info from the list's fields, the form's elements and the saved matching; no fields, with the Mailchimp alert, when the call fails.</summary>
		public void mailChimpMatchFields(string listId, MailChimpListWrapper info)
		{
			FormSettingsModel m = formSettings.model;
			bool same = m.mailchimpListId == listId;
			info.doubleoptin = same && m.mailchimpDoubleOptin;
			info.subscribeName = same ? m.mailchimpSubscribe : "";
			info.unsubscribeName = same ? m.mailchimpUnsubscribe : "";
			info.vFields.Clear();
			info.vSubscribeElements.Clear();
			string subscribe = gui.ask<Callback_getSubscribeElements>(d => d());
			if (subscribe != "") foreach (object n in _json.Deserialize<ArrayList>(subscribe)) info.vSubscribeElements.Add(n.ToString());

			List<KeyValuePair<string, string>> elements = formElements();
			List<Dictionary<string, object>> fields;
			try { fields = mailChimpFields(listId); }
			catch (Exception e)
			{
				gui.call<Callback_displayNewsLetterMessage>(d => d(localized(LocalizationStringsCodesWrapper.errorMailchimpUpdateWrapper), e.Message, false));
				return;
			}
			for (int i = 0; i < fields.Count; i++)
			{
				MailChimpFieldWrapper w = new MailChimpFieldWrapper();
				w.mailchimpTag = fields[i]["tag"].ToString();
				w.required = true.Equals(fields[i]["required"]);
				string type = gui.ask<Callback_getFieldsType>(d => d(fields[i]["type"].ToString()));
				// A text field takes any single value; the other types take elements of their own type.
				foreach (KeyValuePair<string, string> e in elements)
					if (e.Value == type || (type == "text" && e.Value != "checkbox")) w.vTypeNames.Add(e.Key);
				w.formElementName = savedMatch(listId, i) ?? autoMatch(w, type, elements);
				info.vFields.Add(w);
			}
		}

		/// <summary>Unsaved rows take the element named as the tag, the email row the first email element.</summary>
		private static string autoMatch(MailChimpFieldWrapper w, string type, List<KeyValuePair<string, string>> elements)
		{
			foreach (string n in w.vTypeNames) if (string.Equals(n, w.mailchimpTag, StringComparison.OrdinalIgnoreCase)) return n;
			if (w.mailchimpTag == "EMAIL")
				foreach (KeyValuePair<string, string> e in elements) if (e.Value == "email") return e.Key;
			return "";
		}

		/// <summary>False, with the Mailchimp alert, when a required field of the list is left unmatched.</summary>
		public bool mailChimpCheckMatchFields(string listId, List<string> mapping)
		{
			List<string> missing = new List<string>();
			try
			{
				List<Dictionary<string, object>> fields = mailChimpFields(listId);
				for (int i = 0; i < fields.Count; i++)
					if (true.Equals(fields[i]["required"]) && (i >= mapping.Count || mapping[i] == "")) missing.Add(fields[i]["tag"].ToString());
			}
			catch (Exception e)
			{
				gui.call<Callback_displayNewsLetterMessage>(d => d(localized(LocalizationStringsCodesWrapper.errorMailchimpUpdateWrapper), e.Message, false));
				return false;
			}
			if (missing.Count == 0) return true;
			gui.call<Callback_displayNewsLetterMessage>(d => d(localized(LocalizationStringsCodesWrapper.mailchimpWarningTitleWrapper),
				string.Format(localized(LocalizationStringsCodesWrapper.mailchimpRequiredUnmatchedWrapper), string.Join(", ", missing)), true));
			return false;
		}

		/// <summary>
		/// Creates in the form an element for each given tag of the list's fields. Returns one entry a
		/// row: the created element's name, else "".
		/// </summary>
		public List<string> mailChimpGenerateFormFields(string listId, List<string> tags)
		{
			List<string> result = new List<string>();
			try
			{
				List<Dictionary<string, object>> fields = mailChimpFields(listId), send = new List<Dictionary<string, object>>();
				foreach (Dictionary<string, object> f in fields)
				{
					result.Add("");
					if (!tags.Contains(f["tag"].ToString())) continue;
					Dictionary<string, object> e = new Dictionary<string, object>();
					e["tag"] = f["tag"]; e["name"] = f["name"]; e["type"] = f["type"]; e["required"] = f["required"];
					Dictionary<string, object> o = f.ContainsKey("options") ? f["options"] as Dictionary<string, object> : null;
					if (o != null && o.ContainsKey("choices")) e["options"] = o["choices"];
					send.Add(e);
				}
				if (send.Count == 0) return result;
				string[] made = gui.ask<Callback_createMailchimpFields>(d => d(_json.Serialize(send))).Split(',');
				for (int i = 0, k = 0; i < fields.Count && k < made.Length && k < send.Count; i++)
					if (Equals(send[k]["tag"], fields[i]["tag"])) result[i] = made[k++];
			}
			catch (Exception e)
			{
				gui.call<Callback_displayNewsLetterMessage>(d => d(localized(LocalizationStringsCodesWrapper.errorMailchimpCreateWrapper), e.Message, true));
			}
			return result;
		}

		/// <summary>
		/// What the exported form's server script needs to subscribe the submitter, as JSON:
		/// {"apiUrl" (POST members here, Basic auth with apiKey), "apiKey", "listId", "doubleOptin" (status
		/// "pending" instead of "subscribed"), "emailField" (the element holding the address),
		/// "subscribeField" (a checkbox that must be checked, "" for always), "unsubscribeField" (a
		/// checkbox that skips the subscription when checked, "" for never), "fields" {TAG: element}}.
		/// "" when the form subscribes nobody.
		/// </summary>
		public string mailChimpSubscribeConfig()
		{
			FormSettingsModel m = formSettings.model;
			if (m.mailchimpListId == "" || m.mailchimpFields.Count == 0 || m.mailchimpFields[0] == "") return "";
			if (m.mailchimpSubscribe == localized(LocalizationStringsCodesWrapper.mailchimpNeverWrapper)) return "";
			List<Dictionary<string, object>> fields;
			try { fields = mailChimpFields(m.mailchimpListId); }
			catch (Exception e) { log("mailchimp config: " + e.Message); return ""; }
			Dictionary<string, object> map = new Dictionary<string, object>();
			for (int i = 1; i < fields.Count && i < m.mailchimpFields.Count; i++)
				if (m.mailchimpFields[i] != "") map[fields[i]["tag"].ToString()] = m.mailchimpFields[i];
			Dictionary<string, object> c = new Dictionary<string, object>();
			c["apiUrl"] = mailChimpUrl() + "/3.0/lists/" + Uri.EscapeDataString(m.mailchimpListId) + "/members";
			c["apiKey"] = m.mailchimpApiKey;
			c["listId"] = m.mailchimpListId;
			c["doubleOptin"] = m.mailchimpDoubleOptin;
			c["emailField"] = m.mailchimpFields[0];
			c["subscribeField"] = m.mailchimpSubscribe == localized(LocalizationStringsCodesWrapper.mailchimpAlwaysWrapper) ? "" : m.mailchimpSubscribe;
			c["unsubscribeField"] = m.mailchimpUnsubscribe == localized(LocalizationStringsCodesWrapper.mailchimpNeverWrapper) ? "" : m.mailchimpUnsubscribe;
			c["fields"] = map;
			return _json.Serialize(c);
		}
	}
}
