/*
 * Keeps a rigidbody gliding along walls and cars at unchanged speed. FixedUpdate saves the
 * velocity every physics step, because by the time OnCollisionEnter runs the solver has already
 * altered it. On a Wall or Car hit, the contact normals are averaged, the saved velocity is
 * projected onto the contact plane, and the body gets that direction at its pre-hit speed and
 * turns to face it.
 */
using UnityEngine;

public class ColliderBounce : MonoBehaviour {
    Rigidbody myRigidbody;
    Vector3 velocityBeforeCollision;
    // Use this for initialization
    void Start () {
        myRigidbody = gameObject.GetComponent<Rigidbody>();
        myRigidbody.constraints = RigidbodyConstraints.FreezeRotation;
    }

    void FixedUpdate () {
	    velocityBeforeCollision = myRigidbody.velocity;
    }

    void OnCollisionEnter(Collision collisionInfo)
    {
        if (collisionInfo.collider.tag == "Wall")
        {
            Debug.Log("WALL!");
            
            Vector3 normal = Vector3.zero;

            foreach (ContactPoint hit in collisionInfo.contacts)
            {
                normal += hit.normal;
            }
            normal.Normalize();
            // For a unit normal n, n × (v × n) equals v minus its component along n. For example,
            // v = (3,0,−4) and n = (0,0,1) give (3,0,0), which normalizes to (1,0,0), so the new
            // velocity is (5,0,0).
            Vector3 dir = Vector3.Cross(normal, Vector3.Cross(velocityBeforeCollision, normal));
            dir.Normalize();
            myRigidbody.velocity = dir * velocityBeforeCollision.magnitude;
            myRigidbody.transform.rotation = Quaternion.LookRotation(dir);
        }

        if (collisionInfo.collider.tag == "Car")
        {
            Debug.Log("Car");

            Vector3 normal = Vector3.zero;

            foreach (ContactPoint hit in collisionInfo.contacts)
            {
                normal += hit.normal;
            }

            normal.Normalize();
            Vector3 dir = Vector3.Cross(normal, Vector3.Cross(velocityBeforeCollision, normal));
            dir.Normalize();
            myRigidbody.velocity = dir * velocityBeforeCollision.magnitude;
            myRigidbody.transform.rotation = Quaternion.LookRotation(dir);
        }
    }
}
