/*
 * Serializable record that pairs an integer ID with a name.
 */
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class FailString{
	public int ID;
	public string Name;

}
