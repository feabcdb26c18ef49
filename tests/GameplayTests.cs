/*
 * Plays rounds through the real screens. Play walks from the start screen to a running
 * GameplayScreen, and Obstacle places the next obstacle by setting its public fields. The tests
 * check the music fade, the rail limits, scoring, the hi-score entry that a hit records, retry,
 * and where the game-over menu leads in trial and in full mode.
 */
using AvatarRailPanic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Input;
using Xunit;

public class GameplayTests
{
    static GameplayScreen Play(MainGame game)
    {
        game.ToMainMenu();
        game.Press(Buttons.A);
        return game.Until<GameplayScreen>();
    }

    /// <summary>
    /// Puts the next obstacle on a rail just before the cart, and runs a frame.
    /// </summary>
    static void Obstacle(MainGame game, GameplayScreen gameplay, int rail)
    {
        gameplay.obstacleRail = rail;
        gameplay.obstacleX = 161;
        game.RunOneFrame();
    }

    [Fact]
    public void PlayFadesTheMusicOutThenSetsItsVolumeBack()
    {
        MainGame game = Driver.Start();
        ScreenManager screens = game.Screens();
        Play(game);

        while (screens.musicFadeOut)
            game.RunOneFrame();

        Assert.False(screens.music.IsPlaying);
        // Once the fade is over, the music category is back at the user's music level.
        Assert.Equal(screens.userOptionsVolMusic, screens.Volume("Music"));
    }

    [Fact]
    public void RailsClampScorePassesAndAHitEndsTheRoundIntoTheTable()
    {
        MainGame game = Driver.Start();
        GameplayScreen gameplay = Play(game);

        // Two ups and then three downs show that the cart's rail is clamped to 0 through 2.
        game.Press(Buttons.DPadUp, Buttons.DPadUp);
        Assert.Equal(0, gameplay.rail);
        game.Press(Buttons.DPadDown, Buttons.DPadDown, Buttons.DPadDown);
        Assert.Equal(2, gameplay.rail);

        // With the cart on rail 2, obstacles on rails 1 and 0 are passed; each adds a point, and a
        // passed obstacle is moved beyond x 1000.
        Obstacle(game, gameplay, 1);
        Obstacle(game, gameplay, 0);
        Assert.Equal(2, gameplay.score);
        Assert.True(gameplay.obstacleX > 1000);

        // An obstacle on the cart's own rail is a hit and ends the round; the score of 2 is in the
        // table, and it is still there after Load re-reads the file.
        Obstacle(game, gameplay, 2);
        game.Until<GameOverMenuScreen>();
        Assert.Equal(new[] { 2 }, HiScores.Scores);
        HiScores.Load();
        Assert.Equal(new[] { 2 }, HiScores.Scores);
        Assert.Equal(2, gameplay.score);
    }

    [Fact]
    public void RetryStartsANewRound()
    {
        MainGame game = Driver.Start();
        GameplayScreen gameplay = Play(game);
        // The cart starts on rail 1, so rail 0 is passed and rail 1 hits.
        Obstacle(game, gameplay, 0);
        Obstacle(game, gameplay, 1);
        game.Until<GameOverMenuScreen>();

        game.Press(Buttons.A);

        // Retry reuses the same GameplayScreen with its score and obstacle reset.
        Assert.Same(gameplay, game.Until<GameplayScreen>());
        Assert.Equal(0, gameplay.score);
        Assert.True(gameplay.obstacleX > 1000);
    }

    [Theory]
    [InlineData(Buttons.B, true, typeof(MainMenuScreen))]
    [InlineData(Buttons.X, true, typeof(UnlockFullGameMenuScreen))]
    [InlineData(Buttons.X, false, typeof(HiScoresMenuScreen))]
    public void TheGameOverMenuLeadsOn(Buttons button, bool trial, System.Type opens)
    {
        MainGame game = Driver.Start(trial);
        GameplayScreen gameplay = Play(game);
        Obstacle(game, gameplay, 1);
        game.Until<GameOverMenuScreen>();

        game.Press(button);

        Assert.IsType(opens, game.Until<MenuScreen>());
    }
}
