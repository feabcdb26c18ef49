#region Using Statements
using System;

using Microsoft.Xna.Framework.GamerServices;
#endregion

namespace AvatarRailPanic
{
    /// <summary>
    /// The credits popup: what the game is built with.
    /// </summary>
    class CreditsMenuScreen : MenuScreen
    {
        public CreditsMenuScreen() : base(Strings.Credits)
        {
            IsPopup = true;
            MenuEntries.Add(new MenuEntry(Strings.CreditsBuiltWith));
            MenuEntries.Add(new MenuEntry(Strings.CreditsFonts));
        }
    }

    /// <summary>
    /// The unlock popup offers the full game through the marketplace.
    /// </summary>
    class UnlockFullGameMenuScreen : MenuScreen
    {
        public UnlockFullGameMenuScreen() : base(Strings.menuUnlockFullGame)
        {
            IsPopup = true;
            MenuEntry unlockMenuEntry = new MenuEntry(Strings.UnlockOffer);
            unlockMenuEntry.Selected += (sender, e) => Guide.ShowMarketplace(e.PlayerIndex);
            MenuEntries.Add(unlockMenuEntry);
        }
    }

    /// <summary>
    /// Asks the user to confirm leaving the game; Yes raises Accepted.
    /// </summary>
    class ExitScreen : MenuScreen
    {
        public event EventHandler<PlayerIndexEventArgs> Accepted;

        public ExitScreen() : base(Strings.ExitQuestion)
        {
            IsPopup = true;
            MenuEntry yesMenuEntry = new MenuEntry(Strings.Yes);
            MenuEntry noMenuEntry = new MenuEntry(Strings.No);

            yesMenuEntry.Selected += YesMenuEntrySelected;
            noMenuEntry.Selected += OnCancel;

            MenuEntries.Add(yesMenuEntry);
            MenuEntries.Add(noMenuEntry);
        }

        void YesMenuEntrySelected(object sender, PlayerIndexEventArgs e)
        {
            if (Accepted != null)
                Accepted(this, e);
            ExitScreen();
        }
    }
}
