// Stand-in for CefSharp.WinForms: the browser control. The browser counts as initialized once its window handle
// exists (as in CefSharp); a load raises the loading-state events; an http(s) or file address loads, anything else
// gives a load error. Nothing is rendered; scripts the host asks to run are kept in order in ExecutedScripts.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace CefSharp.WinForms
{
    public class ChromiumWebBrowser : Control
    {
        private readonly Dictionary<string, object> boundObjects = new Dictionary<string, object>();
        private readonly List<string> executedScripts = new List<string>();

        public ChromiumWebBrowser(string address)
        {
            Address = address;
        }

        public string Address { get; private set; }
        public bool IsBrowserInitialized { get; private set; }
        public bool IsLoading { get; private set; }
        public IReadOnlyDictionary<string, object> BoundObjects => boundObjects;

        public IList<string> ExecutedScripts
        {
            get { lock (executedScripts) return executedScripts.ToList(); }
        }

        public event EventHandler<LoadingStateChangedEventArgs> LoadingStateChanged;
        public event EventHandler<LoadErrorEventArgs> LoadError;

        /// <summary>Objects must be bound before the browser is created.</summary>
        public void RegisterJsObject(string name, object objectToBind)
        {
            if (IsBrowserInitialized) throw new InvalidOperationException("Objects must be registered before the browser is initialized.");
            boundObjects[name] = objectToBind;
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            IsBrowserInitialized = true;
            Load(Address);
        }

        public void Load(string url)
        {
            Address = url;
            if (!IsBrowserInitialized) return;
            IsLoading = true;
            LoadingStateChanged?.Invoke(this, new LoadingStateChangedEventArgs(false, false, true));
            Uri uri;
            if (!Uri.TryCreate(url, UriKind.Absolute, out uri) || !(uri.Scheme == "http" || uri.Scheme == "https" || uri.Scheme == "file"))
                LoadError?.Invoke(this, new LoadErrorEventArgs(url, CefErrorCode.InvalidUrl, "Invalid URL"));
            IsLoading = false;
            LoadingStateChanged?.Invoke(this, new LoadingStateChangedEventArgs(false, false, false));
        }

        internal void ExecuteScript(string script)
        {
            if (!IsBrowserInitialized) throw new InvalidOperationException("Browser is not initialized.");
            lock (executedScripts) executedScripts.Add(script);
        }
    }
}
