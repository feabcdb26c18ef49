#region Using Statements
using System;
using System.Collections.Generic;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
#endregion

namespace AvatarRailPanic
{
    /// <summary>
    /// Base class for screens that contain a menu of options. The user can move up and down to
    /// select an entry, or cancel to back out of the screen.
    /// </summary>
    abstract class MenuScreen : GameScreen
    {
        #region Fields
        List<MenuEntry> menuEntries = new List<MenuEntry>();
        int selectedEntry;
        string menuTitle;

        protected bool menuTitleVisible = true;

        /// <summary>
        /// Positions of the title and the first entry: X is a fraction of the viewport width, Y is
        /// in pixels.
        /// </summary>
        protected Vector2 positionTitle = new Vector2(0.5f, 100);
        protected Vector2 positionEntry = new Vector2(0.5f, 250);

        /// <summary>
        /// Whether the entries slide in from below while the screen transitions.
        /// </summary>
        protected bool transitionEntry = true;

        /// <summary>
        /// A dark box behind the entries, its alpha TransitionAlpha / boxEntriesAlphaFactor.
        /// </summary>
        protected bool boxEntries = true;
        protected int boxEntriesWidth = 500;
        protected int boxEntriesOffsetY = 10;
        protected float boxEntriesAlphaFactor = 1.5f;

        /// <summary>
        /// Line spacing of the entries, as a factor of the font's.
        /// </summary>
        protected float leadingFactor = 1;
        protected float menuEntryScaleSelected = 1.1f;
        #endregion

        #region Properties
        protected IList<MenuEntry> MenuEntries
        {
            get { return menuEntries; }
        }
        #endregion

        #region Initialization
        public MenuScreen(string menuTitle)
        {
            this.menuTitle = menuTitle;

            TransitionOnTime = TimeSpan.FromSeconds(0.5);
            TransitionOffTime = TimeSpan.FromSeconds(0.5);
        }
        #endregion

        #region Handle Input
        /// <summary>
        /// Moves the selection, wrapping at both ends, and selects or cancels.
        /// </summary>
        public override void HandleInput(InputState input, GameTime gameTime)
        {
            PlayerIndex playerIndex;

            if (menuEntries.Count > 0)
            {
                if (input.IsMenuUp(ControllingPlayer))
                    selectedEntry = (selectedEntry + menuEntries.Count - 1) % menuEntries.Count;

                if (input.IsMenuDown(ControllingPlayer))
                    selectedEntry = (selectedEntry + 1) % menuEntries.Count;

                if (input.IsMenuSelect(ControllingPlayer, out playerIndex))
                    OnSelectEntry(selectedEntry, playerIndex);
            }

            if (input.IsMenuCancel(ControllingPlayer, out playerIndex))
                OnCancel(playerIndex);
        }

        protected virtual void OnSelectEntry(int entryIndex, PlayerIndex playerIndex)
        {
            menuEntries[entryIndex].OnSelectEntry(playerIndex);
        }

        protected virtual void OnCancel(PlayerIndex playerIndex)
        {
            ExitScreen();
        }

        /// <summary>
        /// Helper overload makes it easy to use OnCancel as a MenuEntry event handler.
        /// </summary>
        protected void OnCancel(object sender, PlayerIndexEventArgs e)
        {
            OnCancel(e.PlayerIndex);
        }
        #endregion

        #region Draw
        /// <summary>
        /// Draws the title, then the box and the entries, the selected one highlighted.
        /// </summary>
        public override void Draw(GameTime gameTime)
        {
            SpriteBatch spriteBatch = ScreenManager.SpriteBatch;
            SpriteFont font = ScreenManager.fontMessageBox;
            Viewport viewport = ScreenManager.GraphicsDevice.Viewport;
            float resMod = viewport.Width / 1280.0f;
            Color color = Color.White * TransitionAlpha;

            // A popup menu darkens the screens under it.
            if (IsPopup && menuEntries.Count > 0)
                ScreenManager.FadeBackBufferToBlack(TransitionAlpha * 2 / 3);

            spriteBatch.Begin();

            if (menuTitleVisible)
            {
                Vector2 origin = font.MeasureString(menuTitle) / 2;
                spriteBatch.DrawString(font, menuTitle, new Vector2(viewport.Width * positionTitle.X, positionTitle.Y),
                    color, 0, origin, resMod * 1.25f, SpriteEffects.None, 0);
            }

            float lineHeight = font.LineSpacing * leadingFactor * resMod;
            Vector2 position = new Vector2(viewport.Width * positionEntry.X, positionEntry.Y);
            if (transitionEntry && ScreenState != ScreenState.Active)
                position.Y += TransitionPosition * TransitionPosition * 256;

            if (boxEntries && menuEntries.Count > 0)
            {
                int width = (int)(boxEntriesWidth * resMod);
                spriteBatch.Draw(ScreenManager.blankTexture,
                    new Rectangle((int)position.X - width / 2, (int)position.Y - boxEntriesOffsetY,
                        width, (int)(lineHeight * menuEntries.Count) + 2 * boxEntriesOffsetY),
                    Color.Black * (TransitionAlpha / boxEntriesAlphaFactor));
            }

            for (int i = 0; i < menuEntries.Count; i++)
            {
                bool isSelected = IsActive && i == selectedEntry;
                string text = menuEntries[i].Text;
                float scale = resMod * (isSelected ? menuEntryScaleSelected : 1);
                Vector2 origin = new Vector2(font.MeasureString(text).X / 2, 0);
                spriteBatch.DrawString(font, text, position, (isSelected ? Color.Yellow : Color.White) * TransitionAlpha,
                    0, origin, scale, SpriteEffects.None, 0);
                position.Y += lineHeight;
            }

            spriteBatch.End();
        }
        #endregion
    }
}
