/*
 * Holds the shared interaction mode that other scripts read, set to NONE on Awake.
 */
using UnityEngine;

public class StatusControl :MonoBehaviour
{
  public  enum ActionStatus
    {
        NONE,
        WALL,
        FURNITURE,
        ROMA
    }

    public ActionStatus Status;

    private void Awake()
    {
        Status = ActionStatus.NONE;
    }




}
