/*
 * Loops an object from its starting position by the offset (X, Y) over Time seconds. When each
 * tween completes, iTween calls Move again, which snaps the object back and restarts the tween.
 */
using UnityEngine;

public class WinMove : MonoBehaviour {
    public float X, Y, Time;
    Vector3 vector3;
    public iTween.EaseType type;
    GameObject obj;
    private float height, width;
    // Use this for initialization
    void Start () {
        obj = gameObject;
        vector3 = obj.transform.position;
        height = FindObjectOfType<Canvas>().GetComponent<RectTransform>().rect.height;
        width= FindObjectOfType<Canvas>().GetComponent<RectTransform>().rect.width;
        Move();
	}
	public void Move()
    {
        obj.transform.position = vector3;
        // X and Y are canvas units scaled to screen pixels: for example, X = 100 on an 800-wide
        // canvas with a 1600-pixel screen moves the object 200 pixels.
        iTween.MoveTo(obj, iTween.Hash(
            "position", new Vector3(vector3.x + X*(Screen.width/width), vector3.y + Y*(Screen.height/height), vector3.z),
            "time", Time,
            "easetype", type,
            "oncomplete", "Move", 
            "oncompletetarget", gameObject));
    }

}
