/*
 * Checks the drum kit scene and the first launch: each drum's sound and the version's skin, the
 * cycling percussion images, the locks, coins and beat files a fresh start makes, buying songs by
 * tab and slot, the buttons and idle timeout that leave the kit, and quitting on Escape. Tests
 * start from new Game(), which opens on the tutorial, or from Game.OnDrums on the kit. They press
 * handlers with Host.Command and read scene objects through Game.Find, TextOf and ImageOf.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class DrumKitTests
{
    /// <summary>
    /// Each name is both a handler, CanvasDrumsScene.&lt;name&gt;, and a sound,
    /// MenuSounds/&lt;name&gt;.
    /// </summary>
    private static readonly string[] drums = { "Kick", "Kick2", "Snore", "Tom", "Tom2", "TomFX", "Floor", "Splash", "Stack", "Crash", "China", "Open", "Close", "Ride", "Block", "Tamb", "Cowbell" };

    /// <summary>
    /// Single fails the test unless exactly one of the three images is enabled.
    /// </summary>
    private static string Shown()
    {
        return new[] { "Tamb", "Block", "Cowbell" }.Single(n => Game.ImageOf(n).enabled);
    }

    [Fact]
    public void EveryDrumPlaysItsSoundAndTheKitWearsTheVersionsSkin()
    {
        using (Game game = new Game())
        {
            // Set before loading so the scene dresses the kit in skin 2.
            CanvasDrumsScene.version = 2;
            game.Load("drums");
            foreach (string drum in drums)
            {
                Host.Command("CanvasDrumsScene." + drum);
                // The space after the name keeps "Kick" from also counting the "Kick2" sound, and
                // "Tom" from counting "Tom2" or "TomFX".
                Assert.Equal(1, game.Count("play MenuSounds/" + drum + " "));
                Assert.Equal(drum, Game.Script<CanvasDrumsScene>().drumIs);
            }
            Assert.Equal("kick 2", Game.ImageOf("Kick").sprite.name);
            Assert.Equal("tomfx 2", Game.ImageOf("Tom").sprite.name);
            Assert.Equal("200", Game.TextOf("Cash"));

            // Change cycles Tamb, Block, Cowbell and back to Tamb.
            Assert.Equal("Tamb", Shown());
            Host.Command("CanvasDrumsScene.Change");
            Assert.Equal("Block", Shown());
            Host.Command("CanvasDrumsScene.Change");
            Assert.Equal("Cowbell", Shown());
            Host.Command("CanvasDrumsScene.Change");
            Assert.Equal("Tamb", Shown());
        }
    }

    [Fact]
    public void TheFirstLaunchShowsTheTutorialOnceLocksTheSongsGivesCoinsAndWritesTheBeats()
    {
        using (Game game = new Game())
        {
            Assert.Equal("Tutorial", Application.loadedLevelName);
            // All 28 locks, 0 to 27, start at 1; buying a song sets its lock to 0.
            Assert.True(Enumerable.Range(0, 28).All(i => PlayerPrefs.GetInt("Lock" + i) == 1));
            Assert.Equal(200, PlayerPrefs.GetInt("Player Cash"));
            string songs = Path.Combine(game.data, "songs");
            Assert.Equal(40, Directory.GetFiles(songs, "Bit noo *.txt").Length);
            // The test pairs Bit noo 9 with Songs.BitNo_0 and Bit noo 30 with Songs.BitNo_39, so
            // file numbers are not the field numbers.
            Assert.Equal(Songs.BitNo_0, File.ReadAllLines(Path.Combine(songs, "Bit noo 9.txt")));
            Assert.Equal(Songs.BitNo_39, File.ReadAllLines(Path.Combine(songs, "Bit noo 30.txt")));
            foreach (string song in Directory.GetFiles(songs))
            {
                // The first space-separated field of every line is a time that may not decrease;
                // the file name is the failure message.
                long[] times = File.ReadAllLines(song).Select(line => long.Parse(line.Split(' ')[0])).ToArray();
                Assert.True(times.Zip(times.Skip(1), (time, next) => time <= next).All(inOrder => inOrder), song);
            }

            // Two more loads of the kit still leave one Tutorial load, so the tutorial shows only
            // on the first launch.
            game.Load("drums");
            game.Load("drums");
            Assert.Equal(1, game.Count("scene Tutorial"));
        }
    }

    [Fact]
    public void BuyingASongTakes20CoinsAndUnlocksItsLock()
    {
        using (Game game = Game.OnDrums())
        {
            Host.Command("CanvasDrumsScene.Menu");
            Assert.True(Game.Find("MenuList").activeSelf);
            Assert.True(Game.Find("SlidingAreaVeryEasy").activeSelf);
            Host.Command("CanvasDrumsScene.MenuList 2");
            Assert.Equal(new[] { false, false, true, false }, new[] { "SlidingAreaVeryEasy", "SlidingAreaEasy", "SlidingAreaMedium", "SlidingAreaHard" }.Select(n => Game.Find(n).activeSelf));
            // On tab 2, slot 3 is lock 2 × 7 + 3 = 17; it costs 20, so 200 coins become 180 and
            // Lock16 stays shut.
            Host.Command("CanvasDrumsScene.Buying 3");
            Assert.True(Game.Find("Buying").activeSelf);
            Host.Command("CanvasDrumsScene.ButtonNo");
            Assert.False(Game.Find("Buying").activeSelf);

            Host.Command("CanvasDrumsScene.Buying 3");
            Host.Command("CanvasDrumsScene.ButtonYes");

            Assert.Equal(3, game.Count("scene drums"));
            Assert.Equal(0, PlayerPrefs.GetInt("Lock17"));
            Assert.False(Game.Find("Lock17").activeSelf);
            Assert.True(Game.Find("Lock16").activeSelf);
            Assert.Equal("180", Game.TextOf("Cash"));
        }
    }

    [Fact]
    public void LocksAreNumberedSevenATabAndASongNeeds20Coins()
    {
        using (Game game = Game.OnDrums())
        {
            int[] bought = new int[4];
            for (int tab = 0; tab < 4; tab++)
            {
                PlayerPrefs.SetInt("Player Cash", 20);
                Host.Command("CanvasDrumsScene.Menu");
                Host.Command("CanvasDrumsScene.MenuList " + tab);
                Host.Command("CanvasDrumsScene.Buying 6");
                Host.Command("CanvasDrumsScene.ButtonYes");
                // The lock opened this round is the one at 0 that earlier rounds did not buy;
                // Take(tab) skips the still-zero entries of later rounds so they don't exclude
                // lock 0.
                bought[tab] = Enumerable.Range(0, 28).Single(i => PlayerPrefs.GetInt("Lock" + i) == 0 && bought.Take(tab).All(b => b != i));
                Assert.Equal(0, PlayerPrefs.GetInt("Player Cash"));
            }
            // Slot 6 of tab t is lock 7t + 6.
            Assert.Equal(new[] { 6, 13, 20, 27 }, bought);

            // One coin short: the Unfortunately panel opens, lock 0 and the cash stay as they
            // were, and ButtonBackToMenu closes both panels.
            PlayerPrefs.SetInt("Player Cash", 19);
            Host.Command("CanvasDrumsScene.Menu");
            Host.Command("CanvasDrumsScene.Buying 0");
            Host.Command("CanvasDrumsScene.ButtonYes");
            Assert.True(Game.Find("Unfortunately").activeSelf);
            Assert.Equal(1, PlayerPrefs.GetInt("Lock0"));
            Assert.Equal(19, PlayerPrefs.GetInt("Player Cash"));
            Host.Command("CanvasDrumsScene.ButtonBackToMenu");
            Assert.False(Game.Find("Unfortunately").activeSelf);
            Assert.False(Game.Find("Buying").activeSelf);
        }
    }

    [Fact]
    public void TheKitsButtonsAndThirtyIdleSecondsLeaveForTheirScenes()
    {
        using (Game game = Game.OnDrums())
        {
            // Each pair is a handler and the scene it must load; reloading drums readies the next
            // press.
            foreach (string[] button in new[] { new[] { "Play", "Recordings" }, new[] { "Tutorial", "Tutorial" }, new[] { "Scheduler", "Scheduler" }, new[] { "BackToFun", "Comercial" } })
            {
                Host.Command("CanvasDrumsScene." + button[0]);
                Assert.Equal(button[1], Application.loadedLevelName);
                game.Load("drums");
            }

            Host.Command("CanvasDrumsScene.Crash");
            // The idle timeout runs on real time, so the test sleeps: 29 seconds keep the kit,
            // 30.1 leave for Comercial, and the test lasts over half a minute.
            Thread.Sleep(29000);
            game.Step(0.02);
            Assert.Equal("drums", Application.loadedLevelName);
            Thread.Sleep(1100);
            game.Step(0.02);
            Assert.Equal("Comercial", Application.loadedLevelName);
        }
    }

    [Fact]
    public void EscapeQuitsTheGame()
    {
        using (Game game = new Game(false))
        {
            // Host.Main reads these console commands; once key Escape sets quitRequested, the
            // Snore line after it must not play.
            Console.SetIn(new StringReader("load drums\nCanvasDrumsScene.Kick\nshow Cash\nkey Escape\nCanvasDrumsScene.Snore\n"));

            Host.Main();

            Assert.True(Player.quitRequested);
            Assert.Contains("play MenuSounds/Kick", game.Output);
            Assert.Contains("Cash: active True; text \"200\"", game.Output);
            Assert.DoesNotContain("play MenuSounds/Snore", game.Output);
        }
    }
}
