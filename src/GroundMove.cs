/*
 * Puts the object at a random spot when it wakes, then sends it back and forth along one of three
 * named iTween paths picked at random. A collision with anything tagged "Bottle" stops its tweens.
 * When the bottle's contact ends, a fresh random path starts, so the object stays still only while
 * a bottle touches it.
 */
using UnityEngine;
using System.Collections.Generic; //List<T> クラス使用に必要


public class GroundMove : MonoBehaviour
{
    /// <summary>
    ///  最初の位置をランダムにする
    /// </summary>
    void Awake()
    {
        // The float overload of Random.Range includes both ends, so x falls in 1.1 to 4.9, y in
        // 0.5 to 3.7, and z is fixed at 0.5.
        float xPoint = Random.Range(1.1f, 4.9f);
        float yPoint = Random.Range(0.5f, 3.7f);
        gameObject.transform.position = new Vector3(xPoint, yPoint, 0.5f);//最初の位置を変える
    }

    /// <summary>    
    /// 図形の移動
    /// </summary>    
    void Start()
    {
        // The int overload excludes its upper bound, so only 0, 1 and 2 come out and every value
        // has a case.
        switch (Random.Range(0, 3))
        {
            case 0: //Drone1回転移動
                // Each pass takes 40 seconds, and pingPong reverses at each end, so the movement
                // runs until it is stopped.
                iTween.MoveTo(gameObject, iTween.Hash("path", iTweenPath.GetPath("Drone"), "time", 40, "easetype", iTween.EaseType.linear, "LoopType", iTween.LoopType.pingPong));
                break;
            case 1: //Drone2回転移動
                iTween.MoveTo(gameObject, iTween.Hash("path", iTweenPath.GetPath("Drone2"), "time", 40, "easetype", iTween.EaseType.linear, "LoopType", iTween.LoopType.pingPong));
                break;
            case 2: //Drone3回転移動
                iTween.MoveTo(gameObject, iTween.Hash("path", iTweenPath.GetPath("Drone3"), "time", 40, "easetype", iTween.EaseType.linear, "LoopType", iTween.LoopType.pingPong));
                break;
        }
    }
    /// <summary>    
    /// オブジェクトに瓶が触れると動作を止める
    /// </summary>
    public void OnCollisionEnter(Collision tag)
    {
        //Bottleに接触
        if (tag.transform.tag == "Bottle")
        {
           // Stops every tween on this object, so it halts where the bottle touched it.
           iTween.Stop(gameObject);
            
        }
    }
    /// <summary>    
    /// 瓶がオブジェクトから離れると停止するオブジェクトの動作に移る
    /// </summary>
    public void OnCollisionExit(Collision tag)
    {
        //Bottle以外が離れても動かない
        if (tag.transform.tag != "Bottle")
            return;
        //ランダムに移動
        switch (Random.Range(0, 3))
        {
            // Runs when the bottle leaves, and starts a fresh random path.
            case 0: //Drone1回転移動
                iTween.MoveTo(gameObject, iTween.Hash("path", iTweenPath.GetPath("Drone"), "time", 40, "easetype", iTween.EaseType.linear, "LoopType", iTween.LoopType.pingPong));
                break;
            case 1: //Drone2回転移動
                iTween.MoveTo(gameObject, iTween.Hash("path", iTweenPath.GetPath("Drone2"), "time", 40, "easetype", iTween.EaseType.linear, "LoopType", iTween.LoopType.pingPong));
                break;
            case 2: //Drone3回転移動
                iTween.MoveTo(gameObject, iTween.Hash("path", iTweenPath.GetPath("Drone3"), "time", 40, "easetype", iTween.EaseType.linear, "LoopType", iTween.LoopType.pingPong));
                break;
        }
    }
}
