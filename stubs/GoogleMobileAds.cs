// Stand-in for the Google Mobile Ads plug-in (GoogleMobileAds.Api): no ad service is reached, each
// call prints one line. An interstitial loads at once, unless a test sets NextError for the next load.
using System;

namespace GoogleMobileAds.Api
{
    public enum AdPosition { Bottom }

    public class AdSize
    {
        public static readonly AdSize Banner = new AdSize();
    }

    public class AdRequest
    {
        public class Builder
        {
            public AdRequest Build()
            {
                return new AdRequest();
            }
        }
    }

    public class BannerView
    {
        readonly string adUnitId;

        /// <summary>
        /// Size and position are ignored here; the plug-in uses them for the banner's dimensions
        /// and screen placement.
        /// </summary>
        public BannerView(string adUnitId, AdSize size, AdPosition position)
        {
            this.adUnitId = adUnitId;
        }

        public void LoadAd(AdRequest request)
        {
            Console.WriteLine("ad: banner loaded " + adUnitId);
        }

        public void Show()
        {
            Console.WriteLine("ad: banner shown");
        }

        public void Hide()
        {
            Console.WriteLine("ad: banner hidden");
        }

        public void Destroy()
        {
            Console.WriteLine("ad: banner destroyed");
        }
    }

    public class AdFailedToLoadEventArgs : EventArgs
    {
        public string Message;
    }

    public class InterstitialAd
    {
        /// <summary>Set only by a test: the next load fails with this message.</summary>
        public static string NextError;
        readonly string adUnitId;
        bool loaded;

        public event EventHandler<EventArgs> AdLoaded;
        public event EventHandler<EventArgs> AdOpened;
        public event EventHandler<AdFailedToLoadEventArgs> AdFailedToLoad;

        public InterstitialAd(string adUnitId)
        {
            this.adUnitId = adUnitId;
        }

        /// <summary>
        /// Events fire before LoadAd returns here, so handlers added after the call miss them; the
        /// plug-in raises them after a network request.
        /// </summary>
        public void LoadAd(AdRequest request)
        {
            Console.WriteLine("ad: interstitial load " + adUnitId);
            string error = NextError;
            NextError = null;
            if (error != null)
                AdFailedToLoad?.Invoke(this, new AdFailedToLoadEventArgs { Message = error });
            else
            {
                loaded = true;
                AdLoaded?.Invoke(this, EventArgs.Empty);
            }
        }

        public bool IsLoaded()
        {
            return loaded;
        }

        public void Show()
        {
            Console.WriteLine("ad: interstitial shown");
            AdOpened?.Invoke(this, EventArgs.Empty);
        }

        public void Destroy()
        {
            Console.WriteLine("ad: interstitial destroyed");
        }
    }
}
