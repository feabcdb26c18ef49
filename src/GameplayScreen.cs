#region Using Statements
using System;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
#endregion

namespace AvatarRailPanic
{
    /// <summary>
    /// A round on three rails: the cart rides one of them at the left, obstacles come from the
    /// right one at a time. Up and down switch rail; an obstacle that reaches the cart on its rail
    /// ends the round, and each one that passes scores a point.
    /// </summary>
    class GameplayScreen : GameScreen
    {
        #region Fields
        const int RailCount = 3;
        const float CartX = 160;

        /// <summary>
        /// Obstacle speed in pixels per millisecond.
        /// </summary>
        const float ObstacleSpeed = 0.6f;

        internal int rail, obstacleRail, score;
        internal float obstacleX;
        bool roundOver;
        Random random = new Random();
        #endregion

        #region Initialization
        public GameplayScreen()
        {
            TransitionOnTime = TimeSpan.FromSeconds(1.5);
            TransitionOffTime = TimeSpan.FromSeconds(0.5);
            StartRound();
        }

        void StartRound()
        {
            rail = 1;
            score = 0;
            roundOver = false;
            NewObstacle();
        }

        void NewObstacle()
        {
            obstacleRail = random.Next(RailCount);
            obstacleX = 1280;
        }
        #endregion

        #region Update and Draw
        /// <summary>
        /// Runs the round while the screen has the focus. Once the game over popup has gone and
        /// the focus is back, a new round starts.
        /// </summary>
        public override void Update(GameTime gameTime, bool otherScreenHasFocus, bool coveredByOtherScreen)
        {
            base.Update(gameTime, otherScreenHasFocus, false);

            // The main menu raised musicFadeOut: once the fade is done, set the volume back.
            if (ScreenManager.musicFadeOut && !ScreenManager.music.IsFading)
            {
                ScreenManager.music.Volume = ScreenManager.userOptionsVolMusic;
                ScreenManager.musicFadeOut = false;
            }

            if (!IsActive)
                return;

            if (roundOver)
            {
                StartRound();
                return;
            }

            obstacleX -= ObstacleSpeed * (float)gameTime.ElapsedGameTime.TotalMilliseconds;
            if (obstacleX > CartX)
                return;

            if (obstacleRail == rail)
            {
                roundOver = true;
                HiScores.Add(score);
                HiScores.Save();
                ScreenManager.AddScreen(new GameOverMenuScreen(), ScreenManager.playerIndex);
            }
            else
            {
                score++;
                NewObstacle();
            }
        }

        public override void HandleInput(InputState input, GameTime gameTime)
        {
            if (input.IsMenuUp(ControllingPlayer))
                rail = Math.Max(0, rail - 1);
            if (input.IsMenuDown(ControllingPlayer))
                rail = Math.Min(RailCount - 1, rail + 1);
        }

        public override void Draw(GameTime gameTime)
        {
            SpriteBatch spriteBatch = ScreenManager.SpriteBatch;
            Texture2D blank = ScreenManager.blankTexture;

            spriteBatch.Begin();
            for (int i = 0; i < RailCount; i++)
                spriteBatch.Draw(blank, new Rectangle(0, RailY(i) + 20, 1280, 6), Color.Gray * TransitionAlpha);
            spriteBatch.Draw(blank, new Rectangle((int)CartX - 60, RailY(rail) - 20, 60, 40), Color.Yellow * TransitionAlpha);
            spriteBatch.Draw(blank, new Rectangle((int)obstacleX, RailY(obstacleRail) - 20, 40, 40), Color.Red * TransitionAlpha);
            spriteBatch.DrawString(ScreenManager.fontMessageBox, Strings.Score + score, new Vector2(40, 40), Color.White * TransitionAlpha);
            spriteBatch.End();
        }

        static int RailY(int rail)
        {
            return 240 + rail * 160;
        }
        #endregion
    }
}
