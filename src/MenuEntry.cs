#region Using Statements
using System;

using Microsoft.Xna.Framework;
#endregion

namespace AvatarRailPanic
{
    /// <summary>
    /// A single entry of a MenuScreen, which raises Selected when it is chosen.
    /// </summary>
    class MenuEntry
    {
        public string Text;

        public event EventHandler<PlayerIndexEventArgs> Selected;

        public MenuEntry(string text)
        {
            Text = text;
        }

        protected internal virtual void OnSelectEntry(PlayerIndex playerIndex)
        {
            if (Selected != null)
                Selected(this, new PlayerIndexEventArgs(playerIndex));
        }
    }

    /// <summary>
    /// Event arguments that tell which player raised the event.
    /// </summary>
    class PlayerIndexEventArgs : EventArgs
    {
        public PlayerIndexEventArgs(PlayerIndex playerIndex)
        {
            PlayerIndex = playerIndex;
        }

        public PlayerIndex PlayerIndex { get; private set; }
    }
}
