#region Using Statements
using System;

using Microsoft.Xna.Framework;
#endregion

namespace AvatarRailPanic
{
    /// <summary>
    /// The loading screen coordinates transitions between the menu system and the game: it tells
    /// every screen to go away, waits until they are gone, then adds the screens it was given.
    /// </summary>
    class LoadingScreen : GameScreen
    {
        #region Fields
        bool loadingIsSlow;
        bool otherScreensAreGone;
        GameScreen[] screensToLoad;
        #endregion

        #region Initialization
        private LoadingScreen(bool loadingIsSlow, GameScreen[] screensToLoad)
        {
            this.loadingIsSlow = loadingIsSlow;
            this.screensToLoad = screensToLoad;

            TransitionOnTime = TimeSpan.FromSeconds(0.5);
        }

        /// <summary>
        /// Activates the loading screen. Null entries of screensToLoad are skipped.
        /// </summary>
        public static void Load(ScreenManager screenManager, bool loadingIsSlow,
                                PlayerIndex? controllingPlayer, params GameScreen[] screensToLoad)
        {
            foreach (GameScreen screen in screenManager.GetScreens())
                screen.ExitScreen();

            screenManager.AddScreen(new LoadingScreen(loadingIsSlow, screensToLoad), controllingPlayer);
        }
        #endregion

        #region Update and Draw
        public override void Update(GameTime gameTime, bool otherScreenHasFocus, bool coveredByOtherScreen)
        {
            base.Update(gameTime, otherScreenHasFocus, coveredByOtherScreen);

            // Once the previous screens have finished their transition off, load the new ones.
            if (otherScreensAreGone)
            {
                ScreenManager.RemoveScreen(this);

                foreach (GameScreen screen in screensToLoad)
                    if (screen != null)
                        ScreenManager.AddScreen(screen, ControllingPlayer);

                // A long load would make the game think it is running slowly.
                ScreenManager.Game.ResetElapsedTime();
            }
        }

        public override void Draw(GameTime gameTime)
        {
            // The loading screen is alone once the others have gone.
            if (ScreenState == ScreenState.Active && ScreenManager.GetScreens().Length == 1)
                otherScreensAreGone = true;

            if (loadingIsSlow)
            {
                string message = Strings.Loading;
                Vector2 textSize = ScreenManager.fontMessageBox.MeasureString(message);
                Vector2 textPosition = (new Vector2(ScreenManager.GraphicsDevice.Viewport.Width,
                    ScreenManager.GraphicsDevice.Viewport.Height) - textSize) / 2;

                ScreenManager.SpriteBatch.Begin();
                ScreenManager.SpriteBatch.DrawString(ScreenManager.fontMessageBox, message, textPosition,
                    Color.White * TransitionAlpha);
                ScreenManager.SpriteBatch.End();
            }
        }
        #endregion
    }
}
