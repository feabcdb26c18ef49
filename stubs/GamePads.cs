// Stand-in for the Xbox pad, a device this machine lacks: where player one has no pad connected,
// keys stand in for its buttons (Enter = A, Escape = B, X = X, Backspace = Back, arrows = DPad).
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;

namespace AvatarRailPanic
{
    static class GamePads
    {
        static readonly (Keys key, Buttons button)[] keyButtons =
        {
            (Keys.Enter, Buttons.A), (Keys.Escape, Buttons.B), (Keys.X, Buttons.X), (Keys.Back, Buttons.Back),
            (Keys.Up, Buttons.DPadUp), (Keys.Down, Buttons.DPadDown), (Keys.Left, Buttons.DPadLeft), (Keys.Right, Buttons.DPadRight),
        };

        /// <summary>
        /// Reads the player's pad, or the keyboard in its place for player one without a pad.
        /// </summary>
        public static GamePadState GetState(PlayerIndex playerIndex)
        {
            GamePadState state = GamePad.GetState(playerIndex);
            if (playerIndex != PlayerIndex.One || state.IsConnected)
                return state;

            KeyboardState keyboard = Keyboard.GetState();
            Buttons buttons = 0;
            foreach ((Keys key, Buttons button) in keyButtons)
                if (keyboard.IsKeyDown(key))
                    buttons |= button;
            return new GamePadState(Vector2.Zero, Vector2.Zero, 0, 0, buttons);
        }
    }
}
