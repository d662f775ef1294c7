using System;
using UnityEngine;

/// <summary>The host's hands: steps frames and feeds input as a touch screen does.</summary>
public static class Host
{
    public const float Frame = 0.05f;

    /// <summary>Steps frames of 50 ms for that many seconds.</summary>
    public static void Run(float seconds)
    {
        for (int i = 0; i < Math.Round(seconds / Frame); i++)
        {
            PlayerLoop.Step(Frame);
        }
    }

    /// <summary>A one-finger drag at height screenY, moving the mouse axes by (axisX, axisY) each frame.</summary>
    public static void Drag(float axisX, float axisY, float screenY, int frames)
    {
        Input.SetTouches(new Touch { phase = TouchPhase.Moved, position = new Vector2(960, screenY) });
        Input.mousePosition = new Vector3(960, screenY, 0);
        Input.SetAxis("Mouse X", axisX);
        Input.SetAxis("Mouse Y", axisY);
        Run(frames * Frame);
        Input.SetTouches();
    }

    /// <summary>Two fingers moving from one spread to another: a spread when to is larger, else a pinch.</summary>
    public static void Pinch(float from, float to, int frames)
    {
        for (int k = 1; k <= frames; k++)
        {
            float half = (from + (to - from) * k / frames) / 2;
            Input.SetTouches(new Touch { phase = TouchPhase.Moved, position = new Vector2(960 - half, 540) },
                new Touch { phase = TouchPhase.Moved, position = new Vector2(960 + half, 540) });
            PlayerLoop.Step(Frame);
        }
        Input.SetTouches();
    }
}
