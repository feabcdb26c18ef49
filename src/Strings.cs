/*
 * Holds the fixed texts that the menus and popups show, as constants that screens pass to their
 * base constructors and menu entries.
 */
namespace AvatarRailPanic
{
    /// <summary>
    /// The texts that the screens show.
    /// </summary>
    static class Strings
    {
        public const string Press = "Press";
        public const string ToStart = "to Start";
        public const string Loading = "Loading...";
        public const string MainMenu = "Main Menu";
        public const string menuPlay = "Play";
        public const string menuHiScores = "Hi Scores";
        public const string menuOptions = "Options";
        public const string menuCredits = "Credits";
        public const string menuUnlockFullGame = "Unlock Full Game";
        public const string menuExit = "Exit";
        public const string HiScores = "Hi Scores";
        /// <summary>
        /// SoundFx and Music end in a colon and a space because the options screen appends the
        /// level number straight after them, as in "Music: 7".
        /// </summary>
        public const string SoundFx = "Sound Effects: ";
        public const string Music = "Music: ";
        public const string Credits = "Credits";
        /// <summary>
        /// The credits popup shows CreditsBuiltWith and CreditsFonts as its two entries.
        /// </summary>
        public const string CreditsBuiltWith = "Built with MonoGame";
        public const string CreditsFonts = "Fonts: DejaVu";
        public const string UnlockOffer = "Buy the full game";
        public const string ExitQuestion = "Exit the game?";
        public const string Yes = "Yes";
        public const string No = "No";
        public const string Score = "Score: ";
        public const string GameOver = "Game Over";
        public const string Retry = "Retry";
    }
}
