/*
 * Tracks the follow target vertically each frame, pinning camera x at zero and keeping its z.
 */
using UnityEngine;

public class CameraFollowY : MonoBehaviour {

    public Transform follow;
    public float offSetY;

    private void Update()
    {
        transform.position = new Vector3(0, follow.position.y + offSetY, transform.position.z);
    }

}
