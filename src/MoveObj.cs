/*
 * Loops an object between two points: Move snaps it to First and tweens it to Second over Time
 * seconds. When the tween completes, iTween calls Move on this object again, so the cycle repeats.
 */
using UnityEngine;


public class MoveObj : MonoBehaviour {
    public float Time;
    public Vector3 First, Second;
    public iTween.EaseType type;
    GameObject obj;
    // Use this for initialization
    void Start () {
        obj = gameObject;
        Move();
	}

    public void Move()
    {

        obj.transform.position = First;
        iTween.MoveTo(obj, iTween.Hash(
            "position", Second,
            "time", Time,
            "easetype", type,
            "oncomplete", "Move", 
            "oncompletetarget", gameObject));
    }

}
