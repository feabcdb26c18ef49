/*
 * Sets up a 1280x720 back buffer, the Content root folder and a screen manager component that
 * starts on the start screen; Main runs the game and disposes it on exit.
 */
#region Using Statements
using Microsoft.Xna.Framework;
#endregion

namespace AvatarRailPanic
{
    /// <summary>
    /// The game: a 1280x720 window whose screen manager starts on the start screen.
    /// </summary>
    class MainGame : Game
    {
        GraphicsDeviceManager graphics;

        public MainGame()
        {
            graphics = new GraphicsDeviceManager(this);
            graphics.PreferredBackBufferWidth = 1280;
            graphics.PreferredBackBufferHeight = 720;
            Content.RootDirectory = "Content";

            ScreenManager screenManager = new ScreenManager(this);
            Components.Add(screenManager);
            // A null controlling player lets input from any pad drive the start screen.
            screenManager.AddScreen(new StartMenuScreen(), null);
        }

        protected override void Draw(GameTime gameTime)
        {
            GraphicsDevice.Clear(Color.Black);
            base.Draw(gameTime);
        }

        static void Main()
        {
            using (MainGame game = new MainGame())
                game.Run();
        }
    }
}
