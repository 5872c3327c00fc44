/*
 * Tests the kit's learn, play and listen modes against song files songs/Bit noo <N>.txt in the
 * data folder. Each line is a time in milliseconds and a drum name; Song reads these files and
 * WriteSong replaces them. A drum counts as highlighted when its image is blue, and Highlighted
 * also requires a 15×15 size when blue and 0×0 otherwise. Taps are host commands named after the
 * drum, and time passes through Game.Step frames. Results come from the kit's public fields, the
 * Result panel texts and PlayerPrefs.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class SongModeTests
{
    private static string[] Song(Game game, int number)
    {
        return File.ReadAllLines(Path.Combine(game.data, "songs", "Bit noo " + number + ".txt"));
    }

    private static void WriteSong(Game game, int number, params string[] lines)
    {
        File.WriteAllLines(Path.Combine(game.data, "songs", "Bit noo " + number + ".txt"), lines);
    }

    private static bool Highlighted(string drum)
    {
        Image image = Game.ImageOf(drum);
        bool blue = image.color.Equals(Color.blue);
        // Fails the test whenever colour and size disagree, so a highlight must set both.
        Assert.Equal(blue ? new Vector2(15, 15) : new Vector2(0, 0), image.rectTransform.sizeDelta);
        return blue;
    }

    private static string[] HighlightedDrums()
    {
        // The result keeps this fixed order, which the chord checks compare against.
        return new[] { "Kick", "Snore", "Ride", "Crash", "Close", "Open", "Tom" }.Where(Highlighted).ToArray();
    }

    private static bool MenuEnabled()
    {
        return Game.Find("Menu").GetComponent<Button>().enabled;
    }

    [Fact]
    public void LearnModeMovesOnOnlyOnTheRightDrumUntilTheSongEnds()
    {
        using (Game game = Game.OnDrums())
        {
            CanvasDrumsScene kit = Game.Script<CanvasDrumsScene>();
            Host.Command("CanvasDrumsScene.LearnStart 0");
            // The drum name from song 0's first line.
            string first = Song(game, 0)[0].Split(' ')[1];
            Assert.True(Highlighted(first));
            Assert.False(MenuEnabled());

            // After a Tom tap, p reads 1 and the first drum is still highlighted.
            Host.Command("CanvasDrumsScene.Tom");
            Assert.Equal(1, kit.p);
            Assert.True(Highlighted(first));

            // Taps whatever drumShouldBe names until learnStart turns false; the 200 cap ends the
            // loop if it never does.
            for (int taps = 0; kit.learnStart && taps < 200; taps++)
            {
                Host.Command("CanvasDrumsScene." + kit.drumShouldBe);
            }
            Assert.False(kit.learnStart);
            Assert.True(MenuEnabled());

            // Restarting learn highlights the first drum again. A right tap then keeps learn
            // running, and p reads 2.
            Host.Command("CanvasDrumsScene.LearnStart 0");
            Assert.True(Highlighted(first));
            Host.Command("CanvasDrumsScene." + first);
            Assert.True(kit.learnStart);
            Assert.Equal(2, kit.p);
        }
    }

    [Fact]
    public void PlayModeScoresRightTapsInTimeAndPaysTheCoins()
    {
        using (Game game = Game.OnDrums())
        {
            string[] song = Song(game, 1);
            Host.Command("CanvasDrumsScene.PlayBit 1");
            double time = 0;
            foreach (string line in song)
            {
                // Each tap is aimed 10 ms after its note's time, and only the gap since the last
                // tap is stepped. For notes at 0 and 500 ms, the steps are 0.01 s and then 0.5 s.
                double at = double.Parse(line.Split(' ')[0]) / 1000 + 0.01;
                game.Step(at - time);
                time = at;
                // Each note's drum must be highlighted when it is tapped, except on the last line.
                Assert.True(line == song.Last() || Highlighted(line.Split(' ')[1]), line);
                Host.Command("CanvasDrumsScene." + line.Split(' ')[1]);
            }
            game.Step(0.1);

            CanvasDrumsScene kit = Game.Script<CanvasDrumsScene>();
            Assert.True(Game.Find("Result").activeSelf);
            // Coins must be gained, and the score, above 50, is shown rounded up. Cash must be 200
            // plus the coins gained.
            Assert.True(kit.gained > 0);
            Assert.Equal(System.Math.Ceiling(kit.score).ToString(), Game.TextOf("ScoreHow"));
            Assert.True(kit.score > 50);
            Assert.Equal(kit.gained.ToString(), Game.TextOf("GainedHow"));
            Assert.Equal(200 + kit.gained, PlayerPrefs.GetInt("Player Cash"));
            Assert.True(MenuEnabled());
            // Once the result is shown, only RecStart's image is enabled.
            Assert.Equal(new[] { true, false, false, false }, new[] { "RecStart", "RecStop", "PauseStart", "PauseStop" }.Select(button => Game.ImageOf(button).enabled));
        }
    }

    [Fact]
    public void PlayModeStreakTextsPercentageAndCoins()
    {
        using (Game game = Game.OnDrums())
        {
            // Song 5 has twelve notes 300 ms apart, Kick on even notes and Snore on odd ones: "0
            // Kick", "300 Snore", … "3300 Snore".
            WriteSong(game, 5, Enumerable.Range(0, 12).Select(n => n * 300 + (n % 2 == 0 ? " Kick" : " Snore")).ToArray());
            Host.Command("CanvasDrumsScene.PlayBit 5");
            string[] texts = new string[12];
            Color[] colours = new Color[12];
            // Eleven taps are made: tap 9 is Tom where Snore is due, and the twelfth note is never
            // tapped. The Debug text and colour are read before each tap, after 0.1 s for the
            // first and 0.3 s for the rest.
            for (int note = 0; note < 11; note++)
            {
                game.Step(note == 0 ? 0.1 : 0.3);
                Text debug = Game.Find("Debug").GetComponent<Text>();
                texts[note] = debug.text;
                colours[note] = debug.color;
                Host.Command("CanvasDrumsScene." + (note == 9 ? "Tom" : note % 2 == 0 ? "Kick" : "Snore"));
            }
            game.Step(0.4);

            // The text read before each of taps 1 to 10 reflects the taps before it: two each of
            // GOOD!, PERFECT! and AVESOME!, then MASTER OF DRUMS!. After the wrong Tom the text is
            // empty. The colours go red, yellow, green and blue with the texts, and white after
            // the miss.
            Assert.Equal(new[] { "GOOD!", "GOOD!", "PERFECT!", "PERFECT!", "AVESOME!", "AVESOME!", "MASTER OF DRUMS!", "MASTER OF DRUMS!", "MASTER OF DRUMS!", "" },
                texts.Skip(1).Take(10).ToArray());
            Assert.Equal(new[] { Color.red, Color.yellow, Color.green, Color.blue, Color.white }, new[] { colours[1], colours[3], colours[5], colours[7], colours[10] });
            // Score 91 and 46 coins give cash 246 (200 + 46), shown in Cash as well.
            Assert.Equal("91", Game.TextOf("ScoreHow"));
            Assert.Equal("46", Game.TextOf("GainedHow"));
            Assert.Equal(246, PlayerPrefs.GetInt("Player Cash"));
            Assert.Equal("246", Game.TextOf("Cash"));
        }
    }

    [Fact]
    public void ListenModePlaysAndHighlightsEveryNoteAtItsTime()
    {
        using (Game game = Game.OnDrums())
        {
            Host.Command("CanvasDrumsScene.MenuList 1");
            // The test reads song 12 as the one that Listen 2 plays after MenuList 1.
            string[] song = Song(game, 12);
            Host.Command("CanvasDrumsScene.Listen 2");
            game.Step(0.05);
            Assert.True(Highlighted(song[0].Split(' ')[1]));
            Assert.False(MenuEnabled());

            // Steps to the last note's time. Then each drum's play lines must match its count of
            // lines in the file, nothing is highlighted, and the menu is enabled again.
            game.Step(double.Parse(song.Last().Split(' ')[0]) / 1000);

            foreach (string drum in song.Select(l => l.Split(' ')[1]).Distinct())
            {
                Assert.Equal(song.Count(l => l.EndsWith(" " + drum)), game.Count("play MenuSounds/" + drum + " "));
            }
            Assert.Empty(HighlightedDrums());
            Assert.True(MenuEnabled());
        }
    }

    [Fact]
    public void ChordsAreHighlightedAndClearedTogetherInLearnPlayAndListen()
    {
        using (Game game = Game.OnDrums())
        {
            // Chords at 500 ms (Snore, Ride, Crash), 1500 ms (Close, Open) and 4000 ms (Kick,
            // Snore).
            WriteSong(game, 4, "0 Kick", "500 Snore", "500 Ride", "500 Crash", "1000 Kick", "1500 Close", "1500 Open", "2000 Kick", "2500 Snore", "3000 Kick", "3500 Snore", "4000 Kick", "4000 Snore");
            CanvasDrumsScene kit = Game.Script<CanvasDrumsScene>();

            Host.Command("CanvasDrumsScene.LearnStart 4");
            Host.Command("CanvasDrumsScene.Kick");
            Assert.Equal(new[] { "Snore", "Ride", "Crash" }, HighlightedDrums());
            // In learn mode, one tap on any drum of a chord, here Ride, clears the whole chord and
            // moves on.
            Host.Command("CanvasDrumsScene.Ride");
            Assert.Equal(new[] { "Kick" }, HighlightedDrums());
            Host.Command("CanvasDrumsScene.Kick");
            Assert.Equal(new[] { "Close", "Open" }, HighlightedDrums());
            Host.Command("CanvasDrumsScene.Open");
            Assert.Equal(new[] { "Kick" }, HighlightedDrums());
            Host.Command("CanvasDrumsScene.Kick");
            Host.Command("CanvasDrumsScene.Snore");
            Host.Command("CanvasDrumsScene.Kick");
            // After the Kick, Snore and Kick taps for 2000, 2500 and 3000 ms, learn mode must be
            // over with nothing highlighted.
            Assert.False(kit.learnStart);
            Assert.Empty(HighlightedDrums());

            foreach (string mode in new[] { "PlayBit", "Listen" })
            {
                Host.Command("CanvasDrumsScene." + mode + " 4");
                // In both modes, with no taps: the 500 ms chord is lit at 0.7 s, the 1000 ms Kick
                // at 1.2 s, and Close with Open at 1.7 s. Nothing is lit after 4.2 s.
                game.Step(0.7);
                Assert.Equal(new[] { "Snore", "Ride", "Crash" }, HighlightedDrums());
                game.Step(0.5);
                Assert.Equal(new[] { "Kick" }, HighlightedDrums());
                game.Step(0.5);
                Assert.Equal(new[] { "Close", "Open" }, HighlightedDrums());
                game.Step(2.5);
                Assert.Empty(HighlightedDrums());
            }
        }
    }
}
