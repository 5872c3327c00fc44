// Stand-in for the Google Mobile Ads plug-in. There is no ad network here: an ad with an ad unit
// id loads at once, one without fails to load, and showing an ad prints what would be on screen.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace GoogleMobileAds.Api
{
    public enum Gender
    {
        Male
    }

    public enum AdPosition
    {
        Top
    }

    public class AdSize
    {
        public static AdSize SmartBanner { get; } = new AdSize();
    }

    public class AdRequest
    {
        internal readonly List<string> keywords = new List<string>();
        internal readonly Dictionary<string, string> extras = new Dictionary<string, string>();
        internal Gender gender;
        internal DateTime birthday;
        internal bool childDirected;

        public class Builder
        {
            private readonly AdRequest request = new AdRequest();

            public Builder AddKeyword(string keyword)
            {
                request.keywords.Add(keyword);
                return this;
            }

            public Builder SetGender(Gender gender)
            {
                request.gender = gender;
                return this;
            }

            public Builder SetBirthday(DateTime birthday)
            {
                request.birthday = birthday;
                return this;
            }

            public Builder TagForChildDirectedTreatment(bool childDirected)
            {
                request.childDirected = childDirected;
                return this;
            }

            public Builder AddExtra(string key, string value)
            {
                request.extras[key] = value;
                return this;
            }

            public AdRequest Build()
            {
                return request;
            }
        }
    }

    public abstract class Ad
    {
        protected readonly string adUnitId;
        protected bool loaded;

        /// <summary>
        /// AdClosing, AdClosed and AdLeftApplication are never raised in this stub, so nothing
        /// subscribed to them runs; with the plug-in, dismissing a shown interstitial raises
        /// AdClosed.
        /// </summary>
        public event EventHandler<EventArgs> AdLoaded;
        public event EventHandler<AdFailedToLoadEventArgs> AdFailedToLoad;
        public event EventHandler<EventArgs> AdOpened;
        public event EventHandler<EventArgs> AdClosing;
        public event EventHandler<EventArgs> AdClosed;
        public event EventHandler<EventArgs> AdLeftApplication;

        protected Ad(string adUnitId)
        {
            this.adUnitId = adUnitId;
        }

        /// <summary>
        /// The request's keywords, gender, birthday, child-directed flag and extras are ignored
        /// here, while the plug-in sends them with the ad request; there, AdLoaded or
        /// AdFailedToLoad comes after LoadAd has returned, not inside it.
        /// </summary>
        public void LoadAd(AdRequest request)
        {
            loaded = !string.IsNullOrEmpty(adUnitId);
            if (loaded)
            {
                AdLoaded?.Invoke(this, EventArgs.Empty);
            }
            else
            {
                AdFailedToLoad?.Invoke(this, new AdFailedToLoadEventArgs { Message = "no ad unit id" });
            }
        }

        protected void RaiseOpened()
        {
            AdOpened?.Invoke(this, EventArgs.Empty);
        }
    }

    public class BannerView : Ad
    {
        private readonly AdPosition position;
        private bool visible;

        public BannerView(string adUnitId, AdSize size, AdPosition position) : base(adUnitId)
        {
            this.position = position;
        }

        /// <summary>
        /// Only makes a loaded banner visible.
        /// </summary>
        public void Show()
        {
            if (loaded && !visible)
            {
                visible = true;
                Debug.Log("banner " + adUnitId + " visible at " + position);
            }
        }
    }

    public class InterstitialAd : Ad
    {
        public InterstitialAd(string adUnitId) : base(adUnitId) { }

        public bool IsLoaded()
        {
            return loaded;
        }

        /// <summary>
        /// A loaded interstitial is shown once.
        /// </summary>
        public void Show()
        {
            if (loaded)
            {
                loaded = false;
                Debug.Log("interstitial " + adUnitId + " shown");
                RaiseOpened();
            }
        }
    }
}
