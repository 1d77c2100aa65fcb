/*
 * EventArgs subclass carrying one settable Message string, null until assigned.
 */
using System;

namespace GoogleMobileAds.Api
{
    public class AdFailedToLoadEventArgs : EventArgs
    {

        public AdFailedToLoadEventArgs()
        {
        }

        public string Message { get; set; }

    }
}
