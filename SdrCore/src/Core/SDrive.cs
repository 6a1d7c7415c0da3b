using System;
using System.Collections.Specialized;
using System.IO;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using CoreWrapper.Model;
using SdrCore;

namespace CoreWrapper
{
	/// <summary>
	/// Publishing to S-Drive, the vendor's form hosting, found at the base URL of the environment
	/// variable FORMBUILDER_SDRIVE_URL. The network work runs on a worker thread; its answers reach
	/// the window on the thread that asked, through that thread's synchronization context.
	/// </summary>
	public unsafe partial class ProjectManagerCore
	{
		public const int SDRIVE_OK = 0, SDRIVE_NO_FORMS = -1, SDRIVE_WRONG_ACCOUNT = -2, SDRIVE_NO_CONNECTION = -3, SDRIVE_LOG_IN = -4;

		// The account last logged in this session; the preferences keep it across sessions while loadLastSDriveCredentials says so.
		private string _sdriveUser = "", _sdrivePassword = "";
		private SDriveTransfer _transfer;

		private class SDriveTransfer
		{
			public SynchronizationContext ui;
			public NameValueCollection values = new NameValueCollection();
			public volatile bool cancelled, rollback;
		}

		/// <summary>Posts a job of the session to the window's thread, or runs it here without one.</summary>
		private static void onWindow(SynchronizationContext ui, Action job)
		{
			if (ui != null) ui.Post(s => job(), null);
			else job();
		}

		/// <summary>POSTs to the service; the HTTP status, or 0 when there is no connection.</summary>
		private static int sdriveRequest(string job, NameValueCollection values, out string answer)
		{
			answer = "";
			string baseUrl = Environment.GetEnvironmentVariable("FORMBUILDER_SDRIVE_URL");
			if (string.IsNullOrEmpty(baseUrl)) return 0;
			try
			{
				using (WebClient c = new WebClient())
				{
					c.Proxy = null;
					answer = Encoding.UTF8.GetString(c.UploadValues(baseUrl.TrimEnd('/') + "/" + job, values)).Trim();
					return 200;
				}
			}
			catch (WebException e)
			{
				HttpWebResponse r = e.Response as HttpWebResponse;
				if (r == null) return 0;
				using (r) return (int)r.StatusCode;
			}
		}

		/// <summary>The publish tab's login: answers applyAccountResult with the slugs, "id\turl" a line.</summary>
		public void checkSDriveAccount(string userName, string password)
		{
			SynchronizationContext ui = SynchronizationContext.Current;
			NameValueCollection values = new NameValueCollection { { "user", userName }, { "password", password } };
			Thread t = new Thread(() =>
			{
				string sites;
				int status = sdriveRequest("login", values, out sites);
				int code = status == 200 ? (sites == "" ? SDRIVE_NO_FORMS : SDRIVE_OK) : status == 401 ? SDRIVE_WRONG_ACCOUNT : SDRIVE_NO_CONNECTION;
				onWindow(ui, () =>
				{
					if (code == SDRIVE_OK || code == SDRIVE_NO_FORMS)
					{
						_sdriveUser = userName;
						_sdrivePassword = password;
						preferences.lastSDriveUser = preferences.loadLastSDriveCredentials ? userName : "";
						preferences.lastSDrivePassword = preferences.loadLastSDriveCredentials ? password : "";
						preferences.save();
					}
					gui.call<Callback_applyAccountResult>(d => d(code, code == SDRIVE_OK ? sites.Replace("\r", "") : ""));
				});
			});
			t.IsBackground = true;
			t.Start();
		}

		/// <summary>Publish: save first when there are changes, then the settings check.</summary>
		public void sdrivePublish()
		{
			if (!isSaved())
			{
				gui.call<Callback_displaySaveBeforeSDrivePublish>(d => d(false));
				return;
			}
			if (isThereChanges())
			{
				if (preferences.showAlreadySavedMessage) gui.call<Callback_displaySaveBeforeSDrivePublish>(d => d(true));
				else saveProject(AfterSave.THEN_SDRIVE_PUBLISH);
				return;
			}
			int flags = settingsFlags(true);
			if (flags != 0) gui.call<Callback_displayErrorsAndWarnignAlert>(d => d(flags, WinAfterSave.THEN_SDRIVE_PUBLISH));
			else sdrivePublishOK();
		}

		/// <summary>Sends the page (index.html with the theme) and its images to the chosen slug; with no password known, asks to log in.</summary>
		public void sdrivePublishOK()
		{
			FormSettingsModel m = formSettings.model;
			string password = m.sdriveUserName == _sdriveUser ? _sdrivePassword
				: preferences.loadLastSDriveCredentials && m.sdriveUserName == preferences.lastSDriveUser ? preferences.lastSDrivePassword : "";
			if (password == "")
			{
				gui.call<Callback_applyAccountResult>(d => d(SDRIVE_LOG_IN, ""));
				return;
			}
			SDriveTransfer t = new SDriveTransfer();
			t.ui = SynchronizationContext.Current;
			t.values.Add("user", m.sdriveUserName);
			t.values.Add("password", password);
			t.values.Add("slug", m.idSlug);
			t.values.Add("form", projectName(false));
			string page = "<!DOCTYPE html>\n<html>\n<head>\n" + gui.ask<Callback_getHeadForPublish>(d => d())
				+ "<title>" + WebUtility.HtmlEncode(projectName(false)) + "</title>\n</head>\n<body>\n"
				+ gui.ask<Callback_getHtmlForPublish>(d => d("", "post")) + "\n</body>\n</html>\n";
			t.values.Add("file:index.html", Convert.ToBase64String(Encoding.UTF8.GetBytes(page)));
			foreach (Match image in Regex.Matches(gui.ask<Callback_getImagesApplied>(d => d()), "\"((?:[^\"\\\\]|\\\\.)*)\""))
			{
				string path = Regex.Unescape(image.Groups[1].Value);
				if (File.Exists(path)) t.values.Add("file:images/" + Path.GetFileName(path), Convert.ToBase64String(File.ReadAllBytes(path)));
			}
			_transfer = t;
			runTransfer(t);
		}

		private void runTransfer(SDriveTransfer t)
		{
			gui.call<Callback_startTransfer>(d => d());
			gui.call<Callback_setMessageProgress>(d => d(localized(LocalizationStringsCodesWrapper.connectingButtonWrapper)));
			Thread worker = new Thread(() =>
			{
				foreach (string key in t.values.AllKeys)
				{
					if (!key.StartsWith("file:")) continue;
					string file = key.Substring(5);
					onWindow(t.ui, () => { if (!t.cancelled) gui.call<Callback_setNotification>(d => d(file)); });
				}
				onWindow(t.ui, () => { if (!t.cancelled) gui.call<Callback_setMessageProgress>(d => d(localized(LocalizationStringsCodesWrapper.sdriveSendingWrapper))); });
				string url = "";
				int status = t.cancelled ? 0 : sdriveRequest("publish", t.values, out url);
				if (t.cancelled)
				{
					// A replace is not rolled back: removing would take down the form that was live before.
					if (status == 200 && t.rollback && t.values["replace"] != "1") sdriveRequest("remove", t.values, out url);
					return;
				}
				onWindow(t.ui, () => { if (!t.cancelled) transferAnswer(status, url); });
			});
			worker.IsBackground = true;
			worker.Start();
		}

		/// <summary>The service's answer to a publish, on the window's thread.</summary>
		private void transferAnswer(int status, string url)
		{
			switch (status)
			{
			case 200:
				gui.call<Callback_setMessageProgress>(d => d(localized(LocalizationStringsCodesWrapper.sdrivePublishedWrapper)));
				gui.call<Callback_finishedProgress>(d => d(true));
				log("published " + url);
				if (formSettings.model.colorboxEnabled)
				{
					string body = gui.ask<Callback_getColorboxBody>(d => d(url)), head = colorboxHead(url);
					gui.call<Callback_displayColorboxExportWin>(d => d(body, head, url, WinExportType.SDRIVE_PUBLISH_COLORBOX));
				}
				else
				{
					string code = gui.ask<Callback_getEmbeddedCode>(d => d(url));
					gui.call<Callback_displaySDrivePublishWin>(d => d(code, url));
				}
				break;
			case 409:
				gui.call<Callback_setMessageProgress>(d => d(localized(LocalizationStringsCodesWrapper.formAlreadyExistWrapper) + " " + localized(LocalizationStringsCodesWrapper.formReplaceWrapper)));
				gui.call<Callback_confirmReplaceForm>(d => d());
				break;
			case 403:
				gui.call<Callback_diplayMaximunFormsForSlugReached>(d => d());
				break;
			case 401:
				transferFailed(LocalizationStringsCodesWrapper.sdriveWrongAccountInfoWrapper);
				gui.call<Callback_applyAccountResult>(d => d(SDRIVE_WRONG_ACCOUNT, ""));
				break;
			case 404:
				transferFailed(LocalizationStringsCodesWrapper.formNotPickedAddressWrapper);
				break;
			default:
				transferFailed(LocalizationStringsCodesWrapper.sdriveCouldNotConnectWrapper);
				break;
			}
		}

		private void transferFailed(LocalizationStringsCodesWrapper why)
		{
			gui.call<Callback_setMessageProgress>(d => d(localized(why)));
			gui.call<Callback_setNotification>(d => d(localized(why)));
			gui.call<Callback_finishedProgress>(d => d(false));
		}

		/// <summary>The transfer window's Cancel; rollback removes a new form if it gets stored anyway.</summary>
		public void cancelSDriveTransfer(bool rollback)
		{
			if (_transfer == null) return;
			_transfer.rollback = rollback;
			_transfer.cancelled = true;
		}

		public void retrySDriveTransfer()
		{
			if (_transfer == null) return;
			_transfer.cancelled = false;
			runTransfer(_transfer);
		}

		/// <summary>The user agreed to replace the form of that name on the slug.</summary>
		public void replaceSDriveForm()
		{
			if (_transfer == null) return;
			_transfer.values.Set("replace", "1");
			runTransfer(_transfer);
		}
	}
}
