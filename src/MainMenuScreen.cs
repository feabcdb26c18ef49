#region File Description
//-----------------------------------------------------------------------------
// MainMenuScreen.cs
//
//
//-----------------------------------------------------------------------------
#endregion

#region Using Statements
using System;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Audio;
#endregion

namespace AvatarRailPanic
{
    /// <summary>
    /// The main menu screen is the first thing displayed when the game starts up.
    /// </summary>
    class MainMenuScreen : MenuScreen
    {
        #region Fields
        private BaseModel mainMenu;

        private Camera camera;

        ContentManager content;

        private SpriteBatch spriteBatch;
        
        private Texture2D texTitleLogo;

        private float time;
        private Vector2 posTitle;
        private bool titleSetPositionFillIn;

        private MenuEntry entryUnlock;
        #endregion
        /// <summary>
        /// Layout used by the menu box, picked each frame in Draw by trial state. positionEntry's X
        /// is given as 0.5 while Y is given in pixels.
        /// </summary>
        public struct ConfigElement
        {
            public Vector2 positionEntry;
            public int boxEntriesWidth;
        }
        
        /// <summary>
        /// versionTrial is wider and sits 30 pixels higher than versionFull, so the extra unlock
        /// entry fits.
        /// </summary>
        private ConfigElement versionFull, versionTrial;
        #region Constructor
        /// <summary>
        /// Constructor fills in the menu contents.
        /// </summary>
        public MainMenuScreen() : base(Strings.MainMenu)
        {
            menuTitleVisible = false;
            boxEntries = true;
            boxEntriesOffsetY = 5;
            boxEntriesAlphaFactor = 3f;
            leadingFactor = 1.1f;
            menuEntryScaleSelected = 1f;

            versionFull.boxEntriesWidth = 460;
            versionFull.positionEntry = new Vector2(0.5f, 350f);
            versionTrial.boxEntriesWidth = 540;
            versionTrial.positionEntry = new Vector2(0.5f, 320f);
            
           
            // Create our menu entries.
            MenuEntry playGameMenuEntry = new MenuEntry(Strings.menuPlay);
            MenuEntry HighScoresMenuEntry = new MenuEntry(Strings.menuHiScores);
            MenuEntry optionsMenuEntry = new MenuEntry(Strings.menuOptions);
            MenuEntry creditsMenuEntry = new MenuEntry(Strings.menuCredits);
            MenuEntry ExitMenuEntry = new MenuEntry(Strings.menuExit);

            // Members for demo version
            entryUnlock = new MenuEntry(Strings.menuUnlockFullGame);
            
            // Hook up menu event handlers.
            playGameMenuEntry.Selected += PlayGameMenuEntrySelected;
            ExitMenuEntry.Selected += OnCancel;
            HighScoresMenuEntry.Selected += HiScoresMenuEntrySelected;
            creditsMenuEntry.Selected += CreditsMenuEntrySelected;
            entryUnlock.Selected += UnlockMenuEntrySelected;
            optionsMenuEntry.Selected += OptionsMenuEntrySelected;
            
            // Add entries to the menu.
            MenuEntries.Add(playGameMenuEntry);
            MenuEntries.Add(HighScoresMenuEntry);
            MenuEntries.Add(optionsMenuEntry);
            MenuEntries.Add(creditsMenuEntry);
            // The unlock entry is only added in trial mode. Draw removes it later if the game
            // stops being a trial while this screen is open.
            if (Guide.IsTrialMode)
            {
                MenuEntries.Add(entryUnlock);
            }
            MenuEntries.Add(ExitMenuEntry);

            // These durations drive TransitionAlpha, which fades both the logo and the menu in
            // Draw.
            TransitionOnTime = TimeSpan.FromSeconds(1.2);
            TransitionOffTime = TimeSpan.FromSeconds(0.8);

            // Draw uses this flag to place the title far above the screen once, on its first
            // frame.
            titleSetPositionFillIn = false;
        }
        #endregion
        /// <summary>
        /// Load graphics content for the game.
        /// </summary>
        public override void LoadContent()
        {
            // Each screen has its own ContentManager, so UnloadContent frees only the textures
            // this screen loaded.
            if (content == null)
                content = new ContentManager(ScreenManager.Game.Services, "Content");

            bool isTrial = Guide.IsTrialMode;

            spriteBatch = new SpriteBatch(ScreenManager.GraphicsDevice);

            camera = new Camera(ScreenManager.GraphicsDevice.Viewport);
            // The camera starts at z -2500 and is pulled toward (0, 400, -1000) in Draw. It only
            // has an effect when mainMenu is set.
            camera.Add("CamMenu", new Vector3(0.0f, 200, -2500f), new Vector3(0.0f, 350f, 0f), MathHelper.PiOver4, 1.0f, 100000.0f);
            camera.Set("CamMenu");
            camera.MotionBlend = false;
            camera.Type = CameraType.Static;

            // No model is ever loaded here, so every mainMenu branch in Draw and Dispose is
            // skipped while this stays null.
            mainMenu = null;

            texTitleLogo = content.Load<Texture2D>("Textures/title_logo");

            // The sound effect category volume is set again from the user options. The start
            // screen sets it to 1.
            ScreenManager.AudioObjects.audioEngine.GetCategory("Default").SetVolume(ScreenManager.userOptionsVolSoundFx);

            ScreenManager.music.Play("ARP_Title", ScreenManager.userOptionsVolMusic);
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
            // Dispose also releases texTitleLogo, which was loaded through content. After Release,
            // do not draw with it again.
            Dispose(true);
            // Take yourself off the finalization queue 
            // to prevent finalization code for this object
            // from executing a second time.
            GC.SuppressFinalize(this);
        }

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

                if (spriteBatch != null)
                {
                    spriteBatch.Dispose();
                    spriteBatch = null;
                }

                if (texTitleLogo!=null)
                {
                    texTitleLogo.Dispose();
                    texTitleLogo = null;
                }
            }
        }
        #region Handle Input
        /// <summary>
        /// Event handler for when the Play Game menu entry is selected.
        /// </summary>
        void PlayGameMenuEntrySelected(object sender, PlayerIndexEventArgs e)
        {
            ScreenManager.playerIndex = e.PlayerIndex;
            ScreenManager.musicFadeOut = true;// leave this flag up so the next screen will know to reset the music volume
            ScreenManager.music.StartFadeOut(.001f, ScreenManager.userOptionsVolMusic);
            
            // Gameplay loads with the player who made the choice, and that player is also stored
            // on ScreenManager.playerIndex.
            LoadingScreen.Load(ScreenManager, true, ScreenManager.playerIndex,
                new GameplayScreen());
        }
        /// <summary>
        /// Event handler for when the Hi Scores menu entry is selected.
        /// </summary>
         void HiScoresMenuEntrySelected(object sender, PlayerIndexEventArgs e)
        {
            // The high scores screen replaces this one through the loading screen. The argument -1
            // is passed on unchanged.
            LoadingScreen.Load(ScreenManager, false, null, null, new HiScoresMenuScreen(-1));
        }
        /// <summary>
        /// Event handler for when the Credits menu entry is selected.
        /// </summary>
        void CreditsMenuEntrySelected(object sender, PlayerIndexEventArgs e)
        {
            // Credits and options are stacked above this screen, so it stays loaded underneath
            // them.
            ScreenManager.AddScreen(new CreditsMenuScreen(), null);
        }
        /// <summary>
        /// Event handler for when the Options menu entry is selected.
        /// </summary>
        void OptionsMenuEntrySelected(object sender, PlayerIndexEventArgs e)
        {
            ScreenManager.AddScreen(new OptionsMenuScreen(), null);
        }

        /// <summary>
        /// Event handler for when the Unlock menu entry is selected.
        /// </summary>
        void UnlockMenuEntrySelected(object sender, PlayerIndexEventArgs e)
        {
            ScreenManager.AddScreen(new UnlockFullGameMenuScreen(), e.PlayerIndex);
        }

        /// <summary>
        /// When the user cancels the main menu, ask if they want to exit the game.
        /// </summary>
        protected override void OnCancel(PlayerIndex playerIndex)
        {
            // The exit entry is wired to OnCancel, so choosing Exit and pressing back both open
            // this confirmation.
            ExitScreen confirmExitMessageBox = new ExitScreen();

            confirmExitMessageBox.Accepted += ConfirmExitMessageBoxAccepted;

            ScreenManager.AddScreen(confirmExitMessageBox, playerIndex);
        }

        /// <summary>
        /// Event handler for when the user selects ok on the "are you sure
        /// you want to exit" message box.
        /// </summary>
        void ConfirmExitMessageBoxAccepted(object sender, PlayerIndexEventArgs e)
        {
            // time is the last frame's elapsed milliseconds, as written in Draw.
            ScreenManager.music.FadeOutAndStop(time, .000001f, ScreenManager.userOptionsVolMusic);
            ScreenManager.Game.Exit();
        }
        #endregion
        #region Draw
        /// <summary>
        /// Draws the background screen.
        /// </summary>
        public override void Draw(GameTime gameTime)
        {
            // time holds this frame's elapsed milliseconds. Every Lerp below uses it as a fraction
            // of a fixed span, for example 16 ms / 180 ≈ 0.09 per frame. That makes the motion an
            // ease-out that depends on frame rate.
            time = (float)gameTime.ElapsedGameTime.TotalMilliseconds;

            Viewport viewport = ScreenManager.GraphicsDevice.Viewport;
            Rectangle safeRegion = viewport.TitleSafeArea;

            camera.Update(gameTime);

            Matrix viewMatrix= camera.GetView();
            Matrix projectionMatrix = camera.GetProjection();

            if (mainMenu != null)
                mainMenu.alpha = TransitionAlpha / 255;
            if (mainMenu != null)
                mainMenu.RotationMatrix = Matrix.CreateRotationY(mainMenu.rotationY += time * .00006f);

            // At 16 ms per frame this closes 2% of the remaining gap each frame.
            camera.Position = Vector3.Lerp(camera.Position, new Vector3(0.0f, 400, (-1000)), time / 800);

            if (mainMenu != null)
            {
                // The device blend state is put back after the model draw so the menu and sprites
                // are unaffected.
                BlendState prev = ScreenManager.GraphicsDevice.BlendState;
                ScreenManager.GraphicsDevice.BlendState = BlendState.AlphaBlend;
                mainMenu.Draw(ScreenManager.GraphicsDevice.Viewport.AspectRatio, viewMatrix, projectionMatrix);
                ScreenManager.GraphicsDevice.BlendState = prev;
            }
            
            base.Draw(gameTime);

            // The logo is scaled relative to a 1280-pixel-wide layout. For example, a 640-wide
            // viewport draws it at 0.5.
            float resMod = (ScreenManager.GraphicsDevice.Viewport.Width/1280.0f);
            spriteBatch.Begin(SpriteSortMode.BackToFront, BlendState.AlphaBlend);

            Color color = Color.White * TransitionAlpha;

            // Crazy positioning code so the banner's body portion can elastically strech
            if (!titleSetPositionFillIn) 
            {
                titleSetPositionFillIn = true;
                // Starting 24000 pixels above the screen makes the first Lerp steps large, so the
                // banner drops in quickly.
                posTitle = new Vector2(safeRegion.Center.X, safeRegion.Top - 24000);
            }
            // In trial mode the logo settles 20 pixels higher, and it does not slide off during
            // TransitionOff.
            if (Guide.IsTrialMode)
            {
                posTitle = Vector2.Lerp(posTitle,
                new Vector2(safeRegion.Center.X, safeRegion.Top - 20), time / 180);
            }
            else if (ScreenState == ScreenState.TransitionOff)
            {
                // When leaving, the logo is eased to y -400 so it moves out of view.
                posTitle = Vector2.Lerp(posTitle,
                    new Vector2(safeRegion.Center.X, -400), time / 600);
            }
            else
                posTitle = Vector2.Lerp(posTitle,
                    new Vector2(safeRegion.Center.X, safeRegion.Top), time / 180);

            // The origin is the top centre of the texture, so posTitle.Y is the top edge of the
            // logo.
            spriteBatch.Draw(texTitleLogo,
                posTitle,
                null,
                color,
                0,
                new Vector2(texTitleLogo.Width / 2, 0),
                resMod,
                SpriteEffects.None,
                0);
            
            spriteBatch.End();

            // Conditional adjustemnt for the demo layout and contents
            if (!Guide.IsTrialMode)
            {
                boxEntriesWidth = versionFull.boxEntriesWidth;
                positionEntry = versionFull.positionEntry;
                // If the game has been unlocked, the unlock entry is dropped. After it is removed,
                // IndexOf returns -1, so this runs only once.
                int index = MenuEntries.IndexOf(entryUnlock);
                if (index != -1)
                {
                    MenuEntries.RemoveAt(index);
                }
            }
            else
            {
                boxEntriesWidth = versionTrial.boxEntriesWidth;
                positionEntry = versionTrial.positionEntry;
            }
        }
        #endregion
    }
}
