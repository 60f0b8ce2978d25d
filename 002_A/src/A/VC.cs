/*
 * Event arguments that pair an HttpWebRequest with an exception; both are read-only after
 * construction.
 */
using System;
using System.Net;
namespace A
{
    internal sealed class VC : EventArgs {

        internal VC(HttpWebRequest request, Exception exception)
        {
            Request = request;
            Exception = exception;
        }

        public HttpWebRequest Request { get; } 
        public Exception Exception { get; } 
    }
}
