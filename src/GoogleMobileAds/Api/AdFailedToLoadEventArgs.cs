using System;

namespace GoogleMobileAds.Api
{

    // Defines the event arguments of the terminal errors from the Google Mobile
    // Ads SDK.
    public class AdFailedToLoadEventArgs : EventArgs
    {

        // The description of the error which had occurred.
        public string Message
        {
            get;
            set;
        }
    }

}
