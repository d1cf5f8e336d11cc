/*
 * Launches the rigidbody on this object once another component raises check after filling _power
 * and posAddforce; AddForceFromMouse does this through the static instance. Update consumes check
 * once, tracks the highest y reached since the launch, and sets angular drag once the body has
 * dropped from that peak. A launch needs CameraFollow.instance to be in the Play state. While
 * sttBot is Fly, FixedUpdate records the position and rotation for each physics step in
 * ListTempTG. ResetValue returns the flags and physics settings to their starting values.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class AddForceForObject : MonoBehaviour
{
    /// <summary>
    /// Assigned unconditionally in Awake, so the last instance to wake is the one other scripts
    /// write to.
    /// </summary>
    public static AddForceForObject instance;

    public Vector3 posAddforce = Vector3.one;
    public float _power;
    public float _rotation;
    public bool check;
    public bool checkStand;
    public float hightBottle;
    public bool isPlayed;
    public bool isPlayAgain;
    public StatusBottle sttBot;
    public Rigidbody rb;

    public List<TempBottle> ListTempTG = new List<TempBottle>();

    public Vector3 vector1;
    public Vector3 vector2;


    void _MakeInstance()
    {
        instance = this;
    }

    void Awake()
    {
        rb = transform.GetComponent<Rigidbody>();
        sttBot = StatusBottle.Start;
        _MakeInstance();
    }
    public void Update()
    {
        if (rb == null)
            rb = transform.GetComponent<Rigidbody>();
        if (check == true)
        {
            // The peak height is cleared before the throw so that the tracking below measures this
            // flight only.
            hightBottle = 0;
            ThrowGameObjectWithForce();
            check = false;
        }

        if (hightBottle < transform.position.y)
        {
            hightBottle = transform.position.y;
        }
        if (checkStand)
        {
            // Runs only once the body has fallen more than one unit below its recorded peak; for
            // example, with a peak of 4.2 it runs once y drops below 3.2. Angular drag becomes 0.5
            // in TableMode and 1.1 in every other mode.
            if((hightBottle-1) > transform.position.y)
            {
                if (transform.eulerAngles.z > -35 && transform.eulerAngles.z < 35)  {
                    if (InitializeGame.Instance._gameMode.ModesReal == ModelID.TableMode)
                        rb.angularDrag = 0.5f;
                    else
                         rb.angularDrag = 1.1f;
                }
                else  {
                    if (InitializeGame.Instance._gameMode.ModesReal == ModelID.TableMode)
                        rb.angularDrag = 0.5f;
                    else
                        rb.angularDrag = 1.1f;
                }
            }
            
        }
        // Reset runs on every frame for as long as the game reports Win.
        if (GameController.instance.isDie == GameOver.Win)
        {
            ResetValue();
        }
    }

    void FixedUpdate()
    {
        // A coroutine starts on each physics step while flying, and each one appends one pose
        // sample immediately.
        if (sttBot == StatusBottle.Fly)
        StartCoroutine(Playback());
    }

    public IEnumerator Playback()
    {
        TempBottle tempbottle = new TempBottle();
        tempbottle.TempX = transform.position.x;
        tempbottle.TempY = transform.position.y;
        tempbottle.TempZ = transform.position.z;
        tempbottle.RotX = transform.rotation.eulerAngles.x;
        tempbottle.RotY = transform.rotation.eulerAngles.y;
        tempbottle.RotZ = transform.rotation.eulerAngles.z;
        ListTempTG.Add(tempbottle);
        yield return new WaitForFixedUpdate();
    }

    public void ThrowGameObjectWithForce()
    {
        if (CameraFollow.instance.sttCam == StatusCamera.Play)
        {
            if(isPlayed == false)
            {
                float force = 0.0f;
                if (InitializeGame.Instance._gameMode.ModesReal == ModelID.TableMode)
                    force = 12000;
                else
                    force = 8000;
                // The power must reach a per-mode threshold (12000 in TableMode, 8000 otherwise);
                // a weaker swipe restores the start state so that another try is possible.
                if (_power >= force)
                {
                    // The direction is x/y of posAddforce with y fixed at 1; for example, (100,
                    // 50, 0) gives (2, 1, 0), and with power 20000 the force is (40000, 20000, 0).
                    // A zero y uses an x of 1.
                    Vector3 vec1 = new Vector3(posAddforce.y != 0 ? posAddforce.x / posAddforce.y : 1f, 1, 0);
                    rb.AddForce(vec1 * _power );
                    if (InitializeGame.Instance._gameMode.ModesReal == ModelID.TableMode)
                        _rotation = 20000;
                    else
                        _rotation = 4600;
                    // Clearing the existing spin makes every throw start its torque from rest.
                    rb.angularVelocity = Vector3.zero;
                    rb.AddTorque(new Vector3(0, 1, 1) * _rotation);
                    // isPlayed blocks further throws until ResetValue clears it.
                    isPlayed = true;
                    if (sttBot == StatusBottle.Start)
                        sttBot = StatusBottle.Fly;
                }
                else
                {
                    sttBot = StatusBottle.Start;
                    isPlayed = false;
                    checkStand = false;
                    check = false;
                    posAddforce = Vector3.one;
                    hightBottle = 0;
                    rb.angularDrag = 0;
                    rb.drag = 1f;
                }
            }
        }


    }

    public void ResetValue()
    {
        sttBot = StatusBottle.Start;
        isPlayed = false;
        checkStand = false;
        check = false;
        posAddforce = Vector3.one;
        hightBottle = 0;
        rb.angularDrag = 0;
        rb.drag = 1f;
    }
}
