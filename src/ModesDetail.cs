/*
 * Serializable mode record with its level, tries, high score and list of map entries.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class ModesDetail
{

	public int ID;

	public string NameModes;

	public ModelID ModesID;

	public int Level;

	public int Tries;

	public int HightScore;

	public List<MapInfo> MapInfo;

	public bool isLevel;
}
