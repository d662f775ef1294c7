// Stand-in for the iTween plug-in, written from its callers: MoveTo and RotateTo move an object
// from where it is to the target over the given seconds, in the frames that follow, at an even
// pace.
using UnityEngine;

public class iTween : MonoBehaviour
{
    Vector3 from, to;
    bool rotate;
    float duration, elapsed;

    public static void MoveTo(GameObject target, Vector3 position, float time) => Add(target, target.transform.position, position, false, time);

    /// <summary>rotation holds Euler angles; each turns the short way round.</summary>
    public static void RotateTo(GameObject target, Vector3 rotation, float time)
    {
        Vector3 from = target.transform.eulerAngles;
        Vector3 turn = new Vector3(Short(rotation.x - from.x), Short(rotation.y - from.y), Short(rotation.z - from.z));
        Add(target, from, from + turn, true, time);
    }

    static float Short(float degrees) => ((degrees % 360) + 540) % 360 - 180;

    static void Add(GameObject target, Vector3 from, Vector3 to, bool rotate, float time)
    {
        iTween tween = target.AddComponent<iTween>();
        tween.from = from;
        tween.to = to;
        tween.rotate = rotate;
        tween.duration = time;
    }

    void Update()
    {
        elapsed += Time.deltaTime;
        float t = Mathf.Clamp01(elapsed / duration);
        Vector3 value = from + (to - from) * t;
        if (rotate)
        {
            transform.eulerAngles = value;
        }
        else
        {
            transform.position = value;
        }
        if (t >= 1)
        {
            enabled = false;
        }
    }
}
