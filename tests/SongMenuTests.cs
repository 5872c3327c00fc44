/*
 * Tests the song list and the difficulty scene through host commands and clicks. The list is read
 * as the labels of SongButton objects after one 20 ms frame. Which songs are owned comes from the
 * "Player Songs" preference; which songs are listed depends on CategoryController.changeCategory
 * and CanvasDrumsScene.version. Clicks are checked by the scene they load and by the static ids
 * they leave on SongVariables and BuyMenuButtonHandler. The difficulty tests check that choices
 * are marked by font size and that the drums scene starts only once both a mode and a difficulty
 * are set.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class SongMenuTests
{
    private static SongButton[] Buttons(Game game)
    {
        // One frame passes before the buttons are collected.
        game.Step(0.02);
        return Object.FindObjectsOfType<SongButton>();
    }

    private static string[] Labels(Game game)
    {
        return Buttons(game).Select(b => b.nameLabel.text).ToArray();
    }

    [Fact]
    public void TheSongListShowsTheCategorysSongsAndOpensDifficultyOrTheBuyScene()
    {
        using (Game game = new Game())
        {
            PlayerPrefs.SetString("Player Songs", "4");
            game.Load("PlaySongsMenu");
            // With the default version, category 0 lists songs 2, 4 and 8. With "4" stored, only
            // the middle one is owned.
            Assert.Equal(new[] { "Bit noo 2 - Drums", "Bit noo 4 - Drums", "Bit noo 8 - Drums" }, Labels(game));

            SongButton owned = Buttons(game)[1];
            // An owned song shows no lock or price, with its percentage ("0%" when unplayed) and
            // first star. A song not owned shows a lock and the price "20", with no percentage or
            // stars.
            Assert.False(owned.locked.enabled || owned.price.enabled || owned.priceIcon.enabled);
            Assert.True(owned.percentageLabel.enabled && owned.star1field.enabled);
            Assert.Equal("0%", owned.percentageLabel.text);
            SongButton other = Buttons(game)[0];
            Assert.True(other.locked.enabled && other.price.enabled);
            Assert.False(other.percentageLabel.enabled || other.star1field.enabled);
            Assert.Equal("20", other.price.text);

            // An owned song opens DifficultyScene with its id in currentSongId. Song 14 in
            // category 1, not owned, opens BuyScene with productId 14 and isThatASong true.
            Host.Command("click Bit noo 4 - Drums");
            Assert.Equal("DifficultyScene", Application.loadedLevelName);
            Assert.Equal(4, SongVariables.currentSongId);

            game.Load("PlaySongsMenu");
            Host.Command("CategoryController.changeCategory 1");
            Assert.Equal(new[] { "Bit noo 10 - Drums", "Bit noo 14 - Drums", "Bit noo 16 - Drums" }, Labels(game));
            Host.Command("click Bit noo 14 - Drums");
            Assert.Equal("BuyScene", Application.loadedLevelName);
            Assert.Equal(14, BuyMenuButtonHandler.productId);
            Assert.True(BuyMenuButtonHandler.isThatASong);
        }
    }

    [Fact]
    public void EachVersionShowsItsOwnSongsAndStarsFollowTheSongsStars()
    {
        using (Game game = new Game())
        {
            // The version is set before loading. Version 1 lists 3, 6, 9 in category 0 and 33, 36,
            // 39 in category 3.
            CanvasDrumsScene.version = 1;
            game.Load("PlaySongsMenu");
            Assert.Equal(new[] { "Bit noo 3 - Drums", "Bit noo 6 - Drums", "Bit noo 9 - Drums" }, Labels(game));
            Host.Command("CategoryController.changeCategory 3");
            Assert.Equal(new[] { "Bit noo 33 - Drums", "Bit noo 36 - Drums", "Bit noo 39 - Drums" }, Labels(game));
            // A version change shows at the next changeCategory without a reload. Version 2's
            // category 0 lists five odd-numbered songs, and the first button's sprite is named
            // "textures 2".
            CanvasDrumsScene.version = 2;
            Host.Command("CategoryController.changeCategory 0");
            Assert.Equal(new[] { "Bit noo 1 - Drums", "Bit noo 3 - Drums", "Bit noo 5 - Drums", "Bit noo 7 - Drums", "Bit noo 9 - Drums" }, Labels(game));
            Assert.Equal("textures 2", Buttons(game)[0].GetComponent<Image>().sprite.name);

            // Four songs with 0 to 3 stars (ids 1, 3, 5, 7) go straight to FillButtonList. Each
            // button must show that many earned star sprites from the left, the rest unearned.
            List<SongModel> songs = Enumerable.Range(0, 4).Select(stars => new SongModel { Id = 2 * stars + 1, Name = "n", Author = "a", Stars = stars }).ToList();
            Game.Script<CreateScrollButtons>().FillButtonList(songs, 0);
            string[] Stars(SongButton b) => new[] { b.star1field, b.star2field, b.star3field }.Select(f => f.sprite.name).ToArray();
            string earned = "SongStars/StarEarned", unearned = "SongStars/StarUnearned";
            Assert.Equal(new[] { new[] { unearned, unearned, unearned }, new[] { earned, unearned, unearned }, new[] { earned, earned, unearned }, new[] { earned, earned, earned } },
                Buttons(game).Select(Stars).ToArray());
        }
    }
}

/// <summary>
/// Difficulty scene tests. Picking only a mode or only a difficulty keeps the scene and enlarges
/// the chosen label; the drums scene loads once both are set. The difficulty is kept across a
/// reload of the scene.
/// </summary>
public class DifficultyTests
{
    private static int FontSize(string name)
    {
        return Game.Find(name).GetComponent<Text>().fontSize;
    }

    [Fact]
    public void ModeAndDifficultyMarkTheChoiceAndStartTheSongOnTheKit()
    {
        using (Game game = new Game())
        {
            game.Load("DifficultyScene");
            Host.Command("DifficultySceneButtonHandler.handleModeButton 3");
            // The chosen mode's label grows to 40 while the others stay at 30, and mode 3 alone
            // does not leave the scene.
            Assert.Equal(new[] { 30, 30, 40 }, new[] { FontSize("Mode1"), FontSize("Mode2"), FontSize("Mode3") });
            Assert.Equal("DifficultyScene", Application.loadedLevelName);

            Host.Command("DifficultySceneButtonHandler.handleDifficulty 5");

            // With mode 3 chosen, difficulty 5 loads drums with listen on and learn and playB off.
            Assert.Equal("drums", Application.loadedLevelName);
            Assert.Equal(5, SongVariables.difficulty);
            Assert.True(CanvasDrumsScene.listen);
            Assert.False(CanvasDrumsScene.learn || CanvasDrumsScene.playB);

            game.Load("DifficultyScene");
            SongVariables.currentSongId = 6;
            // Back returns to the song menu and resets currentSongId from 6 to -1.
            Host.Command("DifficultySceneButtonHandler.handleBackButton");
            Assert.Equal("PlaySongsMenu", Application.loadedLevelName);
            Assert.Equal(-1, SongVariables.currentSongId);
        }
    }

    [Fact]
    public void DifficultyAloneWaitsForTheModeAndModeOneStartsAtOnce()
    {
        using (Game game = new Game())
        {
            game.Load("DifficultyScene");
            Host.Command("DifficultySceneButtonHandler.handleDifficulty 2");
            // The chosen difficulty's label is 60, and another level's label stays at 40.
            Assert.Equal(60, FontSize("level2"));
            Assert.Equal(40, FontSize("level1"));
            Assert.Equal("DifficultyScene", Application.loadedLevelName);

            game.Load("DifficultyScene");
            // After the reload, mode 1 starts drums in learn mode at once, and difficulty 2 from
            // before the reload is still set.
            Host.Command("DifficultySceneButtonHandler.handleModeButton 1");
            Assert.Equal("drums", Application.loadedLevelName);
            Assert.True(CanvasDrumsScene.learn);
            Assert.Equal(2, SongVariables.difficulty);
        }
    }
}
