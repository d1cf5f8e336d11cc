/*
 * Spawns the UI prefab at start and, if an analytics component exists, logs a screen view naming
 * the current game mode.
 */
using UnityEngine;
using UnityEngine.UI;

public class LoadUIController : MonoBehaviour {
    public GameObject UI;
    GoogleAnalyticsV3 googleAnalytics;
    // Use this for initialization
    void Start()
    {
        Instantiate(UI, Vector3.zero,Quaternion.identity);
        googleAnalytics = FindObjectOfType<GoogleAnalyticsV3>();
        if(googleAnalytics != null)
        {
            googleAnalytics.LogScreen("play map " + InitializeGame.Instance._gameMode.ModesReal);
        }
    }
}
