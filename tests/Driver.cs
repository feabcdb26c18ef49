/*
 * Runs the real MainGame one frame at a time for tests. Start resets the static trial flag and the
 * hi-score path. Until waits for a screen, and Press feeds pad buttons to the top screen. Guide
 * and HiScores are static, so the assembly attribute runs the tests one at a time to keep their
 * state apart.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using AvatarRailPanic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Input;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Runs the real game frame by frame, and presses pad buttons on its top screen.
/// </summary>
static class Driver
{
    public static MainGame Start(bool trial = true)
    {
        Guide.IsTrialMode = trial;
        // Each game gets a new temporary file, so no test reads the scores that another test
        // saved.
        HiScores.FilePath = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".txt");
        MainGame game = new MainGame();
        game.RunOneFrame();
        return game;
    }

    public static ScreenManager Screens(this Game game) => game.Components.OfType<ScreenManager>().Single();

    /// <summary>
    /// The manager updates its list from the end, so the last screen is the one that gets input
    /// first.
    /// </summary>
    public static GameScreen Top(this Game game) => game.Screens().GetScreens().Last();

    /// <summary>
    /// Runs frames until a T is the top screen and fully on.
    /// </summary>
    public static T Until<T>(this Game game) where T : GameScreen
    {
        // The check comes before each frame, so a screen that is already active returns at once;
        // after 600 frames the wait gives up.
        for (int frame = 0; frame < 600; frame++, game.RunOneFrame())
            if (game.Top() is T screen && screen.ScreenState == ScreenState.Active)
                return screen;
        throw new TimeoutException(typeof(T).Name + " never came; top: " + game.Top());
    }

    public static void Press(this Game game, params Buttons[] buttons)
    {
        foreach (Buttons button in buttons)
        {
            InputState input = new InputState();
            input.CurrentGamePadStates[0] = new GamePadState(Vector2.Zero, Vector2.Zero, 0, 0, button);
            // Input goes straight to the top screen's HandleInput, beside the manager's own input
            // read; the frame after it lets the screens that the press adds or removes take
            // effect.
            game.Top().HandleInput(input, new GameTime());
            game.RunOneFrame();
        }
    }

    public static MainMenuScreen ToMainMenu(this Game game)
    {
        game.Press(Buttons.A);
        return game.Until<MainMenuScreen>();
    }

    /// <summary>
    /// Reads the category's private _volume array through reflection and returns its first element.
    /// </summary>
    public static float Volume(this ScreenManager screens, string category) =>
        ((float[])typeof(AudioCategory).GetField("_volume", BindingFlags.NonPublic | BindingFlags.Instance)
            .GetValue(screens.AudioObjects.audioEngine.GetCategory(category)))[0];
}
