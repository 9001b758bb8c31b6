/*
 * Carries an optional Message with the reason an ad failed to load, passed to load-failure event
 * handlers.
 */
using System;
using UnityEngine;

namespace GoogleMobileAds.Api
{
    // Event arguments passed when an ad failed to load.
    public class AdFailedToLoadEventArgs : EventArgs
    {
        public AdFailedToLoadEventArgs()
        {
        }

        public string Message
        {
            get;
            set;
        }
    }
}
