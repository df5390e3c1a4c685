using UnityEngine;

/// <summary>
/// Keeps the runner's "Shadow" child on the surface below the point it follows: the ground or the
/// top of an obstacle, as the layers in colliderAllow decide. With nothing below, the shadow stays
/// where it is.
/// </summary>
public class ShadowFixed : MonoBehaviour
{
    public int colliderAllow;
    public GameObject pointRaycast;
    private Transform _shadow;

    void Awake()
    {
        _shadow = transform.Find("Shadow");
    }

    void LateUpdate()
    {
        RaycastHit hit;
        if (_shadow != null && pointRaycast != null && Physics.Raycast(pointRaycast.transform.position, Vector3.down, out hit, 100f, colliderAllow))
        {
            _shadow.position = hit.point + Vector3.up * 0.01f;
        }
    }

    public void Dispose()
    {
        Destroy(this);
    }
}
