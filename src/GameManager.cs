/*
 * Keeps a single GameManager alive across scene loads, sets a 60 fps target and saves the current
 * game mode when asked.
 */
using UnityEngine;

public class GameManager : MonoBehaviour {
    public static GameManager Instance;
    void Awake()
    {
        _MakeSingleton();
        Application.targetFrameRate = 60;

    }

    private void _MakeSingleton()
    {
        // A copy arriving with a reloaded scene destroys itself, so the first instance survives.
        if (Instance != null)
        {
            Destroy(gameObject);
        }
        else
        {
            Instance = this;
            DontDestroyOnLoad(gameObject);
        }
    }


    public void AutoSave()
    {
        SaveLoadDataManager.SaveData(InitializeGame.Instance._gameMode);
    }



}
