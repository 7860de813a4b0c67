// Stand-in for the phone's touch screen. MonoGame DesktopGL never reports a touch, so this
// TouchPanel reports the held left mouse button as one touch at the mouse position. The project's
// own type is taken over MonoGame's TouchPanel of the same name (warning CS0436).
namespace Microsoft.Xna.Framework.Input.Touch
{
    public static class TouchPanel
    {
        public static TouchCollection GetState()
        {
            MouseState mouse = Mouse.GetState();
            if (mouse.LeftButton != ButtonState.Pressed)
            {
                return new TouchCollection();
            }
            return new TouchCollection(new[] { new TouchLocation(0, TouchLocationState.Pressed, new Vector2(mouse.X, mouse.Y)) });
        }
    }
}
