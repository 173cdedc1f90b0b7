using UnityEngine;

/// A box around the object, where things are put at random.
public class Area : MonoBehaviour
{
    public Vector3 size = new Vector3(1f, 0f, 1f);

    public Vector3 GetRandomPositionFromArea()
    {
        Vector3 center = transform.position;
        return new Vector3(center.x + Random.Range(-size.x / 2, size.x / 2),
                           center.y + Random.Range(-size.y / 2, size.y / 2),
                           center.z + Random.Range(-size.z / 2, size.z / 2));
    }
}
