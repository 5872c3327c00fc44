using UnityEngine;
using Xunit;

public class DrumKitTests
{
    [Fact]
    public void ATapOnADrumPlaysItsSound()
    {
        using (Game game = Game.OnDrums())
        {
            Host.Command("CanvasDrumsScene.Snore");

            Assert.Contains("play MenuSounds/Snore", game.Output);
            Assert.Equal("Snore", Game.Script<CanvasDrumsScene>().drumIs);
        }
    }
}
