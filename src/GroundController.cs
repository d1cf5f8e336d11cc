using UnityEngine;
using System.Collections.Generic; //List<T> クラス使用に必要


/// <summary>
/// Renames its own GameObject on Start, so any lookup by name must run after Start.
/// </summary>
public class GroundController : MonoBehaviour
{
    public MapInfo map;
    // Use this for initialization
    public void Start()
    {
        //マップIDの番号をオブジェクト名に代入
        //プレファブマップの名前をマップIDに
        transform.name = map.ID.ToString();
    }

}
