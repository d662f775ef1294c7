/*
 * Subscribes to the EasyJoystick move and move-end events at Start and removes both handlers on
 * disable and on destroy. Both handlers ignore other joysticks and do nothing else.
 */
using UnityEngine;

public class MoveController : MonoBehaviour
{

	void Start ()
	{
		EasyJoystick.On_JoystickMove += OnJoystickMove;
		EasyJoystick.On_JoystickMoveEnd += OnJoystickMoveEnd;
    }

	void OnDisable ()
	{
		EasyJoystick.On_JoystickMove -= OnJoystickMove;
		EasyJoystick.On_JoystickMoveEnd -= OnJoystickMoveEnd;
	}

	void OnDestroy ()
	{
		EasyJoystick.On_JoystickMove -= OnJoystickMove;
		EasyJoystick.On_JoystickMoveEnd -= OnJoystickMoveEnd;
	}

    void OnJoystickMoveEnd(MovingJoystick move)
    {
        if (move.joystickName != "EasyJoystick")
            return;
    }

    void OnJoystickMove(MovingJoystick move)
    {
        if (move.joystickName != "EasyJoystick")
            return;
    }
}
