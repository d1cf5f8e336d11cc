/*
 * Turns a left-mouse press and release into a throw for AddForceForObject.instance. The press and
 * release screen positions set the power (drag length) and the direction. The method then raises
 * check and checkStand so that the thrower launches on its next Update. The sentinel Vector3.one
 * marks empty positions, and checkAddForce makes each release apply only once.
 */
using UnityEngine;
using UnityEngine.UI;

public class AddForceFromMouse : MonoBehaviour {

    public static AddForceFromMouse instance;
    public Vector3 posStasr = Vector3.one;
    public Vector3 pos = Vector3.one;
    public bool checkClick;
    public bool checkAddForce = true;

    // Use this for initialization
    void _MakeInstance()
    {

        if (instance == null)
        {
            instance = this;
        }
    }

    void Start () {
        _MakeInstance();
	}
	
	// Update is called once per frame
    void Update()
    {
        if (Input.GetMouseButtonDown(0) && checkClick == false)
        {
            posStasr = Input.mousePosition;
            checkClick = true;
        }
        if (Input.GetMouseButtonUp(0) && checkClick) {
            pos = Input.mousePosition;
            checkClick = false;
            checkAddForce = false;
        }

        if (checkAddForce == false)
        {
            // Power is drag distance times 90, capped at 70000; for example, a 500 px drag gives
            // 45000, and a 1000 px drag gives the cap.
            AddForceForObject.instance._power = Vector3.Distance(pos, posStasr) * 90 > 70000 ? 70000 : Vector3.Distance(pos, posStasr) * 90;

            AddForceForObject.instance.vector1 = posStasr;
            AddForceForObject.instance.vector2 = pos;
            var vec = pos - posStasr;
            var angle = Vector3.Angle(vec, Vector3.right);
            // Drags within 50 degrees of screen-right are made steep: a drag of (400, 100) gives
            // (40, 95), so the thrower's x/y ratio is about 0.42. Other drags use half the drag
            // vector; for example, (100, 300) gives (50, 150).
            if (angle < 50)
            {
                AddForceForObject.instance.posAddforce = new Vector3(((pos - posStasr) / 2).x/5, 95, ((pos - posStasr) / 2).z);
            }
            else
            {
                AddForceForObject.instance.posAddforce = (pos - posStasr) / 2;
            }
            AddForceForObject.instance.check = true;
            AddForceForObject.instance.checkStand = true;
            posStasr = Vector3.one;
            pos = Vector3.one;
            checkAddForce = true;
        }
        // Resets only if a press is still held when the game is won.
        if (GameController.instance != null && GameController.instance.isDie == GameOver.Win && checkClick == true)
        {
            ResetValue();
        }
    }


    public void ResetValue()
    {
        checkClick = false;
        AddForceForObject.instance.check = false;
        AddForceForObject.instance.checkStand = false;
        checkAddForce = true;
        posStasr = Vector3.one;
        pos = Vector3.one;
    }
}
