/*
 * Wanders an object around its starting point: it picks a random target at the start height within
 * maxDist, moves and turns toward it each frame, and picks a new target on arrival.
 */
using UnityEngine;

public class FishMovements : MonoBehaviour
{

    public Vector3 startingPoint;
    public float maxDist;
    public Vector3 rndShift;

    void Start ()
    {
        startingPoint = transform.position;
        rndShift = startingPoint + maxDist * Random.insideUnitSphere;
        rndShift.y = startingPoint.y;
    }

    void Update ()
    {
        if (Vector3.Distance (transform.position, rndShift) > 0.1f) {
            // Moves at one unit per second while the rotation eases toward the target.
            transform.position = Vector3.MoveTowards (transform.position, rndShift, Time.deltaTime);
            Quaternion targetRot = Quaternion.LookRotation (rndShift - transform.position);
            transform.rotation = Quaternion.Lerp (transform.rotation, targetRot, Time.deltaTime);
        } else {
            rndShift = startingPoint + maxDist * Random.insideUnitSphere;
            rndShift.y = startingPoint.y;
        }
    }

    void OnCollisionEnter (Collision collision)
    {
        Debug.Log ("Collision");
        foreach (ContactPoint contact in collision.contacts) {
            // The target is measured from startingPoint; with several contacts only the last
            // normal is kept.
            rndShift = startingPoint + maxDist * contact.normal;
            rndShift.y = startingPoint.y;
        }
    }
}
