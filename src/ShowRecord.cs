/*
 * Replays a recorded path for a level. After a one-frame wait, if the controller asks for it, the
 * stored poses are loaded and a marker is spawned at the first pose. While replay is on, each
 * physics step moves the marker to the next pose, and the marker is removed after the last one.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ShowRecord : MonoBehaviour {
    bool isShowRecord;
    int total, i = 0;
    List<TempBottle> listPos;
    GameObject gameObjTempRecord;
    public GameObject tempBottle;
	// Use this for initialization
	void Start () {

        StartCoroutine(CheckShowHistory());

	}
    void FixedUpdate()
    {
        // Each FixedUpdate starts a new coroutine, and each one advances the marker by one pose
        // after the next fixed step.
        if (isShowRecord)
            StartCoroutine(ShowHistory());


    }
    IEnumerator CheckShowHistory()
    {
        // Waits one frame so GameController.instance is set before its flags are read.
        yield return new WaitForSeconds(0);
        if (GameController.instance.isShowRecord)
        {
            isShowRecord = true;
            // Takes the map entry whose ID is one below the current level.
            listPos = GameController.instance.model.MapInfo.Find(a => a.ID == GameController.instance.model.Level - 1).ListTemp;
            total = listPos.Count;
            i = 0;
            // hien thi nhan vat
            gameObjTempRecord = Instantiate(tempBottle, new Vector3(listPos[0].TempX, listPos[0].TempY, listPos[0].TempZ), Quaternion.Euler(listPos[0].RotX, listPos[0].RotY, listPos[0].RotZ));
        }
    }

    IEnumerator ShowHistory()
    {
        yield return new WaitForFixedUpdate();
        if (i == total)
        {
            isShowRecord = false;
            Destroy(gameObjTempRecord);
        }
        else
        {
            gameObjTempRecord.transform.localPosition = new Vector3(listPos[i].TempX, listPos[i].TempY, listPos[i].TempZ);
            gameObjTempRecord.transform.localRotation = Quaternion.Euler(listPos[i].RotX, listPos[i].RotY, listPos[i].RotZ);
            i++;
        }
    }
}
