/*
 * Serializable description of one map piece: its ground type, its position, rotation and scale as
 * separate floats, a win flag, two vectors split into components, and a list of bottle transforms.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class MapInfo
{

	public int ID;

	public TypeGround Type;

	public  float PositionX;

	public  float PositionY;

	public  float PositionZ;

	public  float RotionX;

	public  float RotionY;

	public  float RotionZ;

	public  float ScaleX;

	public  float ScaleY;

	public  float ScaleZ;

	public float PotisionBottle;

	public bool IsWinThisLevel;
	public float vector1X;
	public float vector1Y;
	public float vector1Z;
	public float vector2X;
	public float vector2Y;
	public float vector2Z;
	public List<TempBottle> ListTemp;
}
