using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Input.Touch;

namespace WindowsPhoneGSM1
{
    /// <summary>
    /// Keeps this frame's and last frame's keyboard, gamepad and touch state, so screens can
    /// tell a new press or touch from one that is held.
    /// </summary>
    public class InputState
    {
        public KeyboardState CurrentKeyboardState;
        public KeyboardState LastKeyboardState;
        public GamePadState CurrentGamePadState;
        public GamePadState LastGamePadState;
        public TouchCollection CurrentTouchState;
        public TouchCollection LastTouchState;

        /// <summary>
        /// Reads the devices once a frame; what was current becomes last.
        /// </summary>
        public void Update()
        {
            LastKeyboardState = CurrentKeyboardState;
            LastGamePadState = CurrentGamePadState;
            LastTouchState = CurrentTouchState;
            CurrentKeyboardState = Keyboard.GetState();
            CurrentGamePadState = GamePad.GetState(PlayerIndex.One);
            CurrentTouchState = TouchPanel.GetState();
        }

        /// <summary>
        /// True when the Back button, or Escape on a keyboard, went down this frame.
        /// </summary>
        public bool IsNewBackPress
        {
            get
            {
                return (CurrentGamePadState.IsButtonDown(Buttons.Back) && LastGamePadState.IsButtonUp(Buttons.Back)) ||
                       (CurrentKeyboardState.IsKeyDown(Keys.Escape) && LastKeyboardState.IsKeyUp(Keys.Escape));
            }
        }

        /// <summary>
        /// Where the screen was touched this frame after no touch last frame, else null.
        /// </summary>
        public Vector2? NewTouchPosition
        {
            get
            {
                if (CurrentTouchState.Count > 0 && LastTouchState.Count == 0)
                {
                    return CurrentTouchState[0].Position;
                }
                return null;
            }
        }
    }
}
