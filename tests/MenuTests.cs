/*
 * Drives the start screen, the main menu and its popups with pad presses. The entries run Play, Hi
 * Scores, Options and Credits, then Unlock Full Game only in trial mode, then Exit. Four downs
 * therefore reach Unlock in trial mode and Exit in full mode.
 */
using System;
using System.IO;
using System.Linq;
using AvatarRailPanic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Input;
using Xunit;

public class MenuTests
{
    [Fact]
    public void StartScreenGoesThroughTheHiScoreLoadToTheMainMenuWithMusic()
    {
        MainGame game = Driver.Start();
        // The file is written after Start but before the start screen is left, so the scores are
        // read on the way to the main menu.
        File.WriteAllLines(HiScores.FilePath, new[] { "7", "3" });
        Assert.IsType<StartMenuScreen>(game.Top());

        game.ToMainMenu();

        Assert.Equal(new[] { 7, 3 }, HiScores.Scores);
        Assert.IsType<BackgroundScreen>(game.Screens().GetScreens()[0]);
        Assert.True(game.Screens().music.IsPlaying);
    }

    [Theory]
    [InlineData(true, typeof(UnlockFullGameMenuScreen))]
    [InlineData(false, typeof(ExitScreen))]
    public void TheUnlockEntryIsThereInTrialOnly(bool trial, Type fifthEntryOpens)
    {
        MainGame game = Driver.Start(trial);
        game.ToMainMenu();

        game.Press(Buttons.DPadDown, Buttons.DPadDown, Buttons.DPadDown, Buttons.DPadDown, Buttons.A);

        Assert.IsType(fifthEntryOpens, game.Top());
    }

    [Theory]
    [InlineData(1, typeof(HiScoresMenuScreen))]
    [InlineData(2, typeof(OptionsMenuScreen))]
    [InlineData(3, typeof(CreditsMenuScreen))]
    [InlineData(5, typeof(ExitScreen))]
    public void EachEntryOpensItsScreenAndBackReturnsToTheMainMenu(int downs, Type opens)
    {
        MainGame game = Driver.Start();
        game.ToMainMenu();

        game.Press(Enumerable.Repeat(Buttons.DPadDown, downs).Append(Buttons.A).ToArray());
        Assert.IsType(opens, game.Until<MenuScreen>());

        game.Press(Buttons.B);
        game.Until<MainMenuScreen>();
    }

    [Fact]
    public void UpFromTheFirstEntryWrapsToExitAndBackOpensExitToo()
    {
        MainGame game = Driver.Start();
        game.ToMainMenu();

        // Up from the first entry wraps to Exit; Down then moves from Yes to No, which returns to
        // the main menu.
        game.Press(Buttons.DPadUp, Buttons.A);
        Assert.IsType<ExitScreen>(game.Top());
        game.Press(Buttons.DPadDown, Buttons.A);
        game.Until<MainMenuScreen>();

        game.Press(Buttons.Back);
        Assert.IsType<ExitScreen>(game.Top());
    }

    [Fact]
    public void AnOptionsStepWrapsTheLevelAndAppliesItToItsCategory()
    {
        MainGame game = Driver.Start();
        game.ToMainMenu();
        ScreenManager screens = game.Screens();
        game.Press(Buttons.DPadDown, Buttons.DPadDown, Buttons.A);

        // Volumes start at 1, level 10, so the first step wraps to 0 and the second gives 0.1.
        game.Press(Buttons.A);
        Assert.Equal(0f, screens.userOptionsVolSoundFx);
        Assert.Equal(0f, screens.Volume("Default"));
        game.Press(Buttons.A);
        Assert.Equal(0.1f, screens.Volume("Default"));

        // Down moves to the Music entry, which also starts at 1 and wraps to 0.
        game.Press(Buttons.DPadDown, Buttons.A);
        Assert.Equal(0f, screens.userOptionsVolMusic);
        Assert.Equal(0f, screens.Volume("Music"));
    }

    [Fact]
    public void TheUnlockOfferShowsTheMarketplaceAndTheGameStaysATrial()
    {
        MainGame game = Driver.Start();
        game.ToMainMenu();
        game.Press(Buttons.DPadDown, Buttons.DPadDown, Buttons.DPadDown, Buttons.DPadDown, Buttons.A);

        game.Press(Buttons.A);

        Assert.Equal(PlayerIndex.One, Guide.MarketplaceShownTo);
        Assert.True(Guide.IsTrialMode);
    }

    [Fact]
    public void YesOnExitStopsTheMusicAndEndsTheGame()
    {
        MainGame game = Driver.Start();
        game.ToMainMenu();
        bool exited = false;
        game.Exiting += (sender, e) => exited = true;
        // B on the main menu opens the exit popup, and the next A selects its first entry, Yes.
        game.Press(Buttons.B);

        game.Press(Buttons.A);

        Assert.True(exited);
        Assert.False(game.Screens().music.IsPlaying);
    }

    [Fact]
    public void TheHiScoreTableKeepsTheTenBestHighestFirstAcrossSaveAndLoad()
    {
        // The path sits in a new folder, so Load finds no file and gives an empty table, and Save
        // must create the file there.
        HiScores.FilePath = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + "/hiscores.txt");
        HiScores.Load();
        Assert.Empty(HiScores.Scores);

        // score * 7 % 12 gives each of 0 to 11 once, out of order (0, 7, 2, 9, 4, 11, ...), so the
        // table must sort them and keep the ten best, dropping 0 and 1.
        for (int score = 0; score < 12; score++)
            HiScores.Add(score * 7 % 12);
        HiScores.Save();
        HiScores.Load();

        Assert.Equal(new[] { 11, 10, 9, 8, 7, 6, 5, 4, 3, 2 }, HiScores.Scores);
    }
}
