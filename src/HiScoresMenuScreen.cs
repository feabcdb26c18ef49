#region Using Statements
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
#endregion

namespace AvatarRailPanic
{
    /// <summary>
    /// The table of the best scores, highest first, kept in a text file with one score a line.
    /// </summary>
    static class HiScores
    {
        public const int MaxScores = 10;

        public static string FilePath = Path.Combine(
            Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "RailGame", "hiscores.txt");

        public static List<int> Scores = new List<int>();

        /// <summary>
        /// Reads the table; a missing file is an empty table.
        /// </summary>
        public static void Load()
        {
            Scores = File.Exists(FilePath) ? File.ReadAllLines(FilePath).Select(int.Parse).ToList() : new List<int>();
        }

        /// <summary>
        /// Puts the score in its place and keeps the best MaxScores.
        /// </summary>
        public static void Add(int score)
        {
            Scores.Add(score);
            Scores.Sort((a, b) => b.CompareTo(a));
            if (Scores.Count > MaxScores)
                Scores.RemoveRange(MaxScores, Scores.Count - MaxScores);
        }

        public static void Save()
        {
            Directory.CreateDirectory(Path.GetDirectoryName(FilePath));
            File.WriteAllLines(FilePath, Scores.Select(score => score.ToString()));
        }
    }

    /// <summary>
    /// Loads the hi score table on the way from the start screen to the main menu.
    /// </summary>
    class LoadHiScoresMenuScreen : GameScreen
    {
        public override void LoadContent()
        {
            HiScores.Load();
        }

        public override void Update(GameTime gameTime, bool otherScreenHasFocus, bool coveredByOtherScreen)
        {
            base.Update(gameTime, otherScreenHasFocus, coveredByOtherScreen);

            // The load removes this screen at once, so it runs one time only.
            LoadingScreen.Load(ScreenManager, false, ControllingPlayer, new BackgroundScreen(), new MainMenuScreen());
        }
    }

    /// <summary>
    /// Shows rank and score for each row of the hi score table.
    /// </summary>
    class HiScoresMenuScreen : MenuScreen
    {
        /// <summary>
        /// The row to highlight, or -1 for none.
        /// </summary>
        int highlight;

        public HiScoresMenuScreen(int highlight) : base(Strings.HiScores)
        {
            this.highlight = highlight;
        }

        /// <summary>
        /// This screen replaced the menus, so going back brings them again the same way.
        /// </summary>
        protected override void OnCancel(PlayerIndex playerIndex)
        {
            LoadingScreen.Load(ScreenManager, false, null, new BackgroundScreen(), new MainMenuScreen());
        }

        public override void Draw(GameTime gameTime)
        {
            base.Draw(gameTime);

            SpriteBatch spriteBatch = ScreenManager.SpriteBatch;
            spriteBatch.Begin();
            for (int i = 0; i < HiScores.Scores.Count; i++)
                spriteBatch.DrawString(ScreenManager.fontMessageBox, (i + 1) + ".   " + HiScores.Scores[i],
                    new Vector2(560, 170 + i * 45), (i == highlight ? Color.Yellow : Color.White) * TransitionAlpha);
            spriteBatch.End();
        }
    }
}
