/*
 * Tests recording and replay on the drums scene. A recording is a file record<N>.txt in the data
 * folder's records directory, with one line per hit holding a sound path and a time in
 * milliseconds. The first test makes recordings through host commands, with real sleeps between
 * the hits. The other two tests write the files directly and then drive the Recordings scene.
 * Replay timing is read back from console lines that log each sound with its game time.
 */
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class RecordingTests
{
    /// <summary>
    /// The game time at which the output shows the sound first played.
    /// </summary>
    private static double PlayedAt(Game game, string sound)
    {
        // Takes the first line of the form "play MenuSounds/<sound> at <time>"; the fourth
        // space-separated field is the time. The invariant culture makes a dot the decimal
        // separator on any locale. First throws if the sound never played.
        string line = game.Output.Split('\n').First(l => l.StartsWith("play MenuSounds/" + sound + " at "));
        return double.Parse(line.Split(' ')[3], CultureInfo.InvariantCulture);
    }

    private static long TimeOf(string line, string sound)
    {
        // The line must be for the given sound. Field 1 of "MenuSounds/<sound> <ms>" is the time.
        Assert.StartsWith("MenuSounds/" + sound + " ", line);
        return long.Parse(line.Split(' ')[1]);
    }

    [Fact]
    public void ARecordingHoldsOneLinePerHitTimedSinceRecStartLessPauses()
    {
        using (Game game = Game.OnDrums())
        {
            Host.Command("CanvasDrumsScene.LearnStart 0");
            Host.Command("CanvasDrumsScene.RecStart");
            // Kick comes about 200 ms after RecStart, so its time is checked against 200–290.
            Thread.Sleep(200);
            Host.Command("CanvasDrumsScene.Kick");
            Host.Command("CanvasDrumsScene.PauseStart");
            Thread.Sleep(300);
            // Tom is hit while paused and must not be written, which leaves the file with two
            // lines, Kick and Snore.
            Host.Command("CanvasDrumsScene.Tom");
            Host.Command("CanvasDrumsScene.PauseStop");
            Thread.Sleep(100);
            // Snore comes about 200 + 300 + 100 = 600 ms after RecStart. With the 300 ms pause
            // taken off, that is near 300, hence the 300–550 range.
            Host.Command("CanvasDrumsScene.Snore");
            Host.Command("CanvasDrumsScene.RecStop");
            // A second recording goes to record1.txt. Ride, hit at once, must get a time from 0 to
            // 90, so timing restarts with each recording.
            Host.Command("CanvasDrumsScene.RecStart");
            Host.Command("CanvasDrumsScene.Ride");
            Host.Command("CanvasDrumsScene.RecStop");

            string[] first = File.ReadAllLines(Path.Combine(game.data, "records", "record0.txt"));
            Assert.Equal(2, first.Length);
            Assert.InRange(TimeOf(first[0], "Kick"), 200, 290);
            Assert.InRange(TimeOf(first[1], "Snore"), 300, 550);
            string[] second = File.ReadAllLines(Path.Combine(game.data, "records", "record1.txt"));
            Assert.InRange(TimeOf(second.Single(), "Ride"), 0, 90);
        }
    }

    [Fact]
    public void AReplayPlaysTheRecordingAtItsTimesAndSwapsPlayBackAfterTheLast()
    {
        using (Game game = Game.OnDrums())
        {
            File.WriteAllLines(Path.Combine(game.data, "records", "record0.txt"), new[] { "MenuSounds/Kick 0" });
            File.WriteAllLines(Path.Combine(game.data, "records", "record1.txt"), new[] { "MenuSounds/Crash 500", "MenuSounds/Ride 1000" });
            Host.Command("CanvasDrumsScene.Play");
            Assert.Equal("Recordings", Application.loadedLevelName);
            // With two files the slider's maximum is 1, the highest recording index.
            Assert.Equal(1, Game.Find("Slider").GetComponent<Slider>().maxValue);

            Host.Command("CanvasRecordingsScene.PlaySong 1");
            Host.Command("NumberScript.ChangeNumber 1");
            Host.Command("CanvasRecordingsScene.PlayButton");
            // Index 1 is shown as "Song no. 2".
            Assert.Equal("Song no. 2", Game.TextOf("Number"));
            Assert.True(Game.ImageOf("Pause").enabled);
            // The frames after a command last as long as it took in real time, so the times are
            // checked against each other.
            game.Step(0.3);
            // Crash is at 500 ms. At 0.3 s it has not played; at 0.6 s it has, while Ride at 1000
            // ms still has not.
            Assert.DoesNotContain("MenuSounds/Crash", game.Output);
            game.Step(0.3);
            Assert.Contains("play MenuSounds/Crash", game.Output);
            Assert.DoesNotContain("MenuSounds/Ride", game.Output);
            Assert.False(Game.ImageOf("Play").enabled);
            game.Step(0.5);
            // Ride must follow Crash by 0.5 s of game time, the 500 ms between their recorded
            // times, within 10 ms. record0's Kick must never play, since recording 1 was chosen.
            Assert.InRange(PlayedAt(game, "Ride") - PlayedAt(game, "Crash"), 0.49, 0.51);
            Assert.DoesNotContain("MenuSounds/Kick", game.Output);
            Assert.True(Game.ImageOf("Play").enabled);
            Assert.False(Game.ImageOf("Pause").enabled);

            Host.Command("CanvasRecordingsScene.StopButton");
            Assert.Equal("Recordings", Application.loadedLevelName);
            Host.Command("CanvasRecordingsScene.BackButton");
            Assert.Equal("drums", Application.loadedLevelName);
        }
    }

    [Fact]
    public void TheRecordingsListHighlightsTheChosenRecording()
    {
        using (Game game = Game.OnDrums())
        {
            string records = Path.Combine(game.data, "records");
            File.WriteAllLines(Path.Combine(records, "record0.txt"), new[] { "MenuSounds/Kick 0" });
            File.WriteAllLines(Path.Combine(records, "record1.txt"), new[] { "MenuSounds/Crash 500" });
            Host.Command("CanvasDrumsScene.Play");
            CreateScrollRecordings list = Game.Script<CreateScrollRecordings>();
            Assert.False(list.IsListEmpty());
            Color[] Colours() => Object.FindObjectsOfType<RecordingButton>().Select(b => b.GetComponent<Image>().color).ToArray();
            // Before any click, the first button is black and the second white, in
            // FindObjectsOfType order.
            Assert.Equal(new[] { Color.black, Color.white }, Colours());

            Host.Command("click record1");

            // After a click, the test expects this colour on the button that was not chosen and
            // black on the chosen one.
            Color.TryParseHexString("103456FF", out Color unchosen);
            Assert.Equal(1, list.CurrentRecordingId);
            Assert.Equal(new[] { unchosen, Color.black }, Colours());
            // After every file is deleted, StopButton must leave the list empty.
            foreach (string file in Directory.GetFiles(records)) File.Delete(file);
            Host.Command("CanvasRecordingsScene.StopButton");
            Assert.True(Game.Script<CreateScrollRecordings>().IsListEmpty());
        }
    }
}
