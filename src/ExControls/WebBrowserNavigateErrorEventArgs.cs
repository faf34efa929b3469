/*
 * Event data for a failed browser navigation, carrying the address, the frame name, the numeric
 * status code and a cancel flag, all of which can be set after construction.
 */
using System;

namespace ExControls
{
    public class WebBrowserNavigateErrorEventArgs : EventArgs
    {
        public WebBrowserNavigateErrorEventArgs(string url, string frame, int statusCode, bool cancel)
        {
            urlValue = url;
            frameValue = frame;
            statusCodeValue = statusCode;
            cancelValue = cancel;
        }

        public string Url
        {
            get { return urlValue; }
            set { urlValue = value; }
        }

        public string Frame
        {
            get { return frameValue; }
            set { frameValue = value; }
        }

        public int StatusCode
        {
            get { return statusCodeValue; }
            set { statusCodeValue = value; }
        }

        /// <summary>
        /// Writable, so a handler can change the flag on the shared instance; the constructor
        /// argument is only its starting value.
        /// </summary>
        public bool Cancel
        {
            get { return cancelValue; }
            set { cancelValue = value; }
        }

        string urlValue;
        string frameValue;
        int statusCodeValue;
        bool cancelValue;
    }
}
