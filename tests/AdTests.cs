/*
 * Checks the ads: the commercial-break scene that the wall clock brings, banners and interstitials
 * per scene, and how often the full-screen interstitial is requested. Each test runs in a Game
 * from Game.OnDrums, drives it with Host.Command, Step and Load, and compares Count of message
 * texts. PassWallClock ages the break timer instead of sleeping.
 */
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

public class AdTests
{
    /// <summary>
    /// The break timer reads the wall clock: moves its start back instead of waiting.
    /// </summary>
    private static void PassWallClock(double seconds)
    {
        // The field is private and reached by reflection, so renaming it or changing its DateTime
        // type breaks this helper.
        FieldInfo begin = typeof(FullScreenAdSource).GetField("begin", BindingFlags.Instance | BindingFlags.NonPublic);
        // Each call moves the start further back, so calls add up: 58 and then 2 make the timer
        // read 60 seconds more than real time.
        begin.SetValue(FullScreenAdSource.Instance(), ((DateTime)begin.GetValue(FullScreenAdSource.Instance())).AddSeconds(-seconds));
    }

    [Fact]
    public void TheCommercialBreakComesAMinuteAfterStartThenEveryTwoMinutesAfterContinue()
    {
        using (Game game = Game.OnDrums())
        {
            // At 58 seconds a frame keeps the kit; two seconds more reach the minute and the next
            // frame loads Comercial.
            PassWallClock(58);
            game.Step(0.1);
            Assert.Equal("drums", Application.loadedLevelName);
            PassWallClock(2);
            game.Step(0.04);
            Assert.Equal("Comercial", Application.loadedLevelName);

            // The first continue shows the ad and the second returns to the kit, as the last test
            // in this file checks.
            Host.Command("ComercialSceneUtils.continueButtonHandler");
            Host.Command("ComercialSceneUtils.continueButtonHandler");
            Assert.Equal("drums", Application.loadedLevelName);
            // The timer counts again from the return: 118 seconds on, still the kit; 120, the
            // break.
            PassWallClock(118);
            game.Step(0.1);
            Assert.Equal("drums", Application.loadedLevelName);
            PassWallClock(2);
            game.Step(0.04);
            Assert.Equal("Comercial", Application.loadedLevelName);
        }
    }

    [Fact]
    public void NoCommercialBreakWhileASongIsSelected()
    {
        using (Game game = Game.OnDrums())
        {
            // With a song id set, even a full minute followed by a frame must leave the kit
            // loaded.
            SongVariables.currentSongId = 3;
            PassWallClock(60);
            game.Step(0.1);
            Assert.Equal("drums", Application.loadedLevelName);
        }
    }
}

public class BannerAndInterstitialTests
{
    [Fact]
    public void OneBannerARunAndInterstitialsOnEnteringTheSongMenuAndEvery200SecondsInThePiano()
    {
        using (Game game = Game.OnDrums())
        {
            Assert.Equal(1, game.Count("start banner ad"));
            Assert.Equal(1, game.Count("banner YOUR_AD_UNIT_ID_7 visible"));

            game.Load("PlaySongsMenu");
            Assert.Equal(1, game.Count("interstitial YOUR_AD_UNIT_ID_4 shown"));
            Assert.Equal(1, game.Count("banner YOUR_AD_UNIT_ID_1 visible"));

            game.Load("PianoScene");
            // 199 seconds in the piano stay short of the 200-second mark; 1.5 more pass it, so a
            // second interstitial shows.
            game.Step(199, 0.5f);
            Assert.Equal(1, game.Count("interstitial YOUR_AD_UNIT_ID_4 shown"));
            game.Step(1.5, 0.5f);
            Assert.Equal(2, game.Count("interstitial YOUR_AD_UNIT_ID_4 shown"));
            // With a song id set, 201 seconds bring no further interstitial.
            SongVariables.currentSongId = 2;
            game.Step(201, 0.5f);
            Assert.Equal(2, game.Count("interstitial YOUR_AD_UNIT_ID_4 shown"));
            // Returning to the kit must not start the banner a second time.
            game.Load("drums");
            Assert.Equal(1, game.Count("start banner ad"));
            Assert.Equal(2, game.Count(" visible at Top"));
        }
    }

    [Fact]
    public void TheFullScreenAdIsRequestedOnceUntilItIsShown()
    {
        using (Game game = Game.OnDrums())
        {
            // Two checks make one load event, since the ad is requested only once until it is
            // shown.
            Assert.True(FullScreenAd.IsInterstitialLoaded());
            Assert.True(FullScreenAd.IsInterstitialLoaded());
            Assert.Equal(1, game.Count("HandleInterstitialLoaded event received."));

            FullScreenAd.ShowAd();
            Assert.Equal(1, game.Count("interstitial YOUR_AD_UNIT_ID_9 shown"));
            Assert.Equal(1, game.Count("HandleInterstitialLoaded event received."));
            // After showing, the source reports no ad; the next two checks through FullScreenAd
            // bring one more load event between them.
            Assert.False(FullScreenAdSource.Instance().IsInterstitialLoaded());
            Assert.True(FullScreenAd.IsInterstitialLoaded());
            Assert.True(FullScreenAd.IsInterstitialLoaded());
            Assert.Equal(2, game.Count("HandleInterstitialLoaded event received."));
        }
    }

    [Fact]
    public void ContinueShowsTheAdAndPaysFiveThenReturnsToTheKit()
    {
        using (Game game = Game.OnDrums())
        {
            Host.Command("CanvasDrumsScene.BackToFun");
            Assert.Equal("Comercial", Application.loadedLevelName);

            // The first continue shows the ad, logs the analytics event and credits five coins,
            // yet requests no new ad.
            Host.Command("ComercialSceneUtils.continueButtonHandler");
            Assert.Equal(1, game.Count("interstitial YOUR_AD_UNIT_ID_9 shown"));
            Assert.Equal(1, game.Count("analytics: Przycisk continue"));
            Assert.Equal("Here is your 5", Game.TextOf("Title"));
            Assert.Equal(1, game.Count("HandleInterstitialLoaded event received."));

            // The second continue requests a fresh ad without showing one and returns to the kit,
            // where cash reads 205: the starting 200 plus 5.
            Host.Command("ComercialSceneUtils.continueButtonHandler");
            Assert.Equal(2, game.Count("HandleInterstitialLoaded event received."));
            Assert.Equal(1, game.Count("interstitial YOUR_AD_UNIT_ID_9 shown"));
            Assert.Equal("drums", Application.loadedLevelName);
            Assert.Equal("205", Game.TextOf("Cash"));
        }
    }
}
