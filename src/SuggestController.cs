using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SuggestController : MonoBehaviour {
    public GameObject ImageSuggest;
    public Transform PanelFirst;
    GameObject obj;
    // Use this for initialization
    void Start () {
        StartCoroutine(ShowSuggest());
    }
	
    IEnumerator ShowSuggest()
    {
        // Waits one frame so GameController.instance exists before the hint flag is checked.
        yield return new WaitForSeconds(0);
        if (GameController.instance.isShowSuggest)
        {
            // Clears the flag first so the hint plays only once until something sets it again.
            GameController.instance.isShowSuggest = false;
            obj = Instantiate(ImageSuggest, GameController.instance.StartPos, Quaternion.identity);
            obj.transform.SetParent(PanelFirst);
            obj.transform.rotation = Quaternion.Euler(0f, 0f, 45f);
            iTween.MoveTo(obj, iTween.Hash(
            "position", GameController.instance.EndPos,
             "time", 0.75f,
             "easetype", iTween.EaseType.linear,
             "onComplete", "destroyImage",
             "onCompleteTarget", gameObject));
            StopCoroutine(ShowSuggest());
        }
    }
    /// <summary>
    /// Replays the hint from StartPos on a new image, since destroyImage removes the last one half a
    /// second after each run.
    /// </summary>
    public void againImage()
    {
        Destroy(obj);
        obj = Instantiate(ImageSuggest, GameController.instance.StartPos, Quaternion.identity);
        obj.transform.SetParent(PanelFirst);
        obj.transform.rotation = Quaternion.Euler(0f, 0f, 45f);
        iTween.MoveTo(obj, iTween.Hash(
            "position", GameController.instance.EndPos,
             "time", 0.75f,
             "easetype", iTween.EaseType.linear,
             "onComplete", "destroyImage",
             "onCompleteTarget", gameObject));
    }
    public void destroyImage()
    {
        // The half-second delay keeps the hint visible briefly at EndPos before it disappears.
        Destroy(obj, 0.5f);
    }
}
