#region Using Statements
using System.Collections.Generic;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
#endregion

namespace AvatarRailPanic
{
    /// <summary>
    /// The screen manager is a component which manages one or more GameScreen instances. It keeps
    /// a stack of screens, calls their Update and Draw methods, and routes input to the topmost
    /// active screen. It also holds what the screens share: the sprite batch, the font, the audio
    /// and the user's options.
    /// </summary>
    class ScreenManager : DrawableGameComponent
    {
        #region Fields
        List<GameScreen> screens = new List<GameScreen>();
        List<GameScreen> screensToUpdate = new List<GameScreen>();

        InputState input = new InputState();

        bool isInitialized;

        public SpriteFont fontMessageBox;

        /// <summary>
        /// A 1x1 white texture, for fades and plain rectangles.
        /// </summary>
        public Texture2D blankTexture;

        public AudioObjects AudioObjects;
        public Music music;

        /// <summary>
        /// The user's volume options, from 0 to 1.
        /// </summary>
        public float userOptionsVolSoundFx = 1, userOptionsVolMusic = 1;

        /// <summary>
        /// The player who started the game from the main menu.
        /// </summary>
        public PlayerIndex playerIndex;

        /// <summary>
        /// Raised while the music fades out, for the next screen to set its volume back.
        /// </summary>
        public bool musicFadeOut;
        #endregion

        #region Properties
        public SpriteBatch SpriteBatch { get; private set; }
        #endregion

        #region Initialization
        public ScreenManager(Game game) : base(game) { }

        public override void Initialize()
        {
            base.Initialize();
            isInitialized = true;
        }

        protected override void LoadContent()
        {
            SpriteBatch = new SpriteBatch(GraphicsDevice);
            fontMessageBox = Game.Content.Load<SpriteFont>("Fonts/MessageBox");
            blankTexture = new Texture2D(GraphicsDevice, 1, 1);
            blankTexture.SetData(new[] { Color.White });

            AudioObjects = new AudioObjects();
            music = new Music(AudioObjects);

            foreach (GameScreen screen in screens)
                screen.LoadContent();
        }

        protected override void UnloadContent()
        {
            foreach (GameScreen screen in screens)
                screen.UnloadContent();
        }
        #endregion

        #region Update and Draw
        /// <summary>
        /// Updates the audio and each screen, top first; only the top active screen gets input.
        /// </summary>
        public override void Update(GameTime gameTime)
        {
            AudioObjects.audioEngine.Update();
            music.Update((float)gameTime.ElapsedGameTime.TotalMilliseconds);
            input.Update();

            screensToUpdate.Clear();
            screensToUpdate.AddRange(screens);

            bool otherScreenHasFocus = false;
            bool coveredByOtherScreen = false;

            while (screensToUpdate.Count > 0)
            {
                GameScreen screen = screensToUpdate[screensToUpdate.Count - 1];
                screensToUpdate.RemoveAt(screensToUpdate.Count - 1);

                screen.Update(gameTime, otherScreenHasFocus, coveredByOtherScreen);

                if (screen.ScreenState == ScreenState.TransitionOn || screen.ScreenState == ScreenState.Active)
                {
                    if (!otherScreenHasFocus)
                    {
                        screen.HandleInput(input, gameTime);
                        otherScreenHasFocus = true;
                    }

                    if (!screen.IsPopup)
                        coveredByOtherScreen = true;
                }
            }
        }

        public override void Draw(GameTime gameTime)
        {
            foreach (GameScreen screen in screens.ToArray())
                if (screen.ScreenState != ScreenState.Hidden)
                    screen.Draw(gameTime);
        }
        #endregion

        #region Public Methods
        public void AddScreen(GameScreen screen, PlayerIndex? controllingPlayer)
        {
            screen.ControllingPlayer = controllingPlayer;
            screen.ScreenManager = this;
            screen.IsExiting = false;

            if (isInitialized)
                screen.LoadContent();

            screens.Add(screen);
        }

        /// <summary>
        /// Removes a screen at once, without its transition: UnloadContent, then Release.
        /// </summary>
        public void RemoveScreen(GameScreen screen)
        {
            if (isInitialized)
            {
                screen.UnloadContent();
                screen.Release();
            }

            screens.Remove(screen);
            screensToUpdate.Remove(screen);
        }

        public GameScreen[] GetScreens()
        {
            return screens.ToArray();
        }

        /// <summary>
        /// Draws a translucent black sprite over the whole screen, to fade screens in and out or
        /// to darken the background behind popups.
        /// </summary>
        public void FadeBackBufferToBlack(float alpha)
        {
            SpriteBatch.Begin();
            SpriteBatch.Draw(blankTexture, GraphicsDevice.Viewport.Bounds, Color.Black * alpha);
            SpriteBatch.End();
        }
        #endregion
    }
}
