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
        FieldInfo begin = typeof(FullScreenAdSource).GetField("begin", BindingFlags.Instance | BindingFlags.NonPublic);
        begin.SetValue(FullScreenAdSource.Instance(), ((DateTime)begin.GetValue(FullScreenAdSource.Instance())).AddSeconds(-seconds));
    }

    [Fact]
    public void TheCommercialBreakComesAMinuteAfterStartThenEveryTwoMinutesAfterContinue()
    {
        using (Game game = Game.OnDrums())
        {
            PassWallClock(58);
            game.Step(0.1);
            Assert.Equal("drums", Application.loadedLevelName);
            PassWallClock(2);
            game.Step(0.04);
            Assert.Equal("Comercial", Application.loadedLevelName);

            Host.Command("ComercialSceneUtils.continueButtonHandler");
            Host.Command("ComercialSceneUtils.continueButtonHandler");
            Assert.Equal("drums", Application.loadedLevelName);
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
            SongVariables.currentSongId = 3;
            PassWallClock(60);
            game.Step(0.1);
            Assert.Equal("drums", Application.loadedLevelName);
        }
    }
}
