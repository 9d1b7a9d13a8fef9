// Stand-in for the RTS Camera package (RtsCamera, RtsCameraMouse) with the game's edits that the
// files call (Init, moving, SetCameraDistance): the camera looks at its target from Distance
// along its own forward axis; JumpTo, Follow and AddToPosition move the target.
using UnityEngine;

public class RtsCamera : MonoBehaviour
{
    public float Distance = 7f;
    public float MinDistance = 2f;
    public float MaxDistance = 7f;
    /// <summary>How fast (world units a second) a jump that does not snap moves the target.</summary>
    public float JumpSpeed = 30f;
    public GameObject CameraTarget;
    public bool moving { get; private set; }

    private Transform mFollow;
    private Vector3 mJumpTo;

    /// <summary>Makes the target at the point the camera looks at.</summary>
    public void Init()
    {
        if (CameraTarget == null) CameraTarget = new GameObject("RtsCameraTarget");
        CameraTarget.transform.position = transform.position + transform.forward * Distance;
    }

    public void JumpTo(Vector3 toPosition, bool snap)
    {
        if (CameraTarget == null) Init();
        mFollow = null;
        if (snap)
        {
            moving = false;
            CameraTarget.transform.position = toPosition;
            Place();
            return;
        }
        mJumpTo = toPosition;
        moving = true;
    }

    public void Follow(Transform followTarget, bool snap)
    {
        mFollow = followTarget;
        moving = false;
        if (snap && followTarget != null && CameraTarget != null) CameraTarget.transform.position = followTarget.position;
    }

    public void EndFollow() { mFollow = null; }

    public void AddToPosition(float dx, float dy, float dz)
    {
        if (CameraTarget == null) Init();
        CameraTarget.transform.position += new Vector3(dx, dy, dz);
        Place();
    }

    public void SetCameraDistance(RtsCameraDistance distance)
    {
        switch (distance)
        {
            case RtsCameraDistance.Near: Distance = MinDistance; break;
            case RtsCameraDistance.Normal: Distance = (MinDistance + MaxDistance) * 0.5f; break;
            default: Distance = MaxDistance; break;
        }
        Place();
    }

    private void Place()
    {
        Distance = Mathf.Clamp(Distance, MinDistance, MaxDistance);
        if (CameraTarget != null) transform.position = CameraTarget.transform.position - transform.forward * Distance;
    }

    void LateUpdate()
    {
        if (CameraTarget == null) return;
        if (mFollow != null) CameraTarget.transform.position = mFollow.position;
        else if (moving)
        {
            CameraTarget.transform.position = Vector3.MoveTowards(CameraTarget.transform.position, mJumpTo, JumpSpeed * Time.deltaTime);
            if (CameraTarget.transform.position == mJumpTo) moving = false;
        }
        Place();
    }
}

public class RtsCameraMouse : MonoBehaviour
{
    public bool AllowPan = true;
    public bool AllowZoom = true;
    public bool PanBreaksFollow = true;
    public float ZoomSpeed = 1f;
}
