/*
 * Shows the game-over popup: a message box image with three labels, Retry, Main Menu and a third
 * that reads as the unlock option in trial mode or Hi Scores otherwise. LoadContent loads the box
 * texture through the screen's own ContentManager. HandleInput maps the A, B and X buttons to
 * those three choices. Draw darkens the screens beneath, then draws the box and labels scaled to
 * the viewport width. Release disposes the texture when the screen manager removes the screen.
 */
#region Using Statements

using System;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Input;
#endregion

namespace AvatarRailPanic
{
    /// <summary>
    /// The retry menu is an example of a more complex menu.
    /// </summary>
    class GameOverMenuScreen : MenuScreen
    {
       #region Fields
        /// <summary>
        /// Created on the first LoadContent call and emptied by UnloadContent; the box texture is
        /// loaded through it.
        /// </summary>
        ContentManager content;
        Texture2D texMessageBox;
        /// <summary>
        /// Receives the pad index from each IsNewButtonPress call through its out parameter.
        /// </summary>
        PlayerIndex playerIndex;
        #endregion
        #region Constructor
        public GameOverMenuScreen() : base(Strings.GameOver)
        {
            IsPopup = true;
            menuTitleVisible = true;
            transitionEntry = false;
            boxEntries = false;

            positionTitle = new Vector2(0.5f, 237);
   
            TransitionOnTime = TimeSpan.FromSeconds(0.5);
            TransitionOffTime = TimeSpan.FromSeconds(0.3);
        }
        #endregion
        public override void LoadContent()
        {
            // Created lazily, so a repeated LoadContent reuses the same manager instead of making
            // another.
            if (content == null)
                content = new ContentManager(ScreenManager.Game.Services, "Content");
            
            texMessageBox = content.Load<Texture2D>("Textures/message_box_game_over");
        }
        public override void UnloadContent()
        {
            content.Unload();
        }
        // usage: Release is called by screenManager when it is time to actually remove
        // the screen.
        public override void Release()
        {
            Dispose(true);
            // Take yourself off the finalization queue 
            // to prevent finalization code for this object
            // from executing a second time.
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Only the disposing path releases anything: it disposes the box texture and nulls the
        /// field, so a second call finds nothing to dispose.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (texMessageBox != null)
                {
                    texMessageBox.Dispose();
                    texMessageBox = null;
                }
            }
        }
        /// <summary>
        /// Responds to user input, accepting or cancelling the message box.
        /// </summary>
        public override void HandleInput(InputState input, GameTime gameTime)
        {
            // Retry
            if (input.IsNewButtonPress(Buttons.A, ControllingPlayer, out playerIndex))
            {
                // A (Retry) only closes this popup, leaving whatever screen sits beneath it to
                // carry on.
                this.ExitScreen();
            }
            // Back To Main Menu
            if (input.IsNewButtonPress(Buttons.B, ControllingPlayer, out playerIndex))
            {
                // B goes back to the main menu by handing LoadingScreen a new BackgroundScreen and
                // MainMenuScreen.
                LoadingScreen.Load(ScreenManager, false, null,
                                   new BackgroundScreen(), new MainMenuScreen());
            }
            // Hi Scores/Unlock Game
            if (input.IsNewButtonPress(Buttons.X, ControllingPlayer, out playerIndex))
            {
                // X uses the same trial check that Draw uses for the third label, so the label
                // shown and the action taken agree.
                if (Guide.IsTrialMode)
                {
                    // The unlock screen is added for ScreenManager.playerIndex, not for the pad
                    // just read into playerIndex.
                    ScreenManager.AddScreen(new UnlockFullGameMenuScreen(), ScreenManager.playerIndex);
                }
                else
                {
                    LoadingScreen.Load(ScreenManager, false, null,
                                   null, new HiScoresMenuScreen(-1));
                }
            }
        }
        #region Draw
        /// <summary>
        /// Draws the game over screen.
        /// </summary>
        public override void Draw(GameTime gameTime)
        {
            SpriteBatch spriteBatch = ScreenManager.SpriteBatch;

            Viewport viewport = ScreenManager.GraphicsDevice.Viewport;
            Rectangle safeRegion = viewport.TitleSafeArea;

            // Layout is authored for a 1280-pixel-wide viewport. At 1280 the scale is 1 and at 640
            // it is 0.5, and the box and every label are scaled by it.
            float resMod = (ScreenManager.GraphicsDevice.Viewport.Width / 1280.0f);

            SpriteFont spriteFont = ScreenManager.fontMessageBox;
            Vector2 position = Vector2.Zero;
            float offsetHeight = 67;
            Vector2 origin = Vector2.Zero;

            // The color of the main text.
            Color color = Color.White * TransitionAlpha;
            Color colorBack = Color.Black * TransitionAlpha;

            // Darkens the screens beneath by two thirds of the transition alpha, so about 0.67
            // when the popup is fully on.
            ScreenManager.FadeBackBufferToBlack(TransitionAlpha * 2.0f / 3);

            // Deferred sorting draws in call order, so each label's black copy, drawn first, ends
            // up under its white copy. The box is centred on the title-safe area because the
            // texture's own centre is used as its origin.
            spriteBatch.Begin(SpriteSortMode.Deferred, BlendState.AlphaBlend);
            //
            // Draw main window
            //
            spriteBatch.Draw(
                texMessageBox,
                new Vector2(safeRegion.Center.X, safeRegion.Center.Y),
                null,
                color,
                0,
                new Vector2(texMessageBox.Width / 2, texMessageBox.Height / 2),
                resMod,
                SpriteEffects.None,
                0);
            //
            // Write Retry option
            //
            position.X = 486;
            // Label positions are fixed pixels: the rows sit at Y 295, 362 and 429, because
            // offsetHeight of 67 is added twice. Only the glyph scale and the shadow offset follow
            // resMod.
            position.Y = 295;
            string s = Strings.Retry;
            // A black copy offset by resMod pixels on each axis gives a drop shadow. At 1280 wide
            // that offset is one pixel.
            spriteBatch.DrawString(spriteFont, s,
                position + (Vector2.One * resMod), colorBack,
                0, origin, resMod,
                SpriteEffects.None, 0);
            spriteBatch.DrawString(spriteFont, s,
                position, color,
                0, origin, resMod,
                SpriteEffects.None, 0);
            //
            // Write Main Menu option
            //
            position.Y += offsetHeight;
            s = Strings.MainMenu;
            spriteBatch.DrawString(spriteFont, s,
                position + (Vector2.One * resMod), colorBack,
                0, origin, resMod,
                SpriteEffects.None, 0);
            spriteBatch.DrawString(spriteFont, s,
                position, color,
                0, origin, resMod,
                SpriteEffects.None, 0);
            //
            // Write Hi Score/Unlock Option
            //
            position.Y += offsetHeight;
            if (Guide.IsTrialMode)
                s = Strings.menuUnlockFullGame;
            else
                s = Strings.HiScores;
            spriteBatch.DrawString(spriteFont, s,
                position + (Vector2.One * resMod), colorBack,
                0, origin, resMod,
                SpriteEffects.None, 0);
            spriteBatch.DrawString(spriteFont, s,
                position, color,
                0, origin, resMod,
                SpriteEffects.None, 0);
            //
            // Finish Drawing
            //
            spriteBatch.End();
            base.Draw(gameTime);
        }
        #endregion
    }
}
