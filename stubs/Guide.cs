// Stand-in for the Xbox marketplace of Microsoft.Xna.Framework.GamerServices, a billing service that
// MonoGame does not have. It always answers unpaid: the game is a trial, and the marketplace never
// completes a purchase. Only a test's own call may set full mode.
namespace Microsoft.Xna.Framework.GamerServices
{
    public static class Guide
    {
        /// <summary>
        /// True while the game has not been bought, which with this stand-in is always.
        /// </summary>
        public static bool IsTrialMode { get; internal set; } = true;

        /// <summary>
        /// The player the marketplace was last shown to, if it has been shown.
        /// </summary>
        internal static PlayerIndex? MarketplaceShownTo;

        /// <summary>
        /// Shows the marketplace offer to the player. No purchase is ever completed here.
        /// </summary>
        public static void ShowMarketplace(PlayerIndex player)
        {
            MarketplaceShownTo = player;
        }
    }
}
