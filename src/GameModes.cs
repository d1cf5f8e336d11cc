/*
 * Holds a game mode's record with its mode details and bottle list. Unity's JsonUtility converts
 * it to and from JSON by serializing the public fields of this class and the nested serializable
 * classes.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class GameModes
{

	public int ID;

	public List<ModesDetail>Modes;

	public ModelID ModesReal;
	/// <summary>
	/// ขวดที่ถูก
	/// </summary>
	public int IndexBottleReal;

	/// <summary>
	/// 1 ซ้ายไปขวา
	/// 2 ขวาไปซ้าย
	/// 3 บนลงล่าง
	/// 4ล่างขึ้นบน
	/// </summary>
	public int Flip;

	/// <summary>
	/// 	เอาไว้นับ index ขวด
	/// </summary>
	public int CountBottle;


	public List<Bottle>ListBottles;
	/// <summary>
	/// Builds a new instance from the JSON text, and any field missing from the text keeps its
	/// default value.
	/// </summary>
	public static GameModes CreateFromJSON(string jsonString)
	{
		return JsonUtility.FromJson<GameModes>(jsonString);
	}

	public static string CreateToJSON(GameModes data)
	{
		return JsonUtility.ToJson(data);
	}

}

[System.Serializable]
public class Bottle{

	public int Index;
	public bool IsActive;
}    
[System.Serializable]
public class TempBottle{
	public  float TempX;


	public  float TempY;

	public  float TempZ;


	public  float RotX;

	public  float RotY;

	public  float RotZ;
}
