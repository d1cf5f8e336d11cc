// Stand-in for iTweenPath, the path component of the iTween plug-in (on no registry): a named list
// of points placed in the scene.
using System.Collections.Generic;
using UnityEngine;

public class iTweenPath : MonoBehaviour
{
    public string pathName = "";
    public List<Vector3> nodes = new List<Vector3>();

    /// <summary>The points of the path of that name in the scene, or null.</summary>
    public static Vector3[] GetPath(string requestedName)
    {
        foreach (GameObject go in Engine.LiveObjects())
        {
            iTweenPath path = go.GetComponent<iTweenPath>();
            if (path != null && path.pathName == requestedName)
                return path.nodes.ToArray();
        }
        return null;
    }
}
