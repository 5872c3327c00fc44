/*
 * Tests the instrument menu through host commands. Pages are turned with the right and left
 * handlers, and each page is read as the labels of the InstrumentButton objects present after two
 * 20 ms frames. Button state is checked through Game.Find. The second test stores owned
 * instruments in PlayerPrefs, clicks buttons, and checks the scene and static ids each click
 * leaves behind.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class InstrumentMenuTests
{
    private static string[] Page(Game game)
    {
        // Two frames at Game.Step's 20 ms default pass before the labels are read. The order is
        // whatever FindObjectsOfType returns, which the tests compare with earlier reads and with
        // first and last labels.
        game.Step(0.04);
        return Object.FindObjectsOfType<InstrumentButton>().Select(b => b.nameLabel.text).ToArray();
    }

    private static bool Interactable(string name)
    {
        return Game.Find(name).GetComponent<Button>().interactable;
    }

    [Fact]
    public void PagesShowEveryInstrumentOnceAndGreyOutAtBothEnds()
    {
        using (Game game = new Game())
        {
            PlayerPrefs.SetInt("Player Cash", 35);
            game.Load("Instruments");
            Assert.Equal("35", Game.TextOf("Cash"));
            List<string[]> pages = new List<string[]> { Page(game) };
            Assert.False(Interactable("Left"));
            // Five right presses after the first page give six pages. Together they must hold 128
            // distinct names, so no instrument is repeated across pages and none is left out.
            for (int part = 1; part <= 5; part++)
            {
                Host.Command("InstrumentMenuButtonHandler.HandleRightButton");
                pages.Add(Page(game));
            }

            string[] all = pages.SelectMany(p => p).ToArray();
            Assert.Equal(128, all.Length);
            Assert.Equal(128, all.Distinct().Count());
            Assert.Equal("Acoustic Grand Piano", pages[0].First());
            Assert.Equal("Acoustic Guitar (steel)", pages[1].First());
            Assert.Equal("Gunshot", pages[5].Last());
            Assert.False(Interactable("Right"));
            Assert.True(Interactable("Left"));
            // Six play lines for MenuSounds/Open are expected over the scene load and the five
            // page turns.
            Assert.Equal(6, game.Output.Split('\n').Count(l => l.StartsWith("play MenuSounds/Open ")));

            Host.Command("InstrumentMenuButtonHandler.HandleLeftButton");
            Assert.Equal(pages[4], Page(game));
            Assert.True(Interactable("Right"));
            // Four more left presses go from page 4 to page 0; the page is read only after the
            // loop.
            for (int part = 3; part >= 0; part--)
            {
                Host.Command("InstrumentMenuButtonHandler.HandleLeftButton");
            }
            Assert.Equal(pages[0], Page(game));
            Assert.False(Interactable("Left"));

            Host.Command("InstrumentMenuButtonHandler.HandleRightButton");
            Host.Command("InstrumentMenuButtonHandler.HandleRightButton");
            // The page is not kept across loads: after two right presses and a reload the first
            // page shows again, and one press then gives page 1.
            game.Load("Instruments");
            Assert.Equal(pages[0], Page(game));
            Host.Command("InstrumentMenuButtonHandler.HandleRightButton");
            Assert.Equal(pages[1], Page(game));
        }
    }

    [Fact]
    public void AnOwnedInstrumentOpensThePianoAndAnotherTheBuyScene()
    {
        using (Game game = new Game())
        {
            // With this value stored, the button at index 1 shows no lock and the one at index 2
            // does. Indexes follow FindObjectsOfType's order.
            PlayerPrefs.SetString("Player Instruments", "1");
            game.Load("Instruments");
            game.Step(0.04);
            Assert.False(Object.FindObjectsOfType<InstrumentButton>()[1].locked.enabled);
            Assert.True(Object.FindObjectsOfType<InstrumentButton>()[2].locked.enabled);

            // An owned instrument opens PianoScene with its id in currentInstrumentId. One not
            // owned opens BuyScene with its id as productId and isThatASong false.
            Host.Command("click Bright Acoustic Piano");
            Assert.Equal("PianoScene", Application.loadedLevelName);
            Assert.Equal(1, SongVariables.currentInstrumentId);

            game.Load("Instruments");
            game.Step(0.04);
            Host.Command("click Electric Grand Piano");
            Assert.Equal("BuyScene", Application.loadedLevelName);
            Assert.Equal(2, BuyMenuButtonHandler.productId);
            Assert.False(BuyMenuButtonHandler.isThatASong);

            game.Load("Instruments");
            Host.Command("InstrumentMenuButtonHandler.HandleBackButton");
            Assert.Equal("drums", Application.loadedLevelName);
        }
    }
}
