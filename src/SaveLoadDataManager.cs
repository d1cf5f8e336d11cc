/*
 * Saves one GameModes value as JSON under a fixed key through the encrypting local store, and
 * restores it wrapped in ResumeData.
 */
using UnityEngine;
public static class SaveLoadDataManager
{


    public static string AutoSaveKey = "EAutoSave";
    public static void SaveData(GameModes mode)
    {


        string json = JsonUtility.ToJson(mode);
        StStorageLocal.put(AutoSaveKey, json);
    }

    public static ResumeData LoadData()
    {
        string json = StStorageLocal.get(AutoSaveKey);
        if (!string.IsNullOrEmpty(json))
        {
            return new ResumeData(JsonUtility.FromJson<GameModes>(json));
        }
        // Reached when nothing was saved or decryption failed, since both give an empty or null
        // string.
        return null;
    }


}

[System.Serializable()]
public class ResumeData
{
	[ SerializeField ]
	public GameModes mode;

	public ResumeData(GameModes gameMode)
	{
		mode = gameMode;
	}
}
