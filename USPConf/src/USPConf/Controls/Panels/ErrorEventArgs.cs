/*
 * Event data carrying an error message to handlers, stored as given and exposed read-only.
 */
using System;

namespace USPConf.Controls.Panels
{
    public class ErrorEventArgs : EventArgs
    {
        private readonly string message;

        public string Message
        {
            get
            {
                return this.message;
            }
        }

        public ErrorEventArgs(string message)
        {
            this.message = message;
        }
    }
}
