/*
 * Runs the camera through its StatusCamera states in LateUpdate, after the frame's movement. The
 * mode of InitializeGame selects one of two behaviour groups. In the first group, Start snaps the
 * camera's x to the bottle and End tweens it there with iTween. In both groups, Fail triggers a
 * random shake. The second group changes only the state and never positions the camera.
 * AddForceForObject reads sttCam and throws only while it is Play.
 */
using UnityEngine;

public class CameraFollow : MonoBehaviour {

    public GameObject Bottle;
    private float _tempPosSlerp;
    public static CameraFollow instance;
    public StatusCamera sttCam;
    public Vector2 veloccity;
    public float smoothtimeX;
    public float smoothtimeY;
    public float shakeTimer;
    public float shakeAmount;
    bool checkShake;
    float tempTime;

    // Use this for initialization
    void Start()
    {
        if (instance == null)
        {
            instance = this;
        }
        Bottle = GameObject.FindGameObjectWithTag("Bottle");
        _tempPosSlerp = 0f;
        sttCam = StatusCamera.Start;
        // tempTime is recorded only here, so every later timing check compares against the time of
        // Start.
        tempTime = Time.time;
    }



    void LateUpdate()
    {
        // Looks up the tagged bottle again whenever the reference is missing, for example after
        // the object is destroyed.
        if (Bottle == null)
        {
            Bottle = GameObject.FindGameObjectWithTag("Bottle");
        }
        switch (InitializeGame.Instance._gameMode.ModesReal)
        {
            case ModelID.Level:
            case ModelID.Impossible:
            case ModelID.Zenmode:
            case ModelID.SpaceMode:
            case ModelID.ChallengeMode:
            case ModelID.CityMode:
                {
                    if (sttCam == StatusCamera.Start)
                    {
                        // Slerp with t = 1 returns the target, so the x jumps straight to the
                        // bottle's x plus _tempPosSlerp, which stays 0 in this class.
                        transform.position = Vector3.Slerp(transform.position, new Vector3(Bottle.transform.position.x + _tempPosSlerp, transform.position.y, transform.position.z), 1f);
                        // Because tempTime is fixed at Start, this holds almost at once, so Start
                        // becomes Play after the first frames.
                        if (Time.time > tempTime + 0.001f)
                        {
                            sttCam = StatusCamera.Play;
                        }
                    }
                    if (sttCam == StatusCamera.Fail)
                    {
                        // Nothing in this class clears checkShake, so only the first entry into
                        // Fail starts a shake.
                        if (checkShake == false)
                        {
                            ShakeCamera(0.05f, 0.5f);
                            checkShake = true;
                        }

                        // For 0.5 s, each frame adds a random offset of radius at most 0.05 to the
                        // current position instead of to a saved one.
                        if (shakeTimer >= 0)
                        {
                            Vector2 shakePos = Random.insideUnitCircle * shakeAmount;
                            transform.position = new Vector3(transform.position.x + shakePos.x, transform.position.y + shakePos.y, transform.position.z);
                            shakeTimer -= Time.deltaTime;
                        }
                    }
                    if (sttCam == StatusCamera.End)
                    {
                        // A new 0.75 s linear tween toward the bottle's x is issued on each frame
                        // spent in End, until the time check returns the state to Play.
                        iTween.MoveTo(this.gameObject, iTween.Hash("position", new Vector3(Bottle.transform.position.x + _tempPosSlerp * 1.72f, transform.position.y, transform.position.z), "time", 0.75f, "easetype", iTween.EaseType.linear));
                        if (Time.time > tempTime + 0.01f)
                        {
                            sttCam = StatusCamera.Play;
                        }
                    }
                    break;
                }
            case ModelID.EndLess:
            case ModelID.FreeMode:
            case ModelID.DroneMode:
            case ModelID.TableMode:
                {
                    if (sttCam == StatusCamera.Start)
                    {
                        if (Time.time > tempTime + 0.001f)
                        {
                            sttCam = StatusCamera.Play;
                        }
                    }
                    if (sttCam == StatusCamera.Fail)
                    {
                        if (checkShake == false)
                        {
                            ShakeCamera(0.05f, 0.5f);
                            checkShake = true;
                        }

                        if (shakeTimer >= 0)
                        {
                            Vector2 shakePos = Random.insideUnitCircle * shakeAmount;
                            transform.position = new Vector3(transform.position.x + shakePos.x, transform.position.y + shakePos.y, transform.position.z);
                            shakeTimer -= Time.deltaTime;
                        }
                    }
                    if (sttCam == StatusCamera.End)
                    {
                        if (Time.time > tempTime + 0.001f)
                        {
                            sttCam = StatusCamera.Play;
                        }
                    }
                    break;
                }
        }

    }

    /// <summary>
    /// Starts a camera shake.
    /// </summary>
    /// <param name="amount">shake amount</param>
    /// <param name="duration">shake duration</param>
    public void ShakeCamera(float amount, float duration)
    {
        // Only stores the values; LateUpdate applies the shake while in Fail and counts shakeTimer
        // down by frame time.
        shakeAmount = amount;
        shakeTimer = duration;
    }
}
