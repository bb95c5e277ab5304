// Stand-in for CefSharp: the browser's load events.
using System;

namespace CefSharp
{
    public enum CefErrorCode { None = 0, Failed = -2, Aborted = -3, InvalidUrl = -300, NameNotResolved = -105, ConnectionRefused = -102 }

    public class LoadingStateChangedEventArgs : EventArgs
    {
        public LoadingStateChangedEventArgs(bool canGoForward, bool canGoBack, bool isLoading)
        {
            CanGoForward = canGoForward;
            CanGoBack = canGoBack;
            IsLoading = isLoading;
        }

        public bool CanGoForward { get; }
        public bool CanGoBack { get; }
        public bool IsLoading { get; }
    }

    public class LoadErrorEventArgs : EventArgs
    {
        public LoadErrorEventArgs(string failedUrl, CefErrorCode errorCode, string errorText)
        {
            FailedUrl = failedUrl;
            ErrorCode = errorCode;
            ErrorText = errorText;
        }

        public string FailedUrl { get; }
        public CefErrorCode ErrorCode { get; }
        public string ErrorText { get; }
    }
}
