// Stand-in for the standard assets' SmoothFollow camera script: while enabled, the camera stays
// behind and above its target.
using UnityEngine;

public class SmoothFollow : MonoBehaviour
{
    public Transform target;
    public float distance = 10f, height = 5f;

    void Update()
    {
        if (target == null) return;
        transform.position = target.position - target.forward * distance + Vector3.up * height;
        transform.rotation = target.rotation;
    }
}
