/*
 * Shows the press-start title screen: a full-screen background, a two-line prompt and a blinking
 * A-button icon between the two lines. LoadContent builds a static camera, sets the Default audio
 * category to full volume and loads both textures through the screen's own ContentManager.
 * HandleInput waits for the first new A press from the controlling player, plays a confirm cue and
 * hands LoadingScreen a LoadHiScoresMenuScreen. Draw advances the camera easing and the blink
 * timer from the elapsed frame time on each call, so both animations run at the draw rate.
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
    /// The main menu screen is the first thing displayed when the game starts up.
    /// </summary>
    class StartMenuScreen : MenuScreen
    {
        #region Fields
        BaseModel mainMenu;

        private Camera camera;

        ContentManager content;

        Texture2D texBackground;
        Texture2D texButton;

        /// <summary>
        /// Milliseconds elapsed in the last frame. It is refreshed at the top of each Draw and used
        /// as the step for the camera easing.
        /// </summary>
        float time;
        
        PlayerIndex playerIndex;
        /// <summary>
        /// Set by the first accepted A press so that later presses cannot start a second load.
        /// LoadContent clears it again.
        /// </summary>
        bool flagStart;
        /// <summary>
        /// Counts down from 600 ms and is reset when it reaches zero. It starts at zero, so on the
        /// first Draw it only triggers the reset.
        /// </summary>
        TimeSpan timerBlinkButton;
        #endregion
        #region Constructor
        /// <summary>
        /// Constructor fills in the menu contents.
        /// </summary>
        public StartMenuScreen() : base("START")
        {
            IsPopup = false;
            menuTitleVisible = false;

            // Does menu button come from a down area
            transitionEntry = false;
            
            // Does menu have background and border
            boxEntries = false;

            TransitionOnTime = TimeSpan.FromSeconds(0.3);
            TransitionOffTime = TimeSpan.FromSeconds(0.3);

            positionEntry = new Vector2(750f, 292f);

            
        }
        #endregion
        /// <summary>
        /// Load graphics content for the game.
        /// </summary>
        public override void LoadContent()
        {
            // Created lazily, so a repeated LoadContent reuses the same manager.
            if (content == null)
                content = new ContentManager(ScreenManager.Game.Services, "Content");

            camera = new Camera(ScreenManager.GraphicsDevice.Viewport);
            // Registers a camera named CamMenu at (0, 200, -2500) aimed at (0, 350, 0) and selects
            // it. Draw then eases its position every frame.
            camera.Add("CamMenu", new Vector3(0.0f, 200, -2500f), new Vector3(0.0f, 350f, 0f), MathHelper.PiOver4, 1.0f, 100000.0f);
            camera.Set("CamMenu");
            camera.MotionBlend = false;
            camera.Type = CameraType.Static;

            mainMenu = null;

            // Forces the Default category to full volume, whereas MainMenuScreen applies the
            // user's sound-effect setting from ScreenManager.
            ScreenManager.AudioObjects.audioEngine.GetCategory("Default").SetVolume(1);
            
            texBackground = content.Load<Texture2D>("Textures/screen_background_start");
            texButton = content.Load<Texture2D>("Textures/button_A");

            // Re-arms the start press each time content is loaded.
            flagStart = false;

            
        }
        /// <summary>
        /// Unload graphics content used by the game.
        /// </summary>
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
        /// Only the disposing path releases anything. It disposes and nulls each texture, so a
        /// repeated call finds nothing left to dispose.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (mainMenu != null)
                {
                    mainMenu.Dispose();
                    mainMenu = null;
                }
                camera = null;

                if (texBackground != null)
                {
                    texBackground.Dispose();
                    texBackground = null;
                }

                if (texButton != null)
                {
                    texButton.Dispose();
                    texButton = null;
                }
            }
        }
        #region Handle Input
        /// <summary>
        /// Responds to user input, changing menu selection.
        /// </summary>
        public override void HandleInput(InputState input, GameTime gameTime)
        {
            // The flag is tested first, so once a start has been accepted, no later A press is
            // even read.
            if (!flagStart && input.IsNewButtonPress(Buttons.A, ControllingPlayer, out playerIndex))
            {
                flagStart = true;
                ScreenManager.AudioObjects.soundBank.PlayCue("Menu_Confirm");
                // The index of the pad that pressed A is passed on to the load, rather than
                // ControllingPlayer.
                LoadingScreen.Load(ScreenManager, false, playerIndex,
                    null, new LoadHiScoresMenuScreen());
            }
        }
        #endregion
        #region Draw
        /// <summary>
        /// Draws the background screen.
        /// </summary>
        public override void Draw(GameTime gameTime)
        {
            time = (float)gameTime.ElapsedGameTime.TotalMilliseconds;

            camera.Update(gameTime);

            Matrix viewMatrix = camera.GetView();
            Matrix projectionMatrix = camera.GetProjection();

            if (mainMenu != null)
                mainMenu.alpha = TransitionAlpha / 255;
            if (mainMenu != null)
                mainMenu.RotationMatrix = Matrix.CreateRotationY(mainMenu.rotationY += time * .00006f);

            // Each frame moves the camera time/800 of the remaining way toward (0, 400, -1000). At
            // about 16.7 ms a frame that is roughly 2 percent, so the approach slows as the camera
            // nears the target.
            camera.Position = Vector3.Lerp(camera.Position, new Vector3(0.0f, 400, (-1000)), time / 800);

            if (mainMenu != null)
            {
                BlendState prev = ScreenManager.GraphicsDevice.BlendState;
                ScreenManager.GraphicsDevice.BlendState = BlendState.AlphaBlend;
                mainMenu.Draw(ScreenManager.GraphicsDevice.Viewport.AspectRatio, viewMatrix, projectionMatrix);
                ScreenManager.GraphicsDevice.BlendState = prev;
            }

            SpriteBatch spriteBatch = ScreenManager.SpriteBatch;

            Viewport viewport = ScreenManager.GraphicsDevice.Viewport;
            // Covers the whole viewport rather than the title-safe area, so the background reaches
            // the screen edges.
            Rectangle safeRegionFull = new Rectangle(0, 0, viewport.Width, viewport.Height);

            // The layout is authored for a 1280-pixel-wide viewport. The scale is 1 at that width
            // and 0.5 at 640.
            float resMod = (ScreenManager.GraphicsDevice.Viewport.Width / 1280.0f);

            Vector2 screenCenterOffset = Vector2.Zero;
            SpriteFont spriteFont = ScreenManager.fontMessageBox;
            Vector2 origin = Vector2.Zero;

            // The color of the main text.
            Color color = Color.White * TransitionAlpha;
            Color colorBack = Color.Black * TransitionAlpha;

            // Darkens by the full transition alpha, unlike the game-over popup, which uses two
            // thirds.
            ScreenManager.FadeBackBufferToBlack(TransitionAlpha);

            // The background batch uses opaque blending, so its texture's alpha is ignored. The
            // text and the icon go into a second, alpha-blended batch.
            spriteBatch.Begin(SpriteSortMode.Deferred, BlendState.Opaque);
            spriteBatch.Draw(texBackground, 
                safeRegionFull, 
                color);
            spriteBatch.End();
            spriteBatch.Begin(SpriteSortMode.Deferred, BlendState.AlphaBlend);
            //
            // Draw Message To Begin
            //
            screenCenterOffset.X = ScreenManager.GraphicsDevice.Viewport.TitleSafeArea.Center.X;
            // All rows hang off Y 330: the first line sits at 230, the icon at 330 and the second
            // line at 380. Each is centred on the title-safe X.
            screenCenterOffset.Y = 330;
            string s = Strings.Press;
            Vector2 positionMes = new Vector2(screenCenterOffset.X,
                screenCenterOffset.Y - 100);

            // An origin at half the unscaled text width centres the string on X. Because scaling
            // happens about the origin, the text stays centred at any resMod.
            origin = new Vector2(spriteFont.MeasureString(s).X/2, 0);

            // A black copy offset by resMod pixels, drawn first, gives a drop shadow under the
            // white text.
            spriteBatch.DrawString(spriteFont, s,
                positionMes + (Vector2.One*resMod), colorBack,
                0, origin, resMod,
                SpriteEffects.None, 0);
            spriteBatch.DrawString(spriteFont, s,
                    positionMes, color,
                    0, origin, resMod,
                    SpriteEffects.None, 0);
            
            s = Strings.ToStart;
            positionMes = new Vector2(screenCenterOffset.X,
                screenCenterOffset.Y + 50);

            origin = new Vector2(spriteFont.MeasureString(s).X / 2, 0);

            spriteBatch.DrawString(spriteFont, s,
                positionMes + (Vector2.One*resMod), colorBack,
                0, origin, resMod,
                SpriteEffects.None, 0);
            spriteBatch.DrawString(spriteFont, s,
                    positionMes, color,
                    0, origin, resMod,
                    SpriteEffects.None, 0);
            //
            // Draw Middle Button Press Symbol
            //
            {
                // The blink cycle is 600 ms. The icon is drawn only while the timer is strictly
                // between 300 and 600 ms, so it shows for the first half after each reset and
                // hides for the second half.
                timerBlinkButton -= gameTime.ElapsedGameTime;
                double timeAmount = 600d;
                double timerOn = (timeAmount / 2);
                if (timerBlinkButton.TotalMilliseconds > timerOn && timerBlinkButton.TotalMilliseconds < timeAmount)
                {
                    spriteBatch.Draw(texButton,
                        new Vector2(screenCenterOffset.X, screenCenterOffset.Y),
                        null,
                        color,
                        0,
                        new Vector2(texButton.Width / 2, texButton.Height / 2),
                        resMod,
                        SpriteEffects.None,
                        0);
                }
                if (timerBlinkButton.TotalMilliseconds <= 0)
                {
                    // The reset comes after the draw check. At 60 frames a second, the next frame
                    // reads about 583 ms and the icon reappears.
                    timerBlinkButton = TimeSpan.FromMilliseconds(timeAmount);
                }
           }
            //
            // Finish Drawing
            //
            spriteBatch.End();
            base.Draw(gameTime);
        }
        #endregion
    }
}
