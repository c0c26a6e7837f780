/*
 * Event data that hands an IDataLoader to handlers once authentication completes; the value is
 * stored as given, null included.
 */
using System;
using ServerProtocol.Universal;

namespace USPConf.Controls.Panels
{
    public class AuthenticatedEventArgs : EventArgs
    {
        private readonly IDataLoader dataLoader;

        public IDataLoader DataLoader
        {
            get
            {
                return this.dataLoader;
            }
        }

        public AuthenticatedEventArgs(IDataLoader dataLoader)
        {
            this.dataLoader = dataLoader;
        }
    }
}
