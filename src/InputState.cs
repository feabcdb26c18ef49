#region Using Statements
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
#endregion

namespace AvatarRailPanic
{
    /// <summary>
    /// Reads the pads of the four players and keeps the last and current states, so that a new
    /// press can be told from a held button.
    /// </summary>
    class InputState
    {
        #region Fields
        public const int MaxInputs = 4;

        public readonly GamePadState[] CurrentGamePadStates = new GamePadState[MaxInputs];
        public readonly GamePadState[] LastGamePadStates = new GamePadState[MaxInputs];
        #endregion

        #region Public Methods
        public void Update()
        {
            for (int i = 0; i < MaxInputs; i++)
            {
                LastGamePadStates[i] = CurrentGamePadStates[i];
                CurrentGamePadStates[i] = GamePads.GetState((PlayerIndex)i);
            }
        }

        /// <summary>
        /// Checks for a button pressed during this update, by the controlling player or, where it
        /// is null, by any player; playerIndex tells who pressed it.
        /// </summary>
        public bool IsNewButtonPress(Buttons button, PlayerIndex? controllingPlayer, out PlayerIndex playerIndex)
        {
            if (controllingPlayer.HasValue)
            {
                playerIndex = controllingPlayer.Value;
                int i = (int)playerIndex;
                return CurrentGamePadStates[i].IsButtonDown(button) && LastGamePadStates[i].IsButtonUp(button);
            }

            return IsNewButtonPress(button, PlayerIndex.One, out playerIndex) ||
                   IsNewButtonPress(button, PlayerIndex.Two, out playerIndex) ||
                   IsNewButtonPress(button, PlayerIndex.Three, out playerIndex) ||
                   IsNewButtonPress(button, PlayerIndex.Four, out playerIndex);
        }

        public bool IsMenuSelect(PlayerIndex? controllingPlayer, out PlayerIndex playerIndex)
        {
            return IsNewButtonPress(Buttons.A, controllingPlayer, out playerIndex);
        }

        public bool IsMenuCancel(PlayerIndex? controllingPlayer, out PlayerIndex playerIndex)
        {
            return IsNewButtonPress(Buttons.B, controllingPlayer, out playerIndex) ||
                   IsNewButtonPress(Buttons.Back, controllingPlayer, out playerIndex);
        }

        public bool IsMenuUp(PlayerIndex? controllingPlayer)
        {
            return IsNewButtonPress(Buttons.DPadUp, controllingPlayer, out _) ||
                   IsNewButtonPress(Buttons.LeftThumbstickUp, controllingPlayer, out _);
        }

        public bool IsMenuDown(PlayerIndex? controllingPlayer)
        {
            return IsNewButtonPress(Buttons.DPadDown, controllingPlayer, out _) ||
                   IsNewButtonPress(Buttons.LeftThumbstickDown, controllingPlayer, out _);
        }
        #endregion
    }
}
