// Stand-in for the EasyJoystick plug-in, written from its callers: the joystick's static move
// events and what a handler is given.
using System;

public class MovingJoystick
{
    public string joystickName;
}

public class EasyJoystick
{
    public delegate void JoystickMoveHandler(MovingJoystick move);

    public static event JoystickMoveHandler On_JoystickMove;
    public static event JoystickMoveHandler On_JoystickMoveEnd;

    /// <summary>Host view: the handlers on each event.</summary>
    public static Delegate[] MoveHandlers => On_JoystickMove?.GetInvocationList() ?? new Delegate[0];
    public static Delegate[] MoveEndHandlers => On_JoystickMoveEnd?.GetInvocationList() ?? new Delegate[0];
}
