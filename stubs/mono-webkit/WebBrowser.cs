// Stand-in for the system browser engine behind System.Windows.Forms.WebBrowser on Mono: the
// assembly mono-webkit that Mono.WebBrowser.Manager loads when MONO_BROWSER_ENGINE=webkit.
// AngleSharp parses the page, AngleSharp.Js runs its scripts; nothing is drawn. Only what Mono's
// WebBrowser and HtmlDocument reach for the program works: navigating to a file, the load events
// behind DocumentCompleted, the document, InvokeScript and window.external.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using AngleSharp;
using JsDocumentExtensions = AngleSharp.Dom.JsDocumentExtensions;
using AngleSharp.Css;
using AngleSharp.Io;
using AngleSharp.Scripting;
using Jint;
using Jint.Native;
using Mono.WebBrowser;
using Mono.WebBrowser.DOM;

namespace Mono.WebKit
{
    public class WebBrowser : IWebBrowser, INavigation
    {
        Control control;
        string address;
        bool loadPending;
        Document document;
        JsScriptingService scripting;

        #region IWebBrowser

        public bool Load(IntPtr handle, int width, int height)
        {
            // The handle is the WinForms WebBrowser's own; its ObjectForScripting becomes window.external.
            control = Control.FromHandle(handle);
            return true;
        }

        public void Shutdown() { }
        public void FocusIn(FocusOption focus) { }
        public void FocusOut() { }
        public void Activate() { }
        public void Deactivate() { }
        public void Resize(int width, int height) { }
        public void Render(byte[] data) { }
        public void Render(string html) { }
        public void Render(string html, string uri, string contentType) { }
        public void ExecuteScript(string script) => Evaluate(script);
        public bool Initialized => true;
        public IWindow Window => null;
        public IDocument Document => document;
        public bool Offline { get; set; }
        public INavigation Navigation => this;

        public event NodeEventHandler KeyDown, KeyPress, KeyUp, MouseClick, MouseDoubleClick, MouseDown,
            MouseEnter, MouseLeave, MouseMove, MouseUp;
        public event EventHandler Focus;
        public event CreateNewWindowEventHandler CreateNewWindow;
        public event AlertEventHandler Alert;
        public event LoadStartedEventHandler LoadStarted;
        public event LoadCommitedEventHandler LoadCommited;
        public event ProgressChangedEventHandler ProgressChanged;
        public event LoadFinishedEventHandler LoadFinished;
        public event StatusChangedEventHandler StatusChanged;
        public event SecurityChangedEventHandler SecurityChanged;
        public event ContextMenuEventHandler ContextMenuShown;
        public event NavigationRequestedEventHandler NavigationRequested;

        #endregion

        #region INavigation

        public bool CanGoBack => false;
        public bool CanGoForward => false;
        public bool Back() => false;
        public bool Forward() => false;
        public void Home() { }
        public void Reload() => Reload(ReloadOption.None);
        public void Reload(ReloadOption option)
        {
            // Mono's WebBrowser.Refresh() (ReloadOption.None) runs whenever the control is enabled
            // again, as around every modal dialog; a shown page stays as it is then, as on a repaint,
            // and only its load is reported finished again so that WinForms gives back its Document.
            // Refresh(Completely) (ReloadOption.Full) loads the page anew.
            if (option != ReloadOption.Full && document != null && !loadPending)
                LoadFinished?.Invoke(this, new LoadFinishedEventArgs(address));
            else
                ScheduleLoad();
        }
        public void Stop() { }
        public void Go(int index) { }
        public void Go(int index, bool relative) { }
        public void Go(string url) => Go(url, LoadFlags.None);
        public int HistoryCount => 0;

        public void Go(string url, LoadFlags flags)
        {
            // WinForms passes a plain path as well as a URL; a path becomes a file URL.
            Uri uri;
            address = Uri.TryCreate(url, UriKind.Absolute, out uri) && !uri.IsFile ? uri.AbsoluteUri
                : new Uri(Path.GetFullPath(uri != null && uri.IsFile ? uri.LocalPath : url)).AbsoluteUri;
            ScheduleLoad();
        }

        #endregion

        // Loads after the caller returns, as a real engine does; Navigate followed by Refresh
        // gives one load.
        void ScheduleLoad()
        {
            if (loadPending || address == null)
                return;
            loadPending = true;
            if (control != null && control.IsHandleCreated)
                control.BeginInvoke(new Action(LoadPage));
            else
                LoadPage();
        }

        void LoadPage()
        {
            loadPending = false;
            string url = address;
            LoadStarted?.Invoke(this, new LoadStartedEventArgs(url, ""));
            // The service added last is the one asked first.
            var config = Configuration.Default
                .With(new FileRequester())
                .WithDefaultLoader(new LoaderOptions { IsResourceLoadingEnabled = true })
                .WithCss()
                .WithRenderDevice(new DefaultRenderDevice())
                .WithJs()
                .With(new ExternalFirst(this));
            var context = BrowsingContext.New(config);
            scripting = context.GetService<JsScriptingService>();
            var page = JsDocumentExtensions.WaitUntilAvailable(context.OpenAsync(url)).GetAwaiter().GetResult();
            document = new Document(this, page);
            LoadCommited?.Invoke(this, new LoadCommitedEventArgs(url));
            LoadFinished?.Invoke(this, new LoadFinishedEventArgs(url));
        }

        // Before the page's first script runs, window.external (and plain external) is the
        // control's ObjectForScripting.
        Engine GetEngine(AngleSharp.Dom.IDocument page)
        {
            var engine = scripting.GetOrCreateJint(page);
            var external = (control as System.Windows.Forms.WebBrowser)?.ObjectForScripting;
            if (external == null || !engine.GetValue("external").IsUndefined())
                return engine;
            var value = JsValue.FromObject(engine, external);
            engine.SetValue("external", value);
            engine.GetValue("window").AsObject().Set("external", value);
            return engine;
        }

        // Put ahead of AngleSharp.Js's scripting service, it readies the engine for each script.
        class ExternalFirst : IScriptingService
        {
            readonly WebBrowser browser;

            public ExternalFirst(WebBrowser browser) { this.browser = browser; }
            IScriptingService Js => browser.scripting;
            public bool SupportsType(string mimeType) => Js.SupportsType(mimeType);

            public Task EvaluateScriptAsync(IResponse response, ScriptOptions options, CancellationToken cancel)
            {
                browser.GetEngine(options.Document);
                return Js.EvaluateScriptAsync(response, options, cancel);
            }
        }

        internal string Evaluate(string script)
        {
            if (document == null)
                return null;
            try
            {
                var engine = GetEngine(document.Page);
                lock (engine)
                    return ToResult(CallFromMono(engine, script) ?? engine.Evaluate(script));
            }
            catch (System.Exception e)
            {
                // As on Windows, a failing script gives no value.
                Console.Error.WriteLine("mono-webkit: " + e.Message);
                return null;
            }
        }

        // Mono's HtmlDocument.InvokeScript hands over "eval ('name(a,b)');" with each string
        // argument put in double quotes as it is, without escaping, and any other argument by its
        // ToString(). The page's function is called with the arguments taken back out of it.
        static JsValue CallFromMono(Engine engine, string script)
        {
            const string prefix = "eval ('", suffix = ")');";
            if (!script.StartsWith(prefix) || !script.EndsWith(suffix))
                return null;
            string call = script.Substring(prefix.Length, script.Length - prefix.Length - suffix.Length);
            int open = call.IndexOf('(');
            if (open < 0)
                return null;
            string name = call.Substring(0, open), text = call.Substring(open + 1);
            var function = engine.GetValue(name);
            if (function.IsUndefined())
                function = engine.GetValue("window").AsObject().Get(name);
            if (!function.IsObject())
                return JsValue.Undefined;
            var length = function.AsObject().Get("length");
            var args = SplitArguments(text, length.IsNumber() ? (int)length.AsNumber() : 0);
            return engine.Invoke(function, args.Select(a => JsValue.FromObject(engine, a)).ToArray());
        }

        // The arguments are cut at commas between two whole arguments. When the strings
        // themselves hold such commas, the cut giving the function's own number of parameters
        // wins, and among those the one leaving fewest strings with an odd count of quotes (a cut
        // inside HTML or JSON leaves one). So a page function called with arguments declares
        // each of them.
        static object[] SplitArguments(string text, int declared)
        {
            if (text.Length == 0)
                return new object[0];
            var counts = new List<int> { declared };
            for (int n = 1; n <= 16; n++)
                if (n != declared)
                    counts.Add(n);
            foreach (int count in counts.Where(c => c > 0))
            {
                List<string> best = null;
                int bestOdd = int.MaxValue;
                foreach (var pieces in Cuts(text, 0, count))
                {
                    int odd = pieces.Count(p => p[0] == '"' && p.Count(c => c == '"') % 2 == 1);
                    if (odd < bestOdd)
                    {
                        best = pieces;
                        bestOdd = odd;
                    }
                    if (odd == 0)
                        break;
                }
                if (best != null)
                    return best.Select(ToArgument).ToArray();
            }
            return new object[] { text };
        }

        static IEnumerable<List<string>> Cuts(string text, int start, int count)
        {
            if (count == 1)
            {
                if (IsArgument(text, start, text.Length))
                    yield return new List<string> { text.Substring(start) };
                yield break;
            }
            for (int comma = text.IndexOf(',', start); comma >= 0; comma = text.IndexOf(',', comma + 1))
            {
                if (!IsArgument(text, start, comma))
                    continue;
                foreach (var rest in Cuts(text, comma + 1, count - 1))
                {
                    rest.Insert(0, text.Substring(start, comma - start));
                    yield return rest;
                }
            }
        }

        static bool IsArgument(string text, int start, int end)
        {
            if (end <= start)
                return false;
            if (end - start >= 2 && text[start] == '"' && text[end - 1] == '"')
                return true;
            if (end - start > 24 || text[start] == '"')
                return false;
            double number;
            string piece = text.Substring(start, end - start);
            return piece == "True" || piece == "False"
                || double.TryParse(piece, NumberStyles.Float, CultureInfo.InvariantCulture, out number);
        }

        static object ToArgument(string piece)
        {
            if (piece[0] == '"')
                return piece.Substring(1, piece.Length - 2);
            if (piece == "True" || piece == "False")
                return piece == "True";
            return double.Parse(piece, NumberStyles.Float, CultureInfo.InvariantCulture);
        }

        // What the program gets back is a string: Mono's IDocument.InvokeScript returns one.
        static string ToResult(JsValue value)
        {
            if (value.IsUndefined() || value.IsNull())
                return null;
            if (value.IsBoolean())
                return value.AsBoolean() ? "True" : "False";
            if (value.IsNumber())
                return value.AsNumber().ToString(CultureInfo.InvariantCulture);
            return value.ToString();
        }

        // Gives the page and the files it links from the file system.
        class FileRequester : BaseRequester
        {
            public override bool SupportsProtocol(string protocol) => protocol == ProtocolNames.File;

            protected override Task<IResponse> PerformRequestAsync(Request request, CancellationToken cancel)
            {
                string path = new Uri(request.Address.Href).LocalPath;
                var response = new DefaultResponse { Address = request.Address };
                if (File.Exists(path))
                {
                    response.StatusCode = HttpStatusCode.OK;
                    response.Content = new MemoryStream(File.ReadAllBytes(path));
                    string type;
                    if (Types.TryGetValue(Path.GetExtension(path).ToLowerInvariant(), out type))
                        response.Headers[HeaderNames.ContentType] = type;
                }
                else
                {
                    response.StatusCode = HttpStatusCode.NotFound;
                    response.Content = new MemoryStream();
                }
                return Task.FromResult<IResponse>(response);
            }

            static readonly Dictionary<string, string> Types = new Dictionary<string, string>
            {
                { ".html", "text/html" }, { ".htm", "text/html" }, { ".js", "text/javascript" }, { ".css", "text/css" },
            };
        }
    }
}
