/*
 * Drives the game ball: every contact with a car or wall replaces its velocity with a push
 * directly away from the contact point, and the last car to touch it is remembered as the shooter.
 * Entering a goal trigger sets isExist, spawns an effect and schedules a goal handler 0.3 s later.
 * That handler stops the ball, puts it back at its spawn point, credits the remembered shooter
 * through the game manager's Goal, and clears isExist so the next goal can count. The same push
 * logic runs on both collision enter and stay, so a car pressing on the ball keeps pushing it.
 */
using UnityEngine;

public class BallView : MonoBehaviour
{
    Rigidbody rigidBody;

    //최근 슛을 때린 사람
    PlayerCtrl prevShooter;

    /// <summary>
    /// Spawn position captured in Start and restored after every goal.
    /// </summary>
    Vector3 startP;
    /// <summary>
    /// Unit direction from the latest contact point to the ball's center.
    /// </summary>
    Vector3 crashVelocity;
    Vector3 networkPosition;

    /// <summary>
    /// True from the moment a goal trigger is entered until the delayed goal handler finishes, so a
    /// ball lingering in or re-entering the goal during those 0.3 s scores only once.
    /// </summary>
    bool isExist;
    // Use this for initialization
    void Start()
    {
        isExist = false;
        startP = transform.position;
        rigidBody = GetComponent<Rigidbody>();
    }


    private void OnTriggerEnter(Collider other)
    {
        if (isExist == true)
            return;

        if (other.tag == "BGoal")
        {
            isExist = true;
            Instantiate(Resources.Load("Effect/GoalHit"), transform.position, Quaternion.identity);
            // Invoke looks the method up by its string name, so renaming BlueGoal or RedGoal
            // without updating this string stops goals from being scored.
            Invoke("BlueGoal", 0.30f);
        } else if (other.tag == "RGoal")
        {
            isExist = true;
            Instantiate(Resources.Load("Effect/GoalHit"), transform.position, Quaternion.identity);
            Invoke("RedGoal",0.30f);
        }
    }

    void OnCollisionStay(Collision collisionInfo)
    {
        if (collisionInfo.collider.tag == "Car")
        {
            prevShooter = collisionInfo.transform.GetComponent<PlayerCtrl>();
            // The vector runs from the contact point to the ball's center and is used unnormalized
            // for cars, so push speed scales with that distance: a contact 0.5 units from the
            // center gives a speed of 0.5 × 25 = 12.5.
            Vector3 t = transform.position - collisionInfo.contacts[0].point;

            crashVelocity = t.normalized;
            rigidBody.velocity = t * 25.0f;
        }

        if (collisionInfo.collider.tag == "PingWall")
        {
            Vector3 t = transform.position - collisionInfo.contacts[0].point;

            crashVelocity = t.normalized;
            Instantiate(Resources.Load("Effect/Hit"), collisionInfo.contacts[0].point, Quaternion.identity);
            
            // Ping walls always launch the ball at a fixed speed of 40, whatever speed it arrived
            // with.
            rigidBody.velocity = crashVelocity * 40.0f;
        } else if (collisionInfo.collider.tag == "Wall")
        {
            Vector3 t = transform.position - collisionInfo.contacts[0].point;

            crashVelocity = t.normalized;
            // While resting against a plain wall the ball is pushed off at 25; the first contact
            // in OnCollisionEnter uses 30.
            rigidBody.velocity = crashVelocity * 25.0f;
        }
    }

    void OnCollisionEnter(Collision collisionInfo)
    {

        if (collisionInfo.collider.tag == "Car")
        {
            prevShooter = collisionInfo.transform.GetComponent<PlayerCtrl>();
            Vector3 t = transform.position - collisionInfo.contacts[0].point;

            crashVelocity = t.normalized;
            rigidBody.velocity = t * 25.0f;
        }

        if (collisionInfo.collider.tag == "PingWall")
        {
            Vector3 t = transform.position - collisionInfo.contacts[0].point;

            crashVelocity = t.normalized;
            rigidBody.velocity = crashVelocity*40.0f;
        }
        else if (collisionInfo.collider.tag == "Wall")
        {
            Vector3 t = transform.position - collisionInfo.contacts[0].point;

            crashVelocity = t.normalized;
            rigidBody.velocity = crashVelocity * 30.0f;
        }
    }


    bool IsCrash()
    {
        // Compares squared speed to avoid a square root, so the threshold is a speed of about 3.16
        // units per second.
        if (rigidBody.velocity.sqrMagnitude < 10.0f)
            return false;
        return true;
    }


    void RedGoal()
    {
        rigidBody.velocity = Vector3.zero;
        this.transform.position = startP;
        // Passes false, which GameMaker.Goal counts for the blue team; prevShooter's playerNum
        // selects the entry in the per-player goal counts.
        Singleton<AppManager>.Instance.gm.Goal(false, prevShooter.playerNum,1);
        isExist = false;
    }

    void BlueGoal()
    {
        rigidBody.velocity = Vector3.zero;
        this.transform.position = startP;
        // Passes true, so a ball entering the blue goal is counted for the red team.
        Singleton<AppManager>.Instance.gm.Goal(true, prevShooter.playerNum, 1);
        isExist = false;
    }

    public void ReformBall()
    {
        Destroy(gameObject);
    }
}
