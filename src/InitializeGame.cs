/*
 * Builds and holds the starting game state. On Awake it either restores the saved GameModes from
 * local storage or builds a fresh one with twenty bottle slots and ten mode entries, and most of
 * those entries get a generated course. CreateMap lays out a course by walking 225 piece slots.
 * For each slot it asks RandomTypeGround for a piece type, then fills the piece's pose, scale,
 * bottle offset and the gap to the next piece from a per-type table. CreateMapNew turns one stored
 * MapInfo into a scene object by cloning the prefab that GameController.instance holds for its
 * type. The static text arrays and the generic enum picker are shared helpers that use no instance
 * state.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// All setup happens in Awake, so _gameMode is filled before any Start in the scene runs. Awake
/// order across objects is not fixed, though, so another component's Awake can run first and find
/// Instance still null or _gameMode unset.
/// </summary>
public class InitializeGame : MonoBehaviour
{
	/// <summary>
	/// Holds the first InitializeGame that ran _MakeInstance. Later copies never overwrite it, so
	/// they keep a private _gameMode that nothing reads through Instance.
	/// </summary>
	public static InitializeGame Instance;
	/// <summary>
	/// InitializeMode replaces _gameMode as a whole and never merges saved data with defaults. A
	/// loaded GameModes therefore keeps exactly the bottles and modes that were saved, even when
	/// its Modes count differs from ModeNames.Length.
	/// </summary>
	public GameModes _gameMode;
	/// <summary>
	/// Update resets this flag, so a true set by other code stays visible only until this
	/// component's next Update runs. Code that sets it after this Update in a frame can still read
	/// it for the rest of that frame and the start of the next.
	/// </summary>
	public bool isChangeMode;

	/// <summary>
	/// InitializeMode reads ModeNames by index. Entry i becomes NameModes of the ModesDetail whose
	/// ID is i and whose ModesID comes from case i+1, so this order must match that switch.
	/// Reordering the names changes only the labels, not which ModelID or course each entry gets.
	/// With an explicit size and an initialiser, C# rejects the array unless the count matches, so
	/// a new name also means raising the 10.
	/// </summary>
	public static string[] ModeNames = new string[10] {
		"Level",
		"EndLess",
		"Impossible",
		"Zenmode",
		"SpaceMode",
		"FreeMode",
		"ChallengeMode",
		"WindMode",
		"DroneMode",
		"TableMode"
	} ;

	/// <summary>
	/// Nine miss lines; the size 9 must equal the number of items listed, or the array does not
	/// compile.
	/// </summary>
	public static string[] MissTexts = new string[9] {
		"No!",
		"Ohh!",
		"Miss!",
		"Nooo!",
		"Bad!",
		"Oh no!",
		"Argh!",
		"Woops!",
		"Ow!"
	} ;

	/// <summary>
	/// Eight entries, and "Nice!" sits at both index 0 and index 7. An index drawn uniformly over
	/// 0..7 returns it two times in eight.
	/// </summary>
	public static string[] PraiseTexts = new string[8] {
		"Nice!",
		"Great!",
		"Very Nice!",
		"Amazing!",
		"Very Well!",
		"Good Job!",
		"Well Done!",
		"Nice!"
	} ;

	/// <summary>
	/// _MakeInstance runs before InitializeMode, so Instance is already set if anything reached
	/// during mode setup looks it up.
	/// </summary>
	private void Awake()
	{
		_MakeInstance();
		// With no save present, this builds ten courses in one go, each 225 pieces long, before
		// this object's first frame. Each InitializeGame copy does this work, whether or not it
		// became Instance.
		InitializeMode();
	}

	/// <summary>
	/// This keeps the first instance only. It does not destroy later duplicates, and Instance is
	/// never cleared when the owning object is destroyed.
	/// </summary>
	private void _MakeInstance()
	{
		// The comparison uses Unity's overloaded ==, which also treats a destroyed object as null.
		// If the object held in Instance has been destroyed, the next copy to wake takes its
		// place.
		if (Instance == null)
		{
			Instance = this;
		}
	}

	private void Update()
	{
		// The flag is cleared on the first Update after it is set, and nothing else is done with
		// it here.
		if (isChangeMode)
		{
			isChangeMode = false;
		}
	}

	/// <summary>
	/// Picks one value of enum type T. It uses System.Random, not UnityEngine.Random, so seeding
	/// UnityEngine.Random with InitState does not make these picks repeat.
	/// </summary>
	public static T RandomEnumValue<T>()
	{
		// T has no enum constraint. Enum.GetValues throws ArgumentException when T is not an enum
		// type, so that misuse only shows up at run time.
		Array values = Enum.GetValues(typeof(T));
		System.Random random = new System.Random();
		// Next(n) returns 0 to n-1, so every value in the array can be picked with equal chance.
		// For an enum with no members, Next(0) returns 0 and GetValue(0) then throws
		// IndexOutOfRangeException.
		return (T)(values.GetValue(random.Next(values.Length)));
	}

	/// <summary>
	/// Chooses the piece type for slot index of a course built for modelID. Each mode draws an int
	/// with UnityEngine.Random.Range(min, max), whose max is exclusive, and maps it through a
	/// switch to a type from that mode's own group. Only CityMode and the shared default branch
	/// look at index; they change the pool as the slot number grows. Every call consumes
	/// UnityEngine.Random, so a fixed InitState seed before CreateMap reproduces the same sequence
	/// of types.
	/// </summary>
	public TypeGround RandomTypeGround(int index, ModelID modelID)
	{
		switch (modelID)
		{
			case ModelID.Level:
				// Range(0, 9) yields 0 to 8, one value per case, so each of _1_1 to _1_9 has a 1
				// in 9 chance. The slot index plays no part here.
				int rnd1 = UnityEngine.Random.Range(0, 9);
				switch (rnd1)
				{
					case 0:
						return TypeGround._1_1;
					case 1:
						return TypeGround._1_2;
					case 2:
						return TypeGround._1_3;
					case 3:
						return TypeGround._1_4;
					case 4:
						return TypeGround._1_5;
					case 5:
						return TypeGround._1_6;
					case 6:
						return TypeGround._1_7;
					case 7:
						return TypeGround._1_8;
					case 8:
						return TypeGround._1_9;
					default:
						return TypeGround._1_9;
				}
			case ModelID.Impossible:
				// Impossible draws 0 to 6, so each of the seven _3_ types has a 1 in 7 chance in
				// every slot.
				int rnd3 = UnityEngine.Random.Range(0, 7);
				switch (rnd3)
				{
					case 0:
						return TypeGround._3_1;
					case 1:
						return TypeGround._3_2;
					case 2:
						return TypeGround._3_3;
					case 3:
						return TypeGround._3_4;
					case 4:
						return TypeGround._3_5;
					case 5:
						return TypeGround._3_6;
					case 6:
						return TypeGround._3_7;
					default:
						return TypeGround._3_7;
				}
			case ModelID.Zenmode:
				// Zenmode draws 0 to 11 across twelve cases, giving each _4_ type a 1 in 12 chance
				// regardless of slot.
				int rnd4 = UnityEngine.Random.Range(0, 12);
				switch (rnd4)
				{
					case 0:
						return TypeGround._4_1;
					case 1:
						return TypeGround._4_2;
					case 2:
						return TypeGround._4_3;
					case 3:
						return TypeGround._4_4;
					case 4:
						return TypeGround._4_5;
					case 5:
						return TypeGround._4_6;
					case 6:
						return TypeGround._4_7;
					case 7:
						return TypeGround._4_8;
					case 8:
						return TypeGround._4_9;
					case 9:
						return TypeGround._4_10;
					case 10:
						return TypeGround._4_11;
					case 11:
						return TypeGround._4_12;
					default:
						return TypeGround._4_12;
				}
			case ModelID.SpaceMode:
				// SpaceMode draws 0 to 6 across seven cases, so each _5_ type has a 1 in 7 chance
				// per slot.
				int rnd5 = UnityEngine.Random.Range(0, 7);
				switch (rnd5)
				{
					case 0:
						return TypeGround._5_1;
					case 1:
						return TypeGround._5_2;
					case 2:
						return TypeGround._5_3;
					case 3:
						return TypeGround._5_4;
					case 4:
						return TypeGround._5_5;
					case 5:
						return TypeGround._5_6;
					case 6:
						return TypeGround._5_7;
					default:
						return TypeGround._5_5;
				}
			case ModelID.ChallengeMode:
				// ChallengeMode draws 0 to 7, one value per case, so each of the eight _7_ types
				// is picked with chance 1 in 8.
				int rnd7 = UnityEngine.Random.Range(0, 8);
				switch (rnd7)
				{
					case 0:
						return TypeGround._7_1;
					case 1:
						return TypeGround._7_2;
					case 2:
						return TypeGround._7_3;
					case 3:
						return TypeGround._7_4;
					case 4:
						return TypeGround._7_5;
					case 5:
						return TypeGround._7_6;
					case 6:
						return TypeGround._7_7;
					case 7:
						return TypeGround._7_8;
					default:
						return TypeGround._7_6;
				}
			case ModelID.CityMode:
				// Slots 0 to 19 of a CityMode course use a five-type pool: _8_1, _8_2, _8_10,
				// _8_13 and _8_14, each with a 1 in 5 chance.
				if (index < 20)
				{
					int rnd8 = UnityEngine.Random.Range(0, 5);
					switch (rnd8)
					{
						case 0:
							return TypeGround._8_1;
						case 1:
							return TypeGround._8_2;
						case 2:
							return TypeGround._8_10;
						case 3:
							return TypeGround._8_13;
						case 4:
							return TypeGround._8_14;
						default:
							return TypeGround._8_1;
					}
				}
				else
				{
					// From slot 20 onward, all fourteen _8_ types share the draw at 1 in 14 each.
					// For example, _8_10 falls from 1 in 5 to 1 in 14 once index reaches 20.
					int rnd8_2 = UnityEngine.Random.Range(0, 14);
					switch (rnd8_2)
					{
						case 0:
							return TypeGround._8_1;
						case 1:
							return TypeGround._8_2;
						case 2:
							return TypeGround._8_3;
						case 3:
							return TypeGround._8_4;
						case 4:
							return TypeGround._8_5;
						case 5:
							return TypeGround._8_6;
						case 6:
							return TypeGround._8_7;
						case 7:
							return TypeGround._8_8;
						case 8:
							return TypeGround._8_9;
						case 9:
							return TypeGround._8_10;
						case 10:
							return TypeGround._8_11;
						case 11:
							return TypeGround._8_12;
						case 12:
							return TypeGround._8_13;
						case 13:
							return TypeGround._8_14;
						default:
							return TypeGround._8_8;
					}
				}
			// Every ModelID without its own case lands here, not just TableMode. This includes
			// EndLess, FreeMode and DroneMode, whose single starting piece is drawn from the
			// furniture pieces below.
			case ModelID.TableMode:
			default:
				// Slot 0, the only slot EndLess, FreeMode, DroneMode and TableMode keep, always
				// takes this path. Slots 0 to 9 draw from fourteen types at 1 in 14 each.
				if (index < 10)
				{
					int rnd10 = UnityEngine.Random.Range(0, 14);
					switch (rnd10)
					{
						case 0:
							return TypeGround.BanThap;
						case 1:
							return TypeGround.ChanDen;
						case 2:
							return TypeGround.GheTron;
						case 3:
							return TypeGround.LoaThung;
						case 4:
							return TypeGround.LoaThungClasic;
						case 5:
							return TypeGround.LoViSong;
						case 6:
							return TypeGround.TuSach;
						case 7:
							return TypeGround.BinhDung;
						case 8:
							return TypeGround.Lamp;
						case 9:
							return TypeGround.GheChanVuong;
						case 10:
							return TypeGround.DenVuongDo;
						case 11:
							return TypeGround.DenVuongVang;
						case 12:
							return TypeGround.LoViSongNew;
						case 13:
							return TypeGround.TuQuanAo;
						default:
							return TypeGround.LoaThung;
					}
				}
				else
				{
					if (index < 50)
					{
						// Slots 10 to 49 add TuLanh and CuSac for a pool of sixteen. Range(0, 16)
						// yields 0 to 15, so every draw returns from a case. For example, a draw
						// of 8 gives TuLanh, which CreateMap follows with a wider gap.
						int rnd11 = UnityEngine.Random.Range(0, 16);
						switch (rnd11)
						{
							case 0:
								return TypeGround.BanThap;
							case 1:
								return TypeGround.ChanDen;
							case 2:
								return TypeGround.GheTron;
							case 3:
								return TypeGround.LoaThung;
							case 4:
								return TypeGround.LoaThungClasic;
							case 5:
								return TypeGround.LoViSong;
							case 6:
								return TypeGround.TuSach;
							case 7:
								return TypeGround.BinhDung;
							case 8:
								return TypeGround.TuLanh;
							case 9:
								return TypeGround.CuSac;
							case 10:
								return TypeGround.Lamp;
							case 11:
								return TypeGround.GheChanVuong;
							case 12:
								return TypeGround.DenVuongDo;
							case 13:
								return TypeGround.DenVuongVang;
							case 14:
								return TypeGround.LoViSongNew;
							case 15:
								return TypeGround.TuQuanAo;
							default:
								break;
						}
					}
					else
					{
						if (index < 100)
						{
							// Slots 50 to 99 narrow to nine types. Range(0, 9) yields 0 to 8, so
							// each listed case has a 1 in 9 chance.
							int rnd12 = UnityEngine.Random.Range(0, 9);
							switch (rnd12)
							{
								case 0:
									return TypeGround.CuSac;
								case 1:
									return TypeGround.LoViSong;
								case 2:
									return TypeGround.LoaThung;
								case 3:
									return TypeGround.TuSach;
								case 4:
									return TypeGround.BinhDung;
								case 5:
									return TypeGround.Lamp;
								case 6:
									return TypeGround.DenVuongDo;
								case 7:
									return TypeGround.DenVuongVang;
								case 8:
									return TypeGround.LoViSongNew;
								default:
									return TypeGround.KeSach;
							}
						}
					}
					// Slots 100 and up come straight here. In the default band, every slot from
					// 100 to 224 of a CreateMap run is therefore LoaThung.
					return TypeGround.LoaThung;
				}
		}
	}

	/// <summary>
	/// Builds a 225-piece course for model. Pieces run left to right along X: each one's X is the
	/// previous piece's X plus a gap drawn while the previous piece was set up, and that gap's
	/// range depends on the previous piece's type. PositionY, PositionZ, rotation, scale and
	/// PotisionBottle come from the per-type case below. Each piece also gets ID equal to its slot,
	/// zeroed vector1 and vector2 fields, its own empty ListTemp and IsWinThisLevel false, so the
	/// list reads as a new, unplayed course.
	/// </summary>
	public List<MapInfo> CreateMap(ModelID model)
	{
		// Both start at zero, so slot 0 always sits at X = 0. After that, vector holds the
		// previous piece's coordinates and rndPosition holds the gap it drew.
		Vector2 vector = new Vector2(0, 0);
		float rndPosition = 0;

		List<MapInfo> results = new List<MapInfo>();
		for (int i = 0; i < 225; i++)
		{
			MapInfo map = new MapInfo();
			map.ID = i;
			// Example: slot 0 is LoaThung at X 0 and draws a gap of 2.0, so slot 1 gets X 2.0. If
			// slot 1 is TuLanh and draws 3.0 from its 2.5 to 4.5 range, slot 2 lands at X 5.0.
			map.PositionX = vector.x + rndPosition;

			// Passing the slot number as index is what lets CityMode and the default band change
			// their type pools along the course.
			TypeGround rndTypeGround = RandomTypeGround(i, model);
			map.Type = rndTypeGround;
			// Every case sets the same group of MapInfo fields. A TypeGround with no case here
			// falls to default and gets LoaThung's values, which matches the LoaThungGO prefab
			// that CreateMapNew spawns in its own default case.
			switch (rndTypeGround)
			{
				case TypeGround.LoaThung:
					// UnityEngine.Random.Range with float arguments includes both ends, so
					// PositionY can be any value from -1.1 to 2.7. Cases that assign a fixed
					// number instead, such as TuLanh, ChanDen, _5_3, _7_4 and _8_7, always put the
					// piece at that height.
					map.PositionY = UnityEngine.Random.Range(-1.1f, 2.7f);
					map.PositionZ = 0.5f;
					// A rotation of 180 on X and 180 on Z, with 0 on Y, composes to a half turn
					// about the vertical axis. These pieces face the opposite way without ending
					// upside down. Cases with all three at 0 keep the prefab's own orientation.
					map.RotionX = 180;
					map.RotionY = 0;
					map.RotionZ = 180;
					// The chained assignment gives all three axes the same scale of 80.
					map.ScaleX = map.ScaleY = map.ScaleZ = 80;
					map.PotisionBottle = 1.64f;
					// This gap is not used for this piece. It is added to this piece's X to place
					// the next slot, so it decides the spacing after a LoaThung.
					rndPosition = UnityEngine.Random.Range(1.5f, 4);
					break;
				case TypeGround.TuLanh:
					map.PositionY = -1.1f;
					map.PositionZ = 0.5f;
					map.RotionX = 180;
					map.RotionY = 0;
					map.RotionZ = 180;
					map.ScaleX = map.ScaleY = map.ScaleZ = 80;
					// 4.04 is the largest fixed bottle offset in this table. The value is stored
					// as given and not scaled by the random PositionY.
					map.PotisionBottle = 4.04f;
					// TuLanh uses a wider gap range of 2.5 to 4.5 instead of 1.5 to 4, so the slot
					// after it is always at least 2.5 further along X.
					rndPosition = UnityEngine.Random.Range(2.5f, 4.5f);
					break;
				case TypeGround.LoViSong:
					map.PositionY = UnityEngine.Random.Range(-1.13f, 3.6f);
					map.PositionZ = 0.5f;
					map.RotionX = 180;
					map.RotionY = 0;
					map.RotionZ = 180;
					map.ScaleX = map.ScaleY = map.ScaleZ = 80;
					map.PotisionBottle = 0.74f;
					rndPosition = UnityEngine.Random.Range(1.5f, 4);
					break;
				// LoaThungClasic gets the same Y range, pose, scale, bottle offset and gap as
				// LoaThung. It differs only in the prefab CreateMapNew chooses.
				case TypeGround.LoaThungClasic:
					map.PositionY = UnityEngine.Random.Range(-1.1f, 2.7f);
					map.PositionZ = 0.5f;
					map.RotionX = 180;
					map.RotionY = 0;
					map.RotionZ = 180;
					map.ScaleX = map.ScaleY = map.ScaleZ = 80;
					map.PotisionBottle = 1.64f;
					rndPosition = UnityEngine.Random.Range(1.5f, 4);
					break;
				case TypeGround.GheTron:
					// GheTron stays low, with Y between -1.5 and -1. It keeps the prefab
					// orientation and a uniform scale of 37.5.
					map.PositionY = UnityEngine.Random.Range(-1.5f, -1);
					map.PositionZ = 0.5f;
					map.RotionX = 0;
					map.RotionY = 0;
					map.RotionZ = 0;
					map.ScaleX = map.ScaleY = map.ScaleZ = 37.5f;
					map.PotisionBottle = 1.05f;
					rndPosition = UnityEngine.Random.Range(1.5f, 4);
					break;
				// TuSach and CuSac below share identical values: Y from -1 to 3.7, a half turn,
				// scale 50 and bottle offset 0.52.
				case TypeGround.TuSach:
					map.PositionY = UnityEngine.Random.Range(-1f, 3.7f);
					map.PositionZ = 0.5f;
					map.RotionX = 180;
					map.RotionY = 0;
					map.RotionZ = 180;
					map.ScaleX = map.ScaleY = map.ScaleZ = 50;
					map.PotisionBottle = 0.52f;
					rndPosition = UnityEngine.Random.Range(1.5f, 4);
					break;
				case TypeGround.CuSac:
					map.PositionY = UnityEngine.Random.Range(-1f, 3.7f);
					map.PositionZ = 0.5f;
					map.RotionX = 180;
					map.RotionY = 0;
					map.RotionZ = 180;
					map.ScaleX = map.ScaleY = map.ScaleZ = 50;
					map.PotisionBottle = 0.52f;
					rndPosition = UnityEngine.Random.Range(1.5f, 4);
					break;
				case TypeGround.BanThap:
					// BanThap's Y band of -1.46 to -1.1 keeps it near the bottom of the range that
					// most other types use.
					map.PositionY = UnityEngine.Random.Range(-1.46f, -1.1f);
					map.PositionZ = 0.5f;
					map.RotionX = 0;
					map.RotionY = 0;
					map.RotionZ = 0;
					map.ScaleX = map.ScaleY = map.ScaleZ = 40;
					map.PotisionBottle = 0.63f;
					rndPosition = UnityEngine.Random.Range(1.5f, 4);
					break;
				case TypeGround.ChanDen:
					// ChanDen always sits at Y -1.1, so only its X and the gap after it vary
					// between courses.
					map.PositionY = -1.1f;
					map.PositionZ = 0.5f;
					map.RotionX = 0;
					map.RotionY = 0;
					map.RotionZ = 0;
					map.ScaleX = map.ScaleY = map.ScaleZ = 40;
					map.PotisionBottle = 0.46f;
					rndPosition = UnityEngine.Random.Range(1.5f, 4);
					break;
				case TypeGround.BinhDung:
					map.PositionY = UnityEngine.Random.Range(-1.5f, 2.7f);
					map.PositionZ = 0.5f;
					map.RotionX = 0;
					map.RotionY = 0;
					map.RotionZ = 0;
					// BinhDung scales non-uniformly: 30 on X and Z but 6 on Y, which squashes the
					// prefab vertically compared with its width.
					map.ScaleX = 30;
					map.ScaleY = 6f;
					map.ScaleZ = 30;
					map.PotisionBottle = 1.56f;
					rndPosition = UnityEngine.Random.Range(1.5f, 4);
					break;
				case TypeGround.KeSach:
					// KeSach can sit anywhere from -1 to 4 on Y, the widest upper bound in this
					// table, and has the small bottle offset of 0.12.
					map.PositionY = UnityEngine.Random.Range(-1f, 4f);
					map.PositionZ = 0.5f;
					map.RotionX = 0;
					map.RotionY = 0;
					map.RotionZ = 0;
					map.ScaleX = map.ScaleY = map.ScaleZ = 30;
					map.PotisionBottle = 0.12f;
					rndPosition = UnityEngine.Random.Range(1.5f, 4);
					break;
				case TypeGround.Lamp:
					map.PositionY = UnityEngine.Random.Range(-1.1f, 0.9f);
					map.PositionZ = 0.5f;
					map.RotionX = 0;
					map.RotionY = 0;
					map.RotionZ = 0;
					// Lamp scales to 30, 20, 30, so it is squashed a little on Y relative to X and
					// Z.
					map.ScaleX = 30;
					map.ScaleY = 20;
					map.ScaleZ = 30;
					map.PotisionBottle = 2.45f;
					rndPosition = UnityEngine.Random.Range(1.5f, 4);
					break;
				case TypeGround.GheChanVuong:
					// GheChanVuong uses the same non-uniform 35, 20, 35 scale and 0.77 bottle
					// offset as _1_3.
					map.PositionY = UnityEngine.Random.Range(-1.35f, -1.1f);
					map.PositionZ = 0.5f;
					map.RotionX = 0;
					map.RotionY = 0;
					map.RotionZ = 0;
					map.ScaleX = 35;
					map.ScaleY = 20;
					map.ScaleZ = 35;
					map.PotisionBottle = 0.77f;
					rndPosition = UnityEngine.Random.Range(1.5f, 4);
					break;
				case TypeGround.DenVuongDo:
					// DenVuongDo and DenVuongVang below match exactly. They keep the prefab
					// orientation, unlike LoaThung, whose Y range and scale they share.
					map.PositionY = UnityEngine.Random.Range(-1.1f, 2.7f);
					map.PositionZ = 0.5f;
					map.RotionX = 0;
					map.RotionY = 0;
					map.RotionZ = 0;
					map.ScaleX = map.ScaleY = map.ScaleZ = 80;
					map.PotisionBottle = 0.84f;
					rndPosition = UnityEngine.Random.Range(1.5f, 4);
					break;
				case TypeGround.DenVuongVang:
					map.PositionY = UnityEngine.Random.Range(-1.1f, 2.7f);
					map.PositionZ = 0.5f;
					map.RotionX = 0;
					map.RotionY = 0;
					map.RotionZ = 0;
					map.ScaleX = map.ScaleY = map.ScaleZ = 80;
					map.PotisionBottle = 0.84f;
					rndPosition = UnityEngine.Random.Range(1.5f, 4);
					break;
				case TypeGround.LoViSongNew:
					map.PositionY = UnityEngine.Random.Range(-1f, 3f);
					// LoViSongNew is placed at Z 0 rather than the usual 0.5, so it sits half a
					// unit off the line most pieces share.
					map.PositionZ = 0;
					map.RotionX = 180;
					map.RotionY = 0;
					map.RotionZ = 180;
					map.ScaleX = map.ScaleY = map.ScaleZ = 50;
					map.PotisionBottle = 0.84f;
					rndPosition = UnityEngine.Random.Range(1.5f, 4);
					break;
				case TypeGround.TuQuanAo:
					// TuQuanAo's Y stops at 2.2, lower than the 2.7 to 3.7 tops of most other
					// flipped types.
					map.PositionY = UnityEngine.Random.Range(-1f, 2.2f);
					map.PositionZ = 0.5f;
					map.RotionX = 180;
					map.RotionY = 0;
					map.RotionZ = 180;
					map.ScaleX = map.ScaleY = map.ScaleZ = 80;
					map.PotisionBottle = 1.1f;
					rndPosition = UnityEngine.Random.Range(1.5f, 4);
					break;
				case TypeGround._1_1:
					// The _1_ types are the Level pool. _1_1 keeps the prefab orientation and
					// stays low, with Y from -1.4 to -1.1.
					map.PositionY = UnityEngine.Random.Range(-1.4f, -1.1f);
					map.PositionZ = 0.5f;
					map.RotionX = 0;
					map.RotionY = 0;
					map.RotionZ = 0;
					map.ScaleX = 60;
					map.ScaleY = 40;
					map.ScaleZ = 70;
					map.PotisionBottle = 0.695f;
					rndPosition = UnityEngine.Random.Range(1.5f, 4);
					break;
				case TypeGround._1_2:
					map.PositionY = UnityEngine.Random.Range(-1.1f, 3f);
					// _1_2 is placed at Z 0.78, deeper than the common 0.5.
					map.PositionZ = 0.78f;
					map.RotionX = 0;
					map.RotionY = 0;
					map.RotionZ = 0;
					map.ScaleX = 80;
					map.ScaleY = 80;
					map.ScaleZ = 80;
					map.PotisionBottle = 0.826f;
					rndPosition = UnityEngine.Random.Range(1.5f, 4);
					break;
				case TypeGround._1_3:
					map.PositionY = UnityEngine.Random.Range(-1.47f, -1.12f);
					// _1_3 uses Z 0.28, nearer the front than the common 0.5.
					map.PositionZ = 0.28f;
					map.RotionX = 0;
					map.RotionY = 0;
					map.RotionZ = 0;
					map.ScaleX = 35;
					map.ScaleY = 20;
					map.ScaleZ = 35;
					map.PotisionBottle = 0.77f;
					rndPosition = UnityEngine.Random.Range(1.5f, 4);
					break;
				case TypeGround._1_4:
					map.PositionY = UnityEngine.Random.Range(-1.1f, 3.1f);
					map.PositionZ = 0.43f;
					map.RotionX = 0;
					map.RotionY = 0;
					map.RotionZ = 0;
					map.ScaleX = 30;
					// _1_4 gets a Y scale of 5 against 30 on X and Z, flattening it sharply.
					map.ScaleY = 5f;
					map.ScaleZ = 30;
					map.PotisionBottle = 0.65f;
					rndPosition = UnityEngine.Random.Range(1.5f, 4);
					break;
				case TypeGround._1_5:
					map.PositionY = UnityEngine.Random.Range(-1.1f, 3f);
					// _1_5 sits at Z 0 with a half turn and uniform scale 50.
					map.PositionZ = 0f;
					map.RotionX = 180;
					map.RotionY = 0;
					map.RotionZ = 180;
					map.ScaleX = 50;
					map.ScaleY = 50;
					map.ScaleZ = 50;
					map.PotisionBottle = 0.85f;
					rndPosition = UnityEngine.Random.Range(1.5f, 4);
					break;
				case TypeGround._1_6:
					map.PositionY = UnityEngine.Random.Range(-1.1f, 2.14f);
					map.PositionZ = 0.5f;
					map.RotionX = 180;
					map.RotionY = 0;
					map.RotionZ = 180;
					map.ScaleX = 80;
					map.ScaleY = 80;
					map.ScaleZ = 80;
					// _1_6 has a high bottle offset of 1.58 and a Y range capped at 2.14.
					map.PotisionBottle = 1.58f;
					rndPosition = UnityEngine.Random.Range(1.5f, 4);
					break;
				case TypeGround._1_7:
					// _1_7, _1_8 and _1_9 share identical values: Y from -1.1 to 3.4, a half turn,
					// scale 50 and bottle offset 0.526.
					map.PositionY = UnityEngine.Random.Range(-1.1f, 3.4f);
					map.PositionZ = 0.5f;
					map.RotionX = 180;
					map.RotionY = 0;
					map.RotionZ = 180;
					map.ScaleX = 50;
					map.ScaleY = 50;
					map.ScaleZ = 50;
					map.PotisionBottle = 0.526f;
					rndPosition = UnityEngine.Random.Range(1.5f, 4);
					break;
				case TypeGround._1_8:
					map.PositionY = UnityEngine.Random.Range(-1.1f, 3.4f);
					map.PositionZ = 0.5f;
					map.RotionX = 180;
					map.RotionY = 0;
					map.RotionZ = 180;
					map.ScaleX = 50;
					map.ScaleY = 50;
					map.ScaleZ = 50;
					map.PotisionBottle = 0.526f;
					rndPosition = UnityEngine.Random.Range(1.5f, 4);
					break;
				case TypeGround._1_9:
					map.PositionY = UnityEngine.Random.Range(-1.1f, 3.4f);
					map.PositionZ = 0.5f;
					map.RotionX = 180;
					map.RotionY = 0;
					map.RotionZ = 180;
					map.ScaleX = 50;
					map.ScaleY = 50;
					map.ScaleZ = 50;
					map.PotisionBottle = 0.526f;
					rndPosition = UnityEngine.Random.Range(1.5f, 4);
					break;
				case TypeGround._3_1:
					// The _3_ types are the Impossible pool. _3_1 is a flipped piece at scale 80
					// with bottle offset 0.75.
					map.PositionY = UnityEngine.Random.Range(-1.1f, 3f);
					map.PositionZ = 0.5f;
					map.RotionX = 180;
					map.RotionY = 0;
					map.RotionZ = 180;
					map.ScaleX = 80;
					map.ScaleY = 80;
					map.ScaleZ = 80;
					map.PotisionBottle = 0.75f;
					rndPosition = UnityEngine.Random.Range(1.5f, 4);
					break;
				case TypeGround._3_2:
					map.PositionY = UnityEngine.Random.Range(-1.4f, -1.1f);
					map.PositionZ = 0.5f;
					map.RotionX = 0;
					map.RotionY = 0;
					map.RotionZ = 0;
					map.ScaleX = 50;
					// _3_2 scales to 50 on X and 37.5 on Y and Z, so it is wider than it is deep.
					map.ScaleY = 37.5f;
					map.ScaleZ = 37.5f;
					map.PotisionBottle = 1.04f;
					rndPosition = UnityEngine.Random.Range(1.5f, 4);
					break;
				case TypeGround._3_3:
					// _3_3 stays between Y -0.48 and 0, and its Y scale of 0.2 against 60 on X and
					// Z makes it an extremely thin piece.
					map.PositionY = UnityEngine.Random.Range(-0.48f, 0f);
					map.PositionZ = 0.27f;
					map.RotionX = 0;
					map.RotionY = 0;
					map.RotionZ = 0;
					map.ScaleX = 60;
					map.ScaleY = 0.2f;
					map.ScaleZ = 60;
					map.PotisionBottle = 0.12f;
					rndPosition = UnityEngine.Random.Range(1.5f, 4);
					break;
				case TypeGround._3_4:
					// _3_4 and _3_5 match the values of KeSach exactly.
					map.PositionY = UnityEngine.Random.Range(-1f, 4f);
					map.PositionZ = 0.5f;
					map.RotionX = 0;
					map.RotionY = 0;
					map.RotionZ = 0;
					map.ScaleX = map.ScaleY = map.ScaleZ = 30;
					map.PotisionBottle = 0.12f;
					rndPosition = UnityEngine.Random.Range(1.5f, 4);
					break;
				case TypeGround._3_5:
					map.PositionY = UnityEngine.Random.Range(-1f, 4f);
					map.PositionZ = 0.5f;
					map.RotionX = 0;
					map.RotionY = 0;
					map.RotionZ = 0;
					map.ScaleX = map.ScaleY = map.ScaleZ = 30;
					map.PotisionBottle = 0.12f;
					rndPosition = UnityEngine.Random.Range(1.5f, 4);
					break;
				case TypeGround._3_6:
					map.PositionY = UnityEngine.Random.Range(-1.12f, -0.73f);
					map.PositionZ = 0;
					map.RotionX = 0;
					map.RotionY = 0;
					map.RotionZ = 0;
					// _3_6 keeps scale 1 and Z 0. CreateMapNew hands its map to the
					// GroundController on the prefab's first child, not on the root.
					map.ScaleX = map.ScaleY = map.ScaleZ = 1;
					map.PotisionBottle = 0.47f;
					rndPosition = UnityEngine.Random.Range(1.5f, 4);
					break;
				case TypeGround._3_7:
					map.PositionY = UnityEngine.Random.Range(-1.1f, 2.7f);
					// _3_7 uses Z 0 with a half turn and has bottle offset 0.92.
					map.PositionZ = 0;
					map.RotionX = 180;
					map.RotionY = 0;
					map.RotionZ = 180;
					map.ScaleX = map.ScaleY = map.ScaleZ = 80;
					map.PotisionBottle = 0.92f;
					rndPosition = UnityEngine.Random.Range(1.5f, 4);
					break;
				case TypeGround._4_1:
					// The _4_ types are the Zenmode pool. _4_1 and _4_5 copy LoViSong's values.
					map.PositionY = UnityEngine.Random.Range(-1.13f, 3.6f);
					map.PositionZ = 0.5f;
					map.RotionX = 180;
					map.RotionY = 0;
					map.RotionZ = 180;
					map.ScaleX = map.ScaleY = map.ScaleZ = 80;
					map.PotisionBottle = 0.74f;
					rndPosition = UnityEngine.Random.Range(1.5f, 4);
					break;
				case TypeGround._4_2:
					map.PositionY = UnityEngine.Random.Range(-1.1f, 2.7f);
					// _4_2 sits deepest in this pool, at Z 0.9, with the prefab orientation kept.
					map.PositionZ = 0.9f;
					map.RotionX = 0;
					map.RotionY = 0;
					map.RotionZ = 0;
					map.ScaleX = map.ScaleY = map.ScaleZ = 80;
					map.PotisionBottle = 0.84f;
					rndPosition = UnityEngine.Random.Range(1.5f, 4);
					break;
				case TypeGround._4_3:
					map.PositionY = UnityEngine.Random.Range(-1f, 4f);
					map.PositionZ = 0.5f;
					map.RotionX = 0;
					map.RotionY = 0;
					map.RotionZ = 0;
					map.ScaleX = map.ScaleY = map.ScaleZ = 30;
					map.PotisionBottle = 0.12f;
					rndPosition = UnityEngine.Random.Range(1.5f, 4);
					break;
				case TypeGround._4_4:
					map.PositionY = UnityEngine.Random.Range(-1f, 3f);
					map.PositionZ = 0.5f;
					map.RotionX = 180;
					// With 180 on X and Z and 90 on Y, the composed rotation is a three-quarter
					// turn about the vertical axis: a quarter turn away from the other flipped
					// pieces.
					map.RotionY = 90;
					map.RotionZ = 180;
					map.ScaleX = map.ScaleY = map.ScaleZ = 80;
					map.PotisionBottle = 0.75f;
					rndPosition = UnityEngine.Random.Range(1.5f, 4);
					break;
				case TypeGround._4_5:
					map.PositionY = UnityEngine.Random.Range(-1.13f, 3.6f);
					map.PositionZ = 0.5f;
					map.RotionX = 180;
					map.RotionY = 0;
					map.RotionZ = 180;
					map.ScaleX = map.ScaleY = map.ScaleZ = 80;
					map.PotisionBottle = 0.74f;
					rndPosition = UnityEngine.Random.Range(1.5f, 4);
					break;
				case TypeGround._4_6:
					map.PositionY = UnityEngine.Random.Range(-1f, 3f);
					map.PositionZ = 0;
					map.RotionX = 180;
					map.RotionY = 0;
					map.RotionZ = 180;
					map.ScaleX = map.ScaleY = map.ScaleZ = 50;
					map.PotisionBottle = 0.84f;
					rndPosition = UnityEngine.Random.Range(1.5f, 4);
					break;
				case TypeGround._4_7:
					map.PositionY = UnityEngine.Random.Range(-1f, 3f);
					map.PositionZ = 0f;
					map.RotionX = 180;
					map.RotionY = 0;
					map.RotionZ = 180;
					map.ScaleX = map.ScaleY = map.ScaleZ = 50;
					map.PotisionBottle = 0.84f;
					rndPosition = UnityEngine.Random.Range(1.5f, 4);
					break;
				case TypeGround._4_8:
					// _4_8 stays low, with Y from -1.4 to -1.1, and scales to 35, 20, 35.
					map.PositionY = UnityEngine.Random.Range(-1.4f, -1.1f);
					map.PositionZ = 0.5f;
					map.RotionX = 0;
					map.RotionY = 0;
					map.RotionZ = 0;
					map.ScaleX = 35;
					map.ScaleY = 20;
					map.ScaleZ = 35;
					map.PotisionBottle = 0.76f;
					rndPosition = UnityEngine.Random.Range(1.5f, 4);
					break;
				case TypeGround._4_9:
					// _4_9 shares its values with _5_1 and _7_2: Y up to 2.4, Z 0, scale 80 and
					// bottle offset 1.42.
					map.PositionY = UnityEngine.Random.Range(-1.1f, 2.4f);
					map.PositionZ = 0;
					map.RotionX = 180;
					map.RotionY = 0;
					map.RotionZ = 180;
					map.ScaleX = map.ScaleY = map.ScaleZ = 80;
					map.PotisionBottle = 1.42f;
					rndPosition = UnityEngine.Random.Range(1.5f, 4);
					break;
				case TypeGround._4_10:
					map.PositionY = UnityEngine.Random.Range(-1f, 4f);
					map.PositionZ = 0.5f;
					map.RotionX = 0;
					map.RotionY = 0;
					map.RotionZ = 0;
					map.ScaleX = map.ScaleY = map.ScaleZ = 30;
					// _4_10, _4_11 and _4_12 match each other: prefab orientation, scale 30 and
					// bottle offset 0.524.
					map.PotisionBottle = 0.524f;
					rndPosition = UnityEngine.Random.Range(1.5f, 4);
					break;
				case TypeGround._4_11:
					map.PositionY = UnityEngine.Random.Range(-1f, 4f);
					map.PositionZ = 0.5f;
					map.RotionX = 0;
					map.RotionY = 0;
					map.RotionZ = 0;
					map.ScaleX = map.ScaleY = map.ScaleZ = 30;
					map.PotisionBottle = 0.524f;
					rndPosition = UnityEngine.Random.Range(1.5f, 4);
					break;
				case TypeGround._4_12:
					map.PositionY = UnityEngine.Random.Range(-1f, 4f);
					map.PositionZ = 0.5f;
					map.RotionX = 0;
					map.RotionY = 0;
					map.RotionZ = 0;
					map.ScaleX = map.ScaleY = map.ScaleZ = 30;
					map.PotisionBottle = 0.524f;
					rndPosition = UnityEngine.Random.Range(1.5f, 4);
					break;
				case TypeGround._5_1:
					// The _5_ types are the SpaceMode pool. _5_1 repeats _4_9's values.
					map.PositionY = UnityEngine.Random.Range(-1.1f, 2.4f);
					map.PositionZ = 0;
					map.RotionX = 180;
					map.RotionY = 0;
					map.RotionZ = 180;
					map.ScaleX = map.ScaleY = map.ScaleZ = 80;
					map.PotisionBottle = 1.42f;
					rndPosition = UnityEngine.Random.Range(1.5f, 4);
					break;
				case TypeGround._5_2:
					map.PositionY = UnityEngine.Random.Range(-1f, 3f);
					map.PositionZ = 0;
					map.RotionX = 180;
					map.RotionY = 0;
					map.RotionZ = 180;
					map.ScaleX = map.ScaleY = map.ScaleZ = 50;
					map.PotisionBottle = 0.84f;
					rndPosition = UnityEngine.Random.Range(1.5f, 4);
					break;
				case TypeGround._5_3:
					// _5_3 has a fixed Y of -1.1 and Z 0.23, so only its X changes from course to
					// course.
					map.PositionY = -1.1f;
					map.PositionZ = 0.23f;
					map.RotionX = 0;
					map.RotionY = 0;
					map.RotionZ = 0;
					map.ScaleX = map.ScaleY = map.ScaleZ = 80;
					map.PotisionBottle = 0.88f;
					rndPosition = UnityEngine.Random.Range(1.5f, 4);
					break;
				case TypeGround._5_4:
					map.PositionY = UnityEngine.Random.Range(-1f, 4f);
					map.PositionZ = 0.5f;
					map.RotionX = 0;
					map.RotionY = 0;
					map.RotionZ = 0;
					map.ScaleX = map.ScaleY = map.ScaleZ = 30;
					map.PotisionBottle = 0.12f;
					rndPosition = UnityEngine.Random.Range(1.5f, 4);
					break;
				case TypeGround._5_5:
					map.PositionY = UnityEngine.Random.Range(-1f, 4f);
					map.PositionZ = 0.5f;
					map.RotionX = 0;
					map.RotionY = 0;
					map.RotionZ = 0;
					map.ScaleX = map.ScaleY = map.ScaleZ = 30;
					// _5_5 differs from _5_4 only in its bottle offset, 0.529 against 0.12.
					map.PotisionBottle = 0.529f;
					rndPosition = UnityEngine.Random.Range(1.5f, 4);
					break;
				case TypeGround._5_6:
					map.PositionY = UnityEngine.Random.Range(-1.4f, 3.5f);
					map.PositionZ = 0.5f;
					map.RotionX = 180;
					map.RotionY = 0;
					map.RotionZ = 180;
					// _5_6 is the largest piece in the SpaceMode pool, at 100, 60, 100, with a Y
					// range from -1.4 to 3.5.
					map.ScaleX = 100;
					map.ScaleY = 60;
					map.ScaleZ = 100;
					map.PotisionBottle = 0.64f;
					rndPosition = UnityEngine.Random.Range(1.5f, 4);
					break;
				case TypeGround._5_7:
					map.PositionY = UnityEngine.Random.Range(-1.4f, -1.1f);
					// _5_7 stays low with a 35, 20, 35 scale and sits at Z 0.38.
					map.PositionZ = 0.38f;
					map.RotionX = 0;
					map.RotionY = 0;
					map.RotionZ = 0;
					map.ScaleX = 35;
					map.ScaleY = 20;
					map.ScaleZ = 35;
					map.PotisionBottle = 0.81f;
					rndPosition = UnityEngine.Random.Range(1.5f, 4);
					break;
				case TypeGround._7_1:
					// The _7_ types are the ChallengeMode pool. _7_1 uses scale 100 and the high
					// bottle offset 1.99.
					map.PositionY = UnityEngine.Random.Range(-1.16f, 2.65f);
					map.PositionZ = 0.38f;
					map.RotionX = 180;
					map.RotionY = 0;
					map.RotionZ = 180;
					map.ScaleX = 100;
					map.ScaleY = 100;
					map.ScaleZ = 100;
					map.PotisionBottle = 1.99f;
					rndPosition = UnityEngine.Random.Range(1.5f, 4);
					break;
				case TypeGround._7_2:
					map.PositionY = UnityEngine.Random.Range(-1.1f, 2.4f);
					map.PositionZ = 0;
					map.RotionX = 180;
					map.RotionY = 0;
					map.RotionZ = 180;
					map.ScaleX = 80;
					map.ScaleY = 80;
					map.ScaleZ = 80;
					map.PotisionBottle = 1.42f;
					rndPosition = UnityEngine.Random.Range(1.5f, 4);
					break;
				case TypeGround._7_3:
					map.PositionY = UnityEngine.Random.Range(-1.1f, 2.7f);
					// _7_3 keeps the prefab orientation and sits at Z 0.83.
					map.PositionZ = 0.83f;
					map.RotionX = 0;
					map.RotionY = 0;
					map.RotionZ = 0;
					map.ScaleX = map.ScaleY = map.ScaleZ = 80;
					map.PotisionBottle = 0.84f;
					rndPosition = UnityEngine.Random.Range(1.5f, 4);
					break;
				case TypeGround._7_4:
					// _7_4 has a fixed Y of -1.12, bottle offset 3.06 and, like TuLanh, the wider
					// 2.5 to 4.5 gap before the next slot.
					map.PositionY = -1.12f;
					map.PositionZ = 0.43f;
					map.RotionX = 180;
					map.RotionY = 0;
					map.RotionZ = 180;
					map.ScaleX = 50;
					map.ScaleY = 60;
					map.ScaleZ = 50;
					map.PotisionBottle = 3.06f;
					rndPosition = UnityEngine.Random.Range(2.5f, 4.5f);
					break;
				case TypeGround._7_5:
					map.PositionY = UnityEngine.Random.Range(-1f, 4f);
					map.PositionZ = 0.5f;
					map.RotionX = 0;
					map.RotionY = 0;
					map.RotionZ = 0;
					map.ScaleX = map.ScaleY = map.ScaleZ = 30;
					// _7_5 and _7_6 differ only in bottle offset, 0.12 against 0.56.
					map.PotisionBottle = 0.12f;
					rndPosition = UnityEngine.Random.Range(1.5f, 4);
					break;
				case TypeGround._7_6:
					map.PositionY = UnityEngine.Random.Range(-1f, 4f);
					map.PositionZ = 0.5f;
					map.RotionX = 0;
					map.RotionY = 0;
					map.RotionZ = 0;
					map.ScaleX = map.ScaleY = map.ScaleZ = 30;
					map.PotisionBottle = 0.56f;
					rndPosition = UnityEngine.Random.Range(1.5f, 4);
					break;
				case TypeGround._7_7:
					map.PositionY = UnityEngine.Random.Range(-1.13f, 3.6f);
					map.PositionZ = 0.5f;
					map.RotionX = 180;
					map.RotionY = 0;
					map.RotionZ = 180;
					map.ScaleX = map.ScaleY = map.ScaleZ = 80;
					map.PotisionBottle = 0.74f;
					rndPosition = UnityEngine.Random.Range(1.5f, 4);
					break;
				case TypeGround._7_8:
					map.PositionY = UnityEngine.Random.Range(-1f, 3f);
					map.PositionZ = 0;
					map.RotionX = 180;
					map.RotionY = 0;
					map.RotionZ = 180;
					map.ScaleX = map.ScaleY = map.ScaleZ = 50;
					map.PotisionBottle = 0.84f;
					rndPosition = UnityEngine.Random.Range(1.5f, 4);
					break;
				case TypeGround._8_1:
					// The _8_ types are the CityMode pool. _8_1 repeats LoaThung's values exactly,
					// and _8_2 repeats LoViSong's.
					map.PositionY = UnityEngine.Random.Range(-1.1f, 2.7f);
					map.PositionZ = 0.5f;
					map.RotionX = 180;
					map.RotionY = 0;
					map.RotionZ = 180;
					map.ScaleX = map.ScaleY = map.ScaleZ = 80;
					map.PotisionBottle = 1.64f;
					rndPosition = UnityEngine.Random.Range(1.5f, 4);
					break;
				case TypeGround._8_2:
					map.PositionY = UnityEngine.Random.Range(-1.13f, 3.6f);
					map.PositionZ = 0.5f;
					map.RotionX = 180;
					map.RotionY = 0;
					map.RotionZ = 180;
					map.ScaleX = map.ScaleY = map.ScaleZ = 80;
					map.PotisionBottle = 0.74f;
					rndPosition = UnityEngine.Random.Range(1.5f, 4);
					break;
				case TypeGround._8_3:
					// _8_3 copies _3_2's low Y band and its 50, 37.5, 37.5 scale.
					map.PositionY = UnityEngine.Random.Range(-1.4f, -1.1f);
					map.PositionZ = 0.5f;
					map.RotionX = 0;
					map.RotionY = 0;
					map.RotionZ = 0;
					map.ScaleX = 50;
					map.ScaleY = 37.5f;
					map.ScaleZ = 37.5f;
					map.PotisionBottle = 1.04f;
					rndPosition = UnityEngine.Random.Range(1.5f, 4);
					break;
				case TypeGround._8_4:
					map.PositionY = UnityEngine.Random.Range(-1f, 4f);
					map.PositionZ = 0.5f;
					map.RotionX = 0;
					map.RotionY = 0;
					map.RotionZ = 0;
					map.ScaleX = map.ScaleY = map.ScaleZ = 30;
					map.PotisionBottle = 0.529f;
					rndPosition = UnityEngine.Random.Range(1.5f, 4);
					break;
				case TypeGround._8_5:
					map.PositionY = UnityEngine.Random.Range(-1f, 4f);
					map.PositionZ = 0.5f;
					map.RotionX = 0;
					map.RotionY = 0;
					map.RotionZ = 0;
					map.ScaleX = map.ScaleY = map.ScaleZ = 30;
					map.PotisionBottle = 0.529f;
					rndPosition = UnityEngine.Random.Range(1.5f, 4);
					break;
				case TypeGround._8_6:
					map.PositionY = UnityEngine.Random.Range(-1f, 3f);
					map.PositionZ = 0.5f;
					map.RotionX = 180;
					map.RotionY = 0;
					map.RotionZ = 180;
					map.ScaleX = map.ScaleY = map.ScaleZ = 50;
					map.PotisionBottle = 0.84f;
					rndPosition = UnityEngine.Random.Range(1.5f, 4);
					break;
				case TypeGround._8_7:
					// _8_7 has a fixed Y of -1.1 and Z 0.5. Apart from Z, it matches _5_3.
					map.PositionY = -1.1f;
					map.PositionZ = 0.5f;
					map.RotionX = 0;
					map.RotionY = 0;
					map.RotionZ = 0;
					map.ScaleX = map.ScaleY = map.ScaleZ = 80;
					map.PotisionBottle = 0.88f;
					rndPosition = UnityEngine.Random.Range(1.5f, 4);
					break;
				case TypeGround._8_8:
					map.PositionY = UnityEngine.Random.Range(-1f, 4f);
					map.PositionZ = 0.5f;
					map.RotionX = 0;
					map.RotionY = 0;
					map.RotionZ = 0;
					map.ScaleX = map.ScaleY = map.ScaleZ = 30;
					map.PotisionBottle = 0.529f;
					rndPosition = UnityEngine.Random.Range(1.5f, 4);
					break;
				case TypeGround._8_9:
					map.PositionY = UnityEngine.Random.Range(-1f, 4f);
					map.PositionZ = 0.5f;
					map.RotionX = 0;
					map.RotionY = 0;
					map.RotionZ = 0;
					map.ScaleX = map.ScaleY = map.ScaleZ = 30;
					map.PotisionBottle = 0.12f;
					rndPosition = UnityEngine.Random.Range(1.5f, 4);
					break;
				case TypeGround._8_10:
					// _8_10 has scale 1 and Z 0, like _3_6, and CreateMapNew likewise finds its
					// GroundController on the first child.
					map.PositionY = UnityEngine.Random.Range(-1.13f, -0.79f);
					map.PositionZ = 0;
					map.RotionX = 0;
					map.RotionY = 0;
					map.RotionZ = 0;
					map.ScaleX = map.ScaleY = map.ScaleZ = 1;
					map.PotisionBottle = 0.46f;
					rndPosition = UnityEngine.Random.Range(1.5f, 4);
					break;
				case TypeGround._8_11:
					map.PositionY = UnityEngine.Random.Range(-1.1f, 2.7f);
					// _8_11 sits at Z 0.88 and keeps the prefab orientation.
					map.PositionZ = 0.88f;
					map.RotionX = 0;
					map.RotionY = 0;
					map.RotionZ = 0;
					map.ScaleX = map.ScaleY = map.ScaleZ = 80;
					map.PotisionBottle = 0.84f;
					rndPosition = UnityEngine.Random.Range(1.5f, 4);
					break;
				case TypeGround._8_12:
					map.PositionY = UnityEngine.Random.Range(-1.4f, -1.1f);
					// _8_12 stays low, with Y from -1.4 to -1.1, scale 35, 20, 35 and Z 0.4.
					map.PositionZ = 0.4f;
					map.RotionX = 0;
					map.RotionY = 0;
					map.RotionZ = 0;
					map.ScaleX = 35;
					map.ScaleY = 20;
					map.ScaleZ = 35;
					map.PotisionBottle = 0.76f;
					rndPosition = UnityEngine.Random.Range(1.5f, 4);
					break;
				case TypeGround._8_13:
					map.PositionY = UnityEngine.Random.Range(-1f, 3f);
					map.PositionZ = 0;
					map.RotionX = 180;
					map.RotionY = 0;
					map.RotionZ = 180;
					map.ScaleX = map.ScaleY = map.ScaleZ = 50;
					map.PotisionBottle = 0.84f;
					rndPosition = UnityEngine.Random.Range(1.5f, 4);
					break;
				case TypeGround._8_14:
					// _8_14 repeats _4_9's values: Y up to 2.4, Z 0, scale 80 and bottle offset
					// 1.42.
					map.PositionY = UnityEngine.Random.Range(-1.1f, 2.4f);
					map.PositionZ = 0;
					map.RotionX = 180;
					map.RotionY = 0;
					map.RotionZ = 180;
					map.ScaleX = 80;
					map.ScaleY = 80;
					map.ScaleZ = 80;
					map.PotisionBottle = 1.42f;
					rndPosition = UnityEngine.Random.Range(1.5f, 4);
					break;
				default:
					// This fallback uses the same numbers as LoaThung, so any type without a case
					// here is placed as a LoaThung would be.
					map.PositionY = UnityEngine.Random.Range(-1.1f, 2.7f);
					map.PositionZ = 0.5f;
					map.RotionX = 180;
					map.RotionY = 0;
					map.RotionZ = 180;
					map.ScaleX = map.ScaleY = map.ScaleZ = 80;
					map.PotisionBottle = 1.64f;
					rndPosition = UnityEngine.Random.Range(1.5f, 4);
					break;
			}
			// The two vector triples are zeroed for every piece after the type switch. Every newly
			// generated piece starts with them at 0, whatever its type.
			map.vector1X = 0;
			map.vector1Y = 0;
			map.vector1Z = 0;
			map.vector2X = 0;
			map.vector2Y = 0;
			map.vector2Z = 0;

			// Each piece gets its own new ListTemp, so adding to one piece's list never affects
			// another's.
			map.ListTemp = new List<TempBottle>();

			map.IsWinThisLevel = false;

			results.Add(map);

			// The coordinates are taken after the switch, so the next slot's X builds on this
			// piece's X. Together with the rndPosition set in the case, this chains the layout
			// from slot to slot.
			vector = new Vector2(map.PositionX, map.PositionY);
		}

		// The list always holds 225 pieces, and the piece at position i has ID i.
		return results;
	}

	/// <summary>
	/// Either restores _gameMode from the save or builds the default state. The save check only
	/// asks whether the autosave key yields a non-empty string. The data itself is then read again
	/// through SaveLoadDataManager.LoadData, and only its mode field is kept. Without a save, the
	/// default has one active bottle out of twenty, Level selected, and one ModesDetail per
	/// ModeNames entry, each at level 1 with zero tries and a zero high score.
	/// </summary>
	public void InitializeMode()
	{
		string text = StStorageLocal.get(SaveLoadDataManager.AutoSaveKey);
		if (!string.IsNullOrEmpty(text))
		{
			// _gameMode becomes whatever mode LoadData returns, null included. The default branch
			// below does not run as a fallback.
			_gameMode = SaveLoadDataManager.LoadData().mode;
		}
		else
		{
			_gameMode = new GameModes();
			// CountBottle 1 matches the single bottle marked active below.
			_gameMode.CountBottle = 1;
			_gameMode.ID = 0;

			_gameMode.Flip = 0;

			_gameMode.ListBottles = new List<Bottle>();
			// Bottle 0 is created active and stored first, so the active bottle is at list
			// position 0.
			Bottle bottle = new Bottle();
			bottle.Index = 0;
			bottle.IsActive = true;
			_gameMode.ListBottles.Add(bottle);
			// Slots 1 to 19 are added inactive. The list always holds 20 bottles, and each Index
			// equals its list position.
			for (int i = 1; i < 20; i++)
			{
				Bottle bottle2 = new Bottle();
				bottle2.Index = i;
				bottle2.IsActive = false;
				_gameMode.ListBottles.Add(bottle2);
			}
			// IndexBottleReal 0 points at the one active bottle created above.
			_gameMode.IndexBottleReal = 0;

			List<ModesDetail> list = new List<ModesDetail>();
			// Runs once per ModeNames entry, which is ten times, so on a fresh start CreateMap
			// runs ten times and generates 2250 pieces.
			for (int i = 0; i < ModeNames.Length; i++)
			{
				ModesDetail d = new ModesDetail();
				d.ID = i;
				d.NameModes = ModeNames[i];
				// The switch uses i + 1, so case 1 goes with ModeNames[0] and case 10 with
				// ModeNames[9]. An eleventh name would match no case and keep ModesDetail's
				// default ModesID and MapInfo.
				switch (i + 1)
				{
					case 1:
						d.ModesID = ModelID.Level;
						// isLevel is true only for Level, Zenmode, SpaceMode and CityMode. The
						// other six entries set it false.
						d.isLevel = true;
						// Level keeps the whole 225-piece course built from the nine _1_ types.
						d.MapInfo = CreateMap(ModelID.Level);
						break;

					case 2:
						d.ModesID = ModelID.EndLess;
						d.isLevel = false;
						// EndLess starts with a single piece rather than a full course: the first
						// piece of a course built for the mode, so its type comes from the
						// furniture band of RandomTypeGround and its pose and bottle offset from
						// CreateMap's table for that type.
						List<MapInfo> list2 = new List<MapInfo>();
						// CreateMap still builds all 225 pieces here, and only piece 0 is kept.
						// That piece is always at X 0, since slot 0 starts at the origin.
						MapInfo map = CreateMap(ModelID.EndLess)[0];
						list2.Add(map);
						d.MapInfo = list2;
						break;

					case 3:
						d.ModesID = ModelID.Impossible;
						d.isLevel = false;
						// Impossible keeps a full course even though its isLevel is false.
						d.MapInfo = CreateMap(ModelID.Impossible);
						break;

					case 4:
						d.ModesID = ModelID.Zenmode;
						d.isLevel = true;
						d.MapInfo = CreateMap(ModelID.Zenmode);
						break;

					case 5:
						d.ModesID = ModelID.SpaceMode;
						d.isLevel = true;
						d.MapInfo = CreateMap(ModelID.SpaceMode);
						break;

					case 6:
						d.ModesID = ModelID.FreeMode;
						d.isLevel = false;
						// FreeMode also starts with a single random piece, built the same way as
						// EndLess.
						List<MapInfo> list3 = new List<MapInfo>();
						// As with EndLess, the kept piece comes from slot 0 of the default band in
						// RandomTypeGround and sits at X 0.
						MapInfo map30 = CreateMap(ModelID.FreeMode)[0];
						list3.Add(map30);
						d.MapInfo = list3;
						break;

					case 7:
						d.ModesID = ModelID.ChallengeMode;
						d.isLevel = false;
						d.MapInfo = CreateMap(ModelID.ChallengeMode);
						break;

					case 8:
						d.ModesID = ModelID.CityMode;
						d.isLevel = true;
						// The eighth entry takes its name from ModeNames[7] and its course from
						// CityMode. Its first twenty slots therefore use the five-type city pool.
						d.MapInfo = CreateMap(ModelID.CityMode);
						break;

					case 9:
						d.ModesID = ModelID.DroneMode;
						d.isLevel = false;
						List<MapInfo> list7 = new List<MapInfo>();
						// DroneMode keeps a single piece as well: slot 0 of a default-band course,
						// one of the fourteen types RandomTypeGround offers below index 10.
						MapInfo map7 = CreateMap(ModelID.DroneMode)[0];
						list7.Add(map7);
						d.MapInfo = list7;
						break;

					case 10:
						d.ModesID = ModelID.TableMode;
						d.isLevel = false;
						// TableMode also gets only a single random piece here, drawn from the
						// first TableMode index band in RandomTypeGround.
						List<MapInfo> list8 = new List<MapInfo>();
						MapInfo map8 = CreateMap(ModelID.TableMode)[0];
						list8.Add(map8);
						d.MapInfo = list8;
						break;
				}
				// These resets run after the switch for every entry, so each mode starts at level
				// 1 with 0 tries and a 0 high score, whichever case it took.
				d.Level = 1;
				d.Tries = 0;
				d.HightScore = 0;
				list.Add(d);
			}
			// Modes ends up with ten entries in ModeNames order.
			_gameMode.Modes = list;
			// Level is set as the current mode.
			_gameMode.ModesReal = ModelID.Level;
		}
	}


	/// <summary>
	/// Spawns the scene object for one MapInfo. It picks the prefab GameController.instance holds
	/// for map.Type, clones it at (PositionX, PositionY, PositionZ) with Euler rotation (RotionX,
	/// RotionY, RotionZ), and assigns map to the spawned GroundController. The clone has no parent
	/// and the method keeps no reference to it, so that GroundController is the only link back to
	/// map. ScaleX, ScaleY, ScaleZ and PotisionBottle are only passed along inside map.
	/// </summary>
	public void CreateMapNew(MapInfo map)
	{
		GameObject ground;
		// Each type needs a case here that names its prefab. A type without one falls to default
		// and spawns LoaThungGO, just as CreateMap's default gives it LoaThung's placement.
		switch (map.Type)
		{
			case TypeGround.LoaThung:
				// GameController.instance must be set before this runs, or reading the prefab
				// field throws.
				ground = Instantiate(GameController.instance.LoaThungGO, new Vector3(map.PositionX,
																				map.PositionY,
																				map.PositionZ),
																				Quaternion.Euler(new Vector3(map.RotionX, map.RotionY, map.RotionZ)));
				// GetComponent returns null when the prefab root has no GroundController, and the
				// assignment then throws. Each of these prefabs must therefore carry the component
				// on its root.
				ground.GetComponent<GroundController>().map = map;
				break;
			case TypeGround.TuLanh:
				// TuLanh is spawned at the fixed Y of -1.1 that CreateMap gives it.
				ground = Instantiate(GameController.instance.TuLanhGO, new Vector3(map.PositionX,
																			map.PositionY,
																			map.PositionZ),
																			Quaternion.Euler(new Vector3(map.RotionX, map.RotionY, map.RotionZ)));
				ground.GetComponent<GroundController>().map = map;
				break;
			case TypeGround.LoViSong:
				ground = Instantiate(GameController.instance.LoViSongGO, new Vector3(map.PositionX,
																				map.PositionY,
																				map.PositionZ),
																				Quaternion.Euler(new Vector3(map.RotionX, map.RotionY, map.RotionZ)));
				ground.GetComponent<GroundController>().map = map;
				break;
			case TypeGround.LoaThungClasic:
				ground = Instantiate(GameController.instance.LoaThungClasicGO, new Vector3(map.PositionX,
																						map.PositionY,
																						map.PositionZ),
																						Quaternion.Euler(new Vector3(map.RotionX, map.RotionY, map.RotionZ)));
				ground.GetComponent<GroundController>().map = map;
				break;
			case TypeGround.GheTron:
				ground = Instantiate(GameController.instance.GheTronGO, new Vector3(map.PositionX,
																				map.PositionY,
																				map.PositionZ),
																				Quaternion.Euler(new Vector3(map.RotionX, map.RotionY, map.RotionZ)));
				ground.GetComponent<GroundController>().map = map;
				break;
			case TypeGround.TuSach:
				ground = Instantiate(GameController.instance.TuSachGO, new Vector3(map.PositionX,
																			map.PositionY,
																			map.PositionZ),
																			Quaternion.Euler(new Vector3(map.RotionX, map.RotionY, map.RotionZ)));
				ground.GetComponent<GroundController>().map = map;
				break;
			case TypeGround.CuSac:
				ground = Instantiate(GameController.instance.CuSacGO, new Vector3(map.PositionX,
																			map.PositionY,
																			map.PositionZ),
																			Quaternion.Euler(new Vector3(map.RotionX, map.RotionY, map.RotionZ)));
				ground.GetComponent<GroundController>().map = map;
				break;
			case TypeGround.BanThap:
				ground = Instantiate(GameController.instance.BanThapGO, new Vector3(map.PositionX,
																				map.PositionY,
																				map.PositionZ),
																				Quaternion.Euler(new Vector3(map.RotionX, map.RotionY, map.RotionZ)));
				ground.GetComponent<GroundController>().map = map;
				break;
			case TypeGround.ChanDen:
				ground = Instantiate(GameController.instance.ChanDenGO, new Vector3(map.PositionX,
																				map.PositionY,
																				map.PositionZ),
																				Quaternion.Euler(new Vector3(map.RotionX, map.RotionY, map.RotionZ)));
				ground.GetComponent<GroundController>().map = map;
				break;
			case TypeGround.BinhDung:
				// BinhDung's flattened scale values travel in map; the prefab is cloned at its own
				// scale.
				ground = Instantiate(GameController.instance.BinhDungGO, new Vector3(map.PositionX,
																				map.PositionY,
																				map.PositionZ),
																				Quaternion.Euler(new Vector3(map.RotionX, map.RotionY, map.RotionZ)));
				ground.GetComponent<GroundController>().map = map;
				break;
			case TypeGround.KeSach:
				ground = Instantiate(GameController.instance.KeSachGO, new Vector3(map.PositionX,
																				map.PositionY,
																				map.PositionZ),
																				Quaternion.Euler(new Vector3(map.RotionX, map.RotionY, map.RotionZ)));
				ground.GetComponent<GroundController>().map = map;
				break;
			case TypeGround.Lamp:
				ground = Instantiate(GameController.instance.LampGO, new Vector3(map.PositionX,
																			map.PositionY,
																			map.PositionZ),
																			Quaternion.Euler(new Vector3(map.RotionX, map.RotionY, map.RotionZ)));
				ground.GetComponent<GroundController>().map = map;
				break;
			case TypeGround.GheChanVuong:
				ground = Instantiate(GameController.instance.GheChanVuongGO, new Vector3(map.PositionX,
																					map.PositionY,
																					map.PositionZ),
																					Quaternion.Euler(new Vector3(map.RotionX, map.RotionY, map.RotionZ)));
				ground.GetComponent<GroundController>().map = map;
				break;
			case TypeGround.DenVuongDo:
				ground = Instantiate(GameController.instance.DenVuongDoGO, new Vector3(map.PositionX,
																				map.PositionY,
																				map.PositionZ),
																				Quaternion.Euler(new Vector3(map.RotionX, map.RotionY, map.RotionZ)));
				ground.GetComponent<GroundController>().map = map;
				break;
			case TypeGround.DenVuongVang:
				ground = Instantiate(GameController.instance.DenVuongVangGO, new Vector3(map.PositionX,
																					map.PositionY,
																					map.PositionZ),
																					Quaternion.Euler(new Vector3(map.RotionX, map.RotionY, map.RotionZ)));
				ground.GetComponent<GroundController>().map = map;
				break;
			case TypeGround.LoViSongNew:
				ground = Instantiate(GameController.instance.LoViSongNewGO, new Vector3(map.PositionX,
																					map.PositionY,
																					map.PositionZ),
																					Quaternion.Euler(new Vector3(map.RotionX, map.RotionY, map.RotionZ)));
				ground.GetComponent<GroundController>().map = map;
				break;
			case TypeGround.TuQuanAo:
				ground = Instantiate(GameController.instance.TuQuanAoGO, new Vector3(map.PositionX,
																				map.PositionY,
																				map.PositionZ),
																				Quaternion.Euler(new Vector3(map.RotionX, map.RotionY, map.RotionZ)));
				ground.GetComponent<GroundController>().map = map;
				break;
			// The _1_ to _8_ cases use prefab fields named exactly like their enum members. Adding
			// a numbered type means adding both the field and a case here.
			case TypeGround._1_1:
				ground = Instantiate(GameController.instance._1_1, new Vector3(map.PositionX,
																		map.PositionY,
																		map.PositionZ),
																		Quaternion.Euler(new Vector3(map.RotionX, map.RotionY, map.RotionZ)));
				ground.GetComponent<GroundController>().map = map;
				break;
			case TypeGround._1_2:
				ground = Instantiate(GameController.instance._1_2, new Vector3(map.PositionX,
																		map.PositionY,
																		map.PositionZ),
																		Quaternion.Euler(new Vector3(map.RotionX, map.RotionY, map.RotionZ)));
				ground.GetComponent<GroundController>().map = map;
				break;
			case TypeGround._1_3:
				ground = Instantiate(GameController.instance._1_3, new Vector3(map.PositionX,
																		map.PositionY,
																		map.PositionZ),
																		Quaternion.Euler(new Vector3(map.RotionX, map.RotionY, map.RotionZ)));
				ground.GetComponent<GroundController>().map = map;
				break;
			case TypeGround._1_4:
				ground = Instantiate(GameController.instance._1_4, new Vector3(map.PositionX,
																		map.PositionY,
																		map.PositionZ),
																		Quaternion.Euler(new Vector3(map.RotionX, map.RotionY, map.RotionZ)));
				ground.GetComponent<GroundController>().map = map;
				break;
			case TypeGround._1_5:
				ground = Instantiate(GameController.instance._1_5, new Vector3(map.PositionX,
																		map.PositionY,
																		map.PositionZ),
																		Quaternion.Euler(new Vector3(map.RotionX, map.RotionY, map.RotionZ)));
				ground.GetComponent<GroundController>().map = map;
				break;
			case TypeGround._1_6:
				ground = Instantiate(GameController.instance._1_6, new Vector3(map.PositionX,
																		map.PositionY,
																		map.PositionZ),
																		Quaternion.Euler(new Vector3(map.RotionX, map.RotionY, map.RotionZ)));
				ground.GetComponent<GroundController>().map = map;
				break;
			case TypeGround._1_7:
				ground = Instantiate(GameController.instance._1_7, new Vector3(map.PositionX,
																		map.PositionY,
																		map.PositionZ),
																		Quaternion.Euler(new Vector3(map.RotionX, map.RotionY, map.RotionZ)));
				ground.GetComponent<GroundController>().map = map;
				break;
			case TypeGround._1_8:
				ground = Instantiate(GameController.instance._1_8, new Vector3(map.PositionX,
																		map.PositionY,
																		map.PositionZ),
																		Quaternion.Euler(new Vector3(map.RotionX, map.RotionY, map.RotionZ)));
				ground.GetComponent<GroundController>().map = map;
				break;
			case TypeGround._1_9:
				ground = Instantiate(GameController.instance._1_9, new Vector3(map.PositionX,
																		map.PositionY,
																		map.PositionZ),
																		Quaternion.Euler(new Vector3(map.RotionX, map.RotionY, map.RotionZ)));
				ground.GetComponent<GroundController>().map = map;
				break;
			case TypeGround._3_1:
				ground = Instantiate(GameController.instance._3_1, new Vector3(map.PositionX,
																		map.PositionY,
																		map.PositionZ),
																		Quaternion.Euler(new Vector3(map.RotionX, map.RotionY, map.RotionZ)));
				ground.GetComponent<GroundController>().map = map;
				break;
			case TypeGround._3_2:
				ground = Instantiate(GameController.instance._3_2, new Vector3(map.PositionX,
																		map.PositionY,
																		map.PositionZ),
																		Quaternion.Euler(new Vector3(map.RotionX, map.RotionY, map.RotionZ)));
				ground.GetComponent<GroundController>().map = map;
				break;
			case TypeGround._3_3:
				ground = Instantiate(GameController.instance._3_3, new Vector3(map.PositionX,
																		map.PositionY,
																		map.PositionZ),
																		Quaternion.Euler(new Vector3(map.RotionX, map.RotionY, map.RotionZ)));
				ground.GetComponent<GroundController>().map = map;
				break;
			case TypeGround._3_4:
				ground = Instantiate(GameController.instance._3_4, new Vector3(map.PositionX,
																		map.PositionY,
																		map.PositionZ),
																		Quaternion.Euler(new Vector3(map.RotionX, map.RotionY, map.RotionZ)));
				ground.GetComponent<GroundController>().map = map;
				break;
			case TypeGround._3_5:
				ground = Instantiate(GameController.instance._3_5, new Vector3(map.PositionX,
																		map.PositionY,
																		map.PositionZ),
																		Quaternion.Euler(new Vector3(map.RotionX, map.RotionY, map.RotionZ)));
				ground.GetComponent<GroundController>().map = map;
				break;
			case TypeGround._3_6:
				ground = Instantiate(GameController.instance._3_6, new Vector3(map.PositionX,
																		map.PositionY,
																		map.PositionZ),
																		Quaternion.Euler(new Vector3(map.RotionX, map.RotionY, map.RotionZ)));
				// For _3_6, the GroundController lives on the first child of the spawned object.
				// Reading it from the root would return null.
				ground.transform.GetChild(0).GetComponent<GroundController>().map = map;
				break;
			case TypeGround._3_7:
				ground = Instantiate(GameController.instance._3_7, new Vector3(map.PositionX,
																		map.PositionY,
																		map.PositionZ),
																		Quaternion.Euler(new Vector3(map.RotionX, map.RotionY, map.RotionZ)));
				ground.GetComponent<GroundController>().map = map;
				break;
			// The _4_ prefabs follow the root-component rule, so each of their roots must hold a
			// GroundController.
			case TypeGround._4_1:
				ground = Instantiate(GameController.instance._4_1, new Vector3(map.PositionX,
																		map.PositionY,
																		map.PositionZ),
																		Quaternion.Euler(new Vector3(map.RotionX, map.RotionY, map.RotionZ)));
				ground.GetComponent<GroundController>().map = map;
				break;
			case TypeGround._4_2:
				ground = Instantiate(GameController.instance._4_2, new Vector3(map.PositionX,
																		map.PositionY,
																		map.PositionZ),
																		Quaternion.Euler(new Vector3(map.RotionX, map.RotionY, map.RotionZ)));
				ground.GetComponent<GroundController>().map = map;
				break;
			case TypeGround._4_3:
				ground = Instantiate(GameController.instance._4_3, new Vector3(map.PositionX,
																		map.PositionY,
																		map.PositionZ),
																		Quaternion.Euler(new Vector3(map.RotionX, map.RotionY, map.RotionZ)));
				ground.GetComponent<GroundController>().map = map;
				break;
			case TypeGround._4_4:
				ground = Instantiate(GameController.instance._4_4, new Vector3(map.PositionX,
																		map.PositionY,
																		map.PositionZ),
																		Quaternion.Euler(new Vector3(map.RotionX, map.RotionY, map.RotionZ)));
				ground.GetComponent<GroundController>().map = map;
				break;
			case TypeGround._4_5:
				ground = Instantiate(GameController.instance._4_5, new Vector3(map.PositionX,
																		map.PositionY,
																		map.PositionZ),
																		Quaternion.Euler(new Vector3(map.RotionX, map.RotionY, map.RotionZ)));
				ground.GetComponent<GroundController>().map = map;
				break;
			case TypeGround._4_6:
				ground = Instantiate(GameController.instance._4_6, new Vector3(map.PositionX,
																		map.PositionY,
																		map.PositionZ),
																		Quaternion.Euler(new Vector3(map.RotionX, map.RotionY, map.RotionZ)));
				ground.GetComponent<GroundController>().map = map;
				break;
			case TypeGround._4_7:
				ground = Instantiate(GameController.instance._4_7, new Vector3(map.PositionX,
																		map.PositionY,
																		map.PositionZ),
																		Quaternion.Euler(new Vector3(map.RotionX, map.RotionY, map.RotionZ)));
				ground.GetComponent<GroundController>().map = map;
				break;
			case TypeGround._4_8:
				ground = Instantiate(GameController.instance._4_8, new Vector3(map.PositionX,
																		map.PositionY,
																		map.PositionZ),
																		Quaternion.Euler(new Vector3(map.RotionX, map.RotionY, map.RotionZ)));
				ground.GetComponent<GroundController>().map = map;
				break;
			case TypeGround._4_9:
				ground = Instantiate(GameController.instance._4_9, new Vector3(map.PositionX,
																		map.PositionY,
																		map.PositionZ),
																		Quaternion.Euler(new Vector3(map.RotionX, map.RotionY, map.RotionZ)));
				ground.GetComponent<GroundController>().map = map;
				break;
			case TypeGround._4_10:
				ground = Instantiate(GameController.instance._4_10, new Vector3(map.PositionX,
																		map.PositionY,
																		map.PositionZ),
																		Quaternion.Euler(new Vector3(map.RotionX, map.RotionY, map.RotionZ)));
				ground.GetComponent<GroundController>().map = map;
				break;
			case TypeGround._4_11:
				ground = Instantiate(GameController.instance._4_11, new Vector3(map.PositionX,
																		map.PositionY,
																		map.PositionZ),
																		Quaternion.Euler(new Vector3(map.RotionX, map.RotionY, map.RotionZ)));
				ground.GetComponent<GroundController>().map = map;
				break;
			case TypeGround._4_12:
				ground = Instantiate(GameController.instance._4_12, new Vector3(map.PositionX,
																		map.PositionY,
																		map.PositionZ),
																		Quaternion.Euler(new Vector3(map.RotionX, map.RotionY, map.RotionZ)));
				ground.GetComponent<GroundController>().map = map;
				break;
			case TypeGround._5_1:
				ground = Instantiate(GameController.instance._5_1, new Vector3(map.PositionX,
																		map.PositionY,
																		map.PositionZ),
																		Quaternion.Euler(new Vector3(map.RotionX, map.RotionY, map.RotionZ)));
				ground.GetComponent<GroundController>().map = map;
				break;
			case TypeGround._5_2:
				ground = Instantiate(GameController.instance._5_2, new Vector3(map.PositionX,
																		map.PositionY,
																		map.PositionZ),
																		Quaternion.Euler(new Vector3(map.RotionX, map.RotionY, map.RotionZ)));
				ground.GetComponent<GroundController>().map = map;
				break;
			case TypeGround._5_3:
				ground = Instantiate(GameController.instance._5_3, new Vector3(map.PositionX,
																		map.PositionY,
																		map.PositionZ),
																		Quaternion.Euler(new Vector3(map.RotionX, map.RotionY, map.RotionZ)));
				ground.GetComponent<GroundController>().map = map;
				break;
			case TypeGround._5_4:
				ground = Instantiate(GameController.instance._5_4, new Vector3(map.PositionX,
																		map.PositionY,
																		map.PositionZ),
																		Quaternion.Euler(new Vector3(map.RotionX, map.RotionY, map.RotionZ)));
				ground.GetComponent<GroundController>().map = map;
				break;
			case TypeGround._5_5:
				ground = Instantiate(GameController.instance._5_5, new Vector3(map.PositionX,
																		map.PositionY,
																		map.PositionZ),
																		Quaternion.Euler(new Vector3(map.RotionX, map.RotionY, map.RotionZ)));
				ground.GetComponent<GroundController>().map = map;
				break;
			case TypeGround._5_6:
				ground = Instantiate(GameController.instance._5_6, new Vector3(map.PositionX,
																		map.PositionY,
																		map.PositionZ),
																		Quaternion.Euler(new Vector3(map.RotionX, map.RotionY, map.RotionZ)));
				ground.GetComponent<GroundController>().map = map;
				break;
			case TypeGround._5_7:
				ground = Instantiate(GameController.instance._5_7, new Vector3(map.PositionX,
																		map.PositionY,
																		map.PositionZ),
																		Quaternion.Euler(new Vector3(map.RotionX, map.RotionY, map.RotionZ)));
				ground.GetComponent<GroundController>().map = map;
				break;
			// _7_4's clone lands at its fixed Y of -1.12, with the half-turn rotation from
			// CreateMap.
			case TypeGround._7_1:
				ground = Instantiate(GameController.instance._7_1, new Vector3(map.PositionX,
																		map.PositionY,
																		map.PositionZ),
																		Quaternion.Euler(new Vector3(map.RotionX, map.RotionY, map.RotionZ)));
				ground.GetComponent<GroundController>().map = map;
				break;
			case TypeGround._7_2:
				ground = Instantiate(GameController.instance._7_2, new Vector3(map.PositionX,
																		map.PositionY,
																		map.PositionZ),
																		Quaternion.Euler(new Vector3(map.RotionX, map.RotionY, map.RotionZ)));
				ground.GetComponent<GroundController>().map = map;
				break;
			case TypeGround._7_3:
				ground = Instantiate(GameController.instance._7_3, new Vector3(map.PositionX,
																		map.PositionY,
																		map.PositionZ),
																		Quaternion.Euler(new Vector3(map.RotionX, map.RotionY, map.RotionZ)));
				ground.GetComponent<GroundController>().map = map;
				break;
			case TypeGround._7_4:
				ground = Instantiate(GameController.instance._7_4, new Vector3(map.PositionX,
																		map.PositionY,
																		map.PositionZ),
																		Quaternion.Euler(new Vector3(map.RotionX, map.RotionY, map.RotionZ)));
				ground.GetComponent<GroundController>().map = map;
				break;
			case TypeGround._7_5:
				ground = Instantiate(GameController.instance._7_5, new Vector3(map.PositionX,
																		map.PositionY,
																		map.PositionZ),
																		Quaternion.Euler(new Vector3(map.RotionX, map.RotionY, map.RotionZ)));
				ground.GetComponent<GroundController>().map = map;
				break;
			case TypeGround._7_6:
				ground = Instantiate(GameController.instance._7_6, new Vector3(map.PositionX,
																		map.PositionY,
																		map.PositionZ),
																		Quaternion.Euler(new Vector3(map.RotionX, map.RotionY, map.RotionZ)));
				ground.GetComponent<GroundController>().map = map;
				break;
			case TypeGround._7_7:
				ground = Instantiate(GameController.instance._7_7, new Vector3(map.PositionX,
																		map.PositionY,
																		map.PositionZ),
																		Quaternion.Euler(new Vector3(map.RotionX, map.RotionY, map.RotionZ)));
				ground.GetComponent<GroundController>().map = map;
				break;
			case TypeGround._7_8:
				ground = Instantiate(GameController.instance._7_8, new Vector3(map.PositionX,
																		map.PositionY,
																		map.PositionZ),
																		Quaternion.Euler(new Vector3(map.RotionX, map.RotionY, map.RotionZ)));
				ground.GetComponent<GroundController>().map = map;
				break;
			// _8_1 uses its own prefab even though CreateMap places it exactly like LoaThung.
			case TypeGround._8_1:
				ground = Instantiate(GameController.instance._8_1, new Vector3(map.PositionX,
																		map.PositionY,
																		map.PositionZ),
																		Quaternion.Euler(new Vector3(map.RotionX, map.RotionY, map.RotionZ)));
				ground.GetComponent<GroundController>().map = map;
				break;
			case TypeGround._8_2:
				ground = Instantiate(GameController.instance._8_2, new Vector3(map.PositionX,
																		map.PositionY,
																		map.PositionZ),
																		Quaternion.Euler(new Vector3(map.RotionX, map.RotionY, map.RotionZ)));
				ground.GetComponent<GroundController>().map = map;
				break;
			case TypeGround._8_3:
				ground = Instantiate(GameController.instance._8_3, new Vector3(map.PositionX,
																		map.PositionY,
																		map.PositionZ),
																		Quaternion.Euler(new Vector3(map.RotionX, map.RotionY, map.RotionZ)));
				ground.GetComponent<GroundController>().map = map;
				break;
			case TypeGround._8_4:
				ground = Instantiate(GameController.instance._8_4, new Vector3(map.PositionX,
																		map.PositionY,
																		map.PositionZ),
																		Quaternion.Euler(new Vector3(map.RotionX, map.RotionY, map.RotionZ)));
				ground.GetComponent<GroundController>().map = map;
				break;
			case TypeGround._8_5:
				ground = Instantiate(GameController.instance._8_5, new Vector3(map.PositionX,
																		map.PositionY,
																		map.PositionZ),
																		Quaternion.Euler(new Vector3(map.RotionX, map.RotionY, map.RotionZ)));
				ground.GetComponent<GroundController>().map = map;
				break;
			case TypeGround._8_6:
				ground = Instantiate(GameController.instance._8_6, new Vector3(map.PositionX,
																		map.PositionY,
																		map.PositionZ),
																		Quaternion.Euler(new Vector3(map.RotionX, map.RotionY, map.RotionZ)));
				ground.GetComponent<GroundController>().map = map;
				break;
			case TypeGround._8_7:
				ground = Instantiate(GameController.instance._8_7, new Vector3(map.PositionX,
																		map.PositionY,
																		map.PositionZ),
																		Quaternion.Euler(new Vector3(map.RotionX, map.RotionY, map.RotionZ)));
				ground.GetComponent<GroundController>().map = map;
				break;
			case TypeGround._8_8:
				ground = Instantiate(GameController.instance._8_8, new Vector3(map.PositionX,
																		map.PositionY,
																		map.PositionZ),
																		Quaternion.Euler(new Vector3(map.RotionX, map.RotionY, map.RotionZ)));
				ground.GetComponent<GroundController>().map = map;
				break;
			case TypeGround._8_9:
				ground = Instantiate(GameController.instance._8_9, new Vector3(map.PositionX,
																		map.PositionY,
																		map.PositionZ),
																		Quaternion.Euler(new Vector3(map.RotionX, map.RotionY, map.RotionZ)));
				ground.GetComponent<GroundController>().map = map;
				break;
			case TypeGround._8_10:
				ground = Instantiate(GameController.instance._8_10, new Vector3(map.PositionX,
																		map.PositionY,
																		map.PositionZ),
																		Quaternion.Euler(new Vector3(map.RotionX, map.RotionY, map.RotionZ)));
				// _8_10, like _3_6, keeps its GroundController on the first child, so that child
				// must exist and carry the component.
				ground.transform.GetChild(0).GetComponent<GroundController>().map = map;
				break;
			case TypeGround._8_11:
				ground = Instantiate(GameController.instance._8_11, new Vector3(map.PositionX,
																		map.PositionY,
																		map.PositionZ),
																		Quaternion.Euler(new Vector3(map.RotionX, map.RotionY, map.RotionZ)));
				ground.GetComponent<GroundController>().map = map;
				break;
			case TypeGround._8_12:
				ground = Instantiate(GameController.instance._8_12, new Vector3(map.PositionX,
																		map.PositionY,
																		map.PositionZ),
																		Quaternion.Euler(new Vector3(map.RotionX, map.RotionY, map.RotionZ)));
				ground.GetComponent<GroundController>().map = map;
				break;
			case TypeGround._8_13:
				ground = Instantiate(GameController.instance._8_13, new Vector3(map.PositionX,
																		map.PositionY,
																		map.PositionZ),
																		Quaternion.Euler(new Vector3(map.RotionX, map.RotionY, map.RotionZ)));
				ground.GetComponent<GroundController>().map = map;
				break;
			case TypeGround._8_14:
				ground = Instantiate(GameController.instance._8_14, new Vector3(map.PositionX,
																		map.PositionY,
																		map.PositionZ),
																		Quaternion.Euler(new Vector3(map.RotionX, map.RotionY, map.RotionZ)));
				ground.GetComponent<GroundController>().map = map;
				break;
			default:
				// The fallback spawns LoaThungGO with whatever position and rotation map holds.
				ground = Instantiate(GameController.instance.LoaThungGO, new Vector3(map.PositionX,
																			map.PositionY,
																			map.PositionZ),
																			Quaternion.Euler(new Vector3(map.RotionX, map.RotionY, map.RotionZ)));
				ground.GetComponent<GroundController>().map = map;
				break;
		}
	}
}
