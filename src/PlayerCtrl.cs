/*
 * Drives one car in a match, either from the on-screen joystick (Player) or from one of the AI
 * behaviours picked by aiType. Setup is Initialized, which sets slot, team, colour and the start
 * position taken from the current transform, plus SetPlayer or SetAI, which set the model and
 * stats. Each Update steers only while the car is not waiting, the game is playing and the car is
 * slower than the crash threshold. Collisions throw the car away from the contact point at a speed
 * that depends on the other collider's tag. The AI reads the shared ball, goals and player list
 * from AppManager.Instance.gm.
 */
using UnityEngine;
using CustomUtility;

public class PlayerCtrl : MonoBehaviour
{
    public float moveSpeed = 6f;
    public int rotationSpeed = 8;
    public MeshRenderer headRenderer;
    public Rigidbody mRigidBody;
    public LeftJoystick leftJoystick;
    private Vector3 leftJoystickInput;
    public DataType.OwnType ownType;
    public DataType.TeamType teamType;

    public Vector3 startP;
    private bool IsWait = false;

    private Vector3 crashVelocity = Vector3.zero;

    public int playerNum=0;
    public string mNick;
    public GameObject ItsMe;
    private GameObject modelGO;

    /// <summary>
    /// Rebound speed after hitting another car, derived from the weight stat in SetValueable.
    /// </summary>
    private float wgh;
    /// <summary>
    /// Rebound speed after hitting the ball, fixed at 5 by SetValueable.
    /// </summary>
    private float kicking;

    /// <summary>
    /// Seconds since DoBump last chose an opponent. It starts at 3 so that the first DoBump call
    /// searches at once.
    /// </summary>
    private float bumperTargetSearchTime = 3f;

    public enum AIType
    {
        goalKeeper,
        bumper,
        ballStorker,
        ranVec
    }

    private AIType aiType;
    /// <summary>
    /// Seconds between refreshes of the reference point that MoveToTarget steers from. SetAI sets
    /// it to tmpAI*0.1, so 5 gives 0.5 s.
    /// </summary>
    private float aiBrain;

    private Transform targetTransform;
    private float dis;
    /// <summary>
    /// Running minimum x-distance during the opponent search. It is reset to 1000 before each
    /// search.
    /// </summary>
    private float tempDis = 1000f;
    private int disShortIdx;

    /// <summary>
    /// The car's own position, sampled whenever remain passes aiBrain. Steering aims from this
    /// point and not from the current position.
    /// </summary>
    private Vector3 target;
    private float remain=0.4f;

    void InitModel(int type)
    {
        // Loads the prefab "Cards/<type>" from Resources and places it at the car's origin. Each
        // call adds one more model instance.
        modelGO = Instantiate(Resources.Load("Cards/" + type)) as GameObject;
        modelGO.transform.parent = transform;
        modelGO.transform.localPosition = Vector3.zero;
        // Scales the car root, not the model, so colliders on the root grow by 1.2 as well.
        transform.localScale = Vector3.one * 1.2f;
    }

    public void SetAiType(AIType ai)
    {
        aiType = ai;
    }

    public void SetAI(string nick,int modelType,float sd,float wg,int tmpAI)
    {
        mNick = nick;
        InitModel(modelType);
        // The behaviour itself is not set here; SetAiType has to be called separately.
        aiBrain = tmpAI*0.1f;
        SetValueable(sd, wg);
    }


    public void Initialized(int pNum, DataType.OwnType t, DataType.TeamType tt,Color teamColor)
    {
        bumperTargetSearchTime = 3f;
        playerNum = pNum;
        ownType = t;
        teamType = tt;
        startP = transform.position;
        headRenderer.material.SetColor("_Color", teamColor);
    }

    public void SetPlayer(DataType.OwnType t,string nick, int modelType, float sd, float wg)
    {
        mNick = nick;
        ownType = t;
        // Only a Player car needs the joystick. It is looked up by object name when none was
        // assigned in the inspector.
        if (ownType ==DataType.OwnType.Player && leftJoystick==null)
        {
            leftJoystick = GameObject.Find("Joystick").GetComponent<LeftJoystick>();
        }
        InitModel(modelType);
        SetValueable(sd, wg);
        ItsMe.SetActive(true);
    }

    void SetValueable(float sd, float wg)
    {
        // Speed grows with sd, taken as a percentage: sd 50 gives BasicSpd + 0.5 × VarationSpd.
        moveSpeed = DataMgr.ValueTable["BasicSpd"] + (DataMgr.ValueTable["VarationSpd"] * (sd * 0.01f));
        // The weight term falls as wg rises. wg 1 adds the full VarationWgt, wg 51 adds half, and
        // wg 101 adds nothing.
        wgh = DataMgr.ValueTable["BasicWgt"] + DataMgr.ValueTable["VarationWgt"] * ((101- wg) * 0.01f);
        kicking = 5f;
    }

    void DoBump()
    {
        bumperTargetSearchTime += Time.deltaTime;
        // When the ball is more than 7 units away along x, the bumper chases the ball and the
        // opponent timer keeps running.
        if (Mathf.Abs(transform.position.x - AppManager.Instance.gm.gameBall.transform.position.x) > 7f)
            MoveToTarget(AppManager.Instance.gm.gameBall.transform.position);
        else
        {
            if (bumperTargetSearchTime > 3f)
            {
                tempDis = 1000f;
                // Picks the opposing player nearest along x only, ignoring z. If no player is on
                // another team, disShortIdx keeps its earlier value, which starts at 0.
                for (int i = 0; i < AppManager.Instance.gm.players.Length; i++)
                {
                    if (AppManager.Instance.gm.players[i].teamType != teamType)
                    {
                        float d = Mathf.Abs(transform.position.x - AppManager.Instance.gm.players[i].transform.position.x);
                        if (tempDis > d)
                        {
                            disShortIdx = i;
                            tempDis = d;
                        }
                    }
                }
                bumperTargetSearchTime = 0f;

                targetTransform = AppManager.Instance.gm.players[disShortIdx].transform;
            }
            // Between searches, the car keeps following the same opponent's transform as it moves.
            MoveToTarget(targetTransform.position);

        }
    }

    void AIControl(bool isNetSync)
    {
        switch (aiType)
        {
            case AIType.goalKeeper:
                // Index 0 is the Red goal and index 1 the Blue goal; any other team keeps the
                // previous targetTransform.
                if (teamType == DataType.TeamType.Red)
                {
                    // Index 0 is the Red goal and index 1 the Blue goal; any other team keeps the
                    // previous targetTransform.
                    targetTransform = AppManager.Instance.gm.goalPoss[0];
                }
                else if (teamType == DataType.TeamType.Blue)
                {
                    targetTransform = AppManager.Instance.gm.goalPoss[1];
                }
                dis = Mathf.Abs(transform.position.x - targetTransform.position.x);
                // Within 5 units of its own goal along x, the keeper leaves the goal to chase the
                // ball only when the ball is also within 5 units along x. Otherwise it returns
                // toward the goal.
                if (dis < 5f)
                {
                    if (Mathf.Abs(transform.position.x - AppManager.Instance.gm.gameBall.transform.position.x) < 5f)
                    {
                        MoveToTarget(AppManager.Instance.gm.gameBall.transform.position);
                    }
                    else
                    {
                        MoveToTarget(targetTransform.position);
                    }
                }
                else
                {
                    MoveToTarget(targetTransform.position);
                }
                break;
            case AIType.bumper:
                DoBump();
                break;
            case AIType.ballStorker:
                // A Blue car left of the ball, or a Red car right of it, also runs DoBump. The
                // ball chase below runs after it in the same frame, so its steering and velocity
                // are applied last. ranVec has no case here, so such a car keeps its current
                // velocity.
                if ((transform.position.x - AppManager.Instance.gm.gameBall.transform.position.x) < 0f)
                {
                    if (teamType == DataType.TeamType.Blue)
                        DoBump();
                }
                else if (teamType == DataType.TeamType.Red)
                    DoBump();

                MoveToTarget(AppManager.Instance.gm.gameBall.transform.position);
                break;
        }
    }

    void MoveToTarget(Vector3 t)
    {
        // Steering aims from a point refreshed only every aiBrain seconds, so a larger aiBrain
        // makes the car react from an older position.
        remain+= Time.deltaTime;
        if (remain > aiBrain)
        {
            target = transform.position;
            remain = 0f;
        }
        // Turns a fraction rotationSpeed*deltaTime of the way each frame: 8 × 0.016 turns about
        // 13% of the remaining angle. The speed is then always the full moveSpeed along the new
        // heading.
        transform.rotation = Quaternion.Lerp(transform.rotation, Quaternion.LookRotation(t-target), rotationSpeed * Time.deltaTime);
        mRigidBody.velocity = transform.forward * moveSpeed;
    }

    bool IsCrash()
    {
        // A speed below √10 ≈ 3.16 is not a crash. Anything faster skips steering in Update for
        // that frame.
        if(mRigidBody.velocity.sqrMagnitude < 10f)
        {
            return false;
        }
        return true;
    }

    void Update()
    {
        // IsWait is set by Starting and cleared only by WaitDone.
        if (IsWait || !AppManager.Instance.gm.IsPlaying) return;
        if (!IsCrash())
        {
            if (ownType == DataType.OwnType.Ai)
            {
                AIControl(false);
            }
            else
            {
                if (leftJoystick == null)
                {
                    leftJoystick = GameObject.Find("Joystick").GetComponent<LeftJoystick>();
                }
                
                leftJoystickInput = leftJoystick.GetInputDirection();

                if (leftJoystickInput != Vector3.zero)
                {
                    float tempX = leftJoystickInput.x;
                    float tempZ = leftJoystickInput.y;
                    // Atan2(x, y) measures the stick angle from its up direction. Stick (1,0)
                    // gives 90° and (0,1) gives 0°, so pushing up faces world +Z. Only the yaw
                    // changes, while pitch and roll are kept.
                    float tempAngle = Mathf.Atan2(tempX, tempZ);

                    mRigidBody.transform.eulerAngles = new Vector3(transform.eulerAngles.x, tempAngle * Mathf.Rad2Deg, transform.eulerAngles.z);
                }
                // Runs even when the stick is centred, so a Player car keeps driving along its
                // last heading.
                mRigidBody.velocity = transform.forward*moveSpeed;
            }
        }
    }

    void OnCollisionEnter(Collision collisionInfo)
    {
        if(ownType == DataType.OwnType.Player)
        {
            // The Player's device vibrates on every collision, whatever the other collider's tag.
            UIMgr.Instance.Vib();
        }

        if (collisionInfo.collider.tag == "Car")
        {          
            // The push direction is from the first contact point toward the car. A contact
            // straight ahead sends the car backward at speed wgh.
            crashVelocity = (transform.position - collisionInfo.contacts[0].point).normalized;
            
            Instantiate(Resources.Load("Effect/Hit"), collisionInfo.contacts[0].point, Quaternion.identity);
            mRigidBody.velocity = crashVelocity * wgh;
        }

        if (collisionInfo.collider.tag == "Ball")
        {
            crashVelocity = (transform.position - collisionInfo.contacts[0].point).normalized;
            
            Instantiate(Resources.Load("Effect/Hit"), collisionInfo.contacts[0].point, Quaternion.identity);
            mRigidBody.velocity = crashVelocity * kicking;
        }

        // PingWall throws the car at 45 with a hit effect. A plain Wall throws it at 20 with no
        // effect.
        if (collisionInfo.collider.tag == "PingWall")
        {
            crashVelocity = (transform.position - collisionInfo.contacts[0].point).normalized;

            Instantiate(Resources.Load("Effect/Hit"), collisionInfo.contacts[0].point, Quaternion.identity);
            mRigidBody.velocity = crashVelocity * 45f;
        }
        else
        {
            if (collisionInfo.collider.tag == "Wall" )
            {
                crashVelocity = (transform.position - collisionInfo.contacts[0].point).normalized;
                mRigidBody.velocity = crashVelocity * 20f;
            }
        }
    }
    public void WaitDone()
    {
        // Re-enables control after Starting.
        IsWait = false;
    }

    public void GameDone()
    {
        Destroy(gameObject);
    }

    public void Preset()
    {
        // Only the position is reset; the rigidbody's velocity is left as it was.
        transform.position = startP;
    }

    public void Starting()
    {
        // Freezes control and moves the car back to the start position recorded by Initialized,
        // until WaitDone is called.
        IsWait = true;
        Preset();
    }
}
