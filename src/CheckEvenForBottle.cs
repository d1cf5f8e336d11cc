/*
 * Decides whether a thrown bottle has landed upright on the right platform, and runs the win or
 * fail outcome for each game mode. Every frame, Update samples boxes under the bottle to keep
 * isGround current. A collision or trigger contact while the bottle is flying either fails at once
 * through PlayerDie or starts DelayCheckInGround. That coroutine waits for the rigidbody to stop,
 * then checks the platform, the ground flag and the tilt before starting PlayNext or PlayerDie.
 * PlayNext records the throw on the map data, advances the level or flip count, updates score and
 * text, and re-arms its latches through returnIsAddScore. The isFail, isWin and isAddScore flags
 * shared by these coroutines decide which outcome runs and keep each one from repeating.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class CheckEvenForBottle : MonoBehaviour {

	/// <summary>
	/// Points under the bottle where Physics.OverlapBox samples for ground; each transform's
	/// position is the center of one box.
	/// </summary>
	public Transform[] groundCheck;
	/// <summary>
	/// Half extents of each sampled box, as OverlapBox takes them, not full size or radius. For
	/// example, (0.1, 0.05, 0.1) tests a box 0.2 by 0.1 by 0.2 around each point.
	/// </summary>
	public Vector3 groundCheckRadius;

	/// <summary>
	/// Only colliders on these layers count as ground for isGround.
	/// </summary>
	public LayerMask whatIsGround;

	/// <summary>
	/// Written by _GroundCheckStatus every frame and read by the settle checks in
	/// DelayCheckInGround, which fail the throw when it is false. It is serialized so its value
	/// shows in the Inspector.
	/// </summary>
	[SerializeField]
	private bool isGround;

	/// <summary>
	/// Cached in Awake and fetched again by Update if null. DelayCheckInGround reads its velocity
	/// and angularVelocity to tell when the bottle has come to rest.
	/// </summary>
	Rigidbody rb;

	/// <summary>
	/// Effect object that is hidden when a throw fails and switched on again on a win.
	/// </summary>
	public GameObject patical;
	public float time;

	/// <summary>
	/// Latch so that a fail adds one to Tries only once. Nothing in this class clears it, so it
	/// holds for the life of this component.
	/// </summary>
	bool isAddTries;

	/// <summary>
	/// Latch so a single win adds to Score only once. returnIsAddScore clears it 0.5 s after the
	/// win.
	/// </summary>
	private bool isAddScore;

	/// <summary>
	/// Blocks a second PlayNext run from the same landing. It is cleared together with isAddScore.
	/// </summary>
	bool isWin;

	/// <summary>
	/// Set by every path that decides the throw failed. It stops OnCollisionEnter from reacting
	/// again and makes PlayNext hand over to PlayerDie. A pending settle check that wakes to find
	/// it set goes to PlayerDie as well.
	/// </summary>
	private bool isFail;

	public float timecheck = 1;

	bool checkCollistion;

	/// <summary>
	/// CityMode wind value held while DelayCheckInGround has the wind zeroed.
	/// </summary>
	float savedWindStrength;

	/// <summary>
	/// Map ID the bottle must land on. With looping on it is Level % 220 + 1, so level 225 gives 6
	/// and level 220 gives 1; with looping off it equals Level. It is recomputed before each use
	/// because Level changes on a win.
	/// </summary>
	int targetMapID;

	/// <summary>
	/// Bottle tilt about z in degrees. It is read from eulerAngles, which Unity keeps in 0 to 360,
	/// so the % 360 leaves it unchanged.
	/// </summary>
	float temprz;

	/// <summary>
	/// Latch so the fail sound plays only once; nothing in this class clears it.
	/// </summary>
	bool musicfail;
	void Awake () {
		rb = GetComponent<Rigidbody> ();
	}
	/// <summary>
	/// Clears the fail latch when the component starts, before any contact can be judged.
	/// </summary>
	void Start () {
		isFail = false;
	}
	
	// Update is called once per frame
	void Update () {
		// Re-fetches the Rigidbody when the cached reference is null, so the velocity reads in the
		// settle checks have one.
		if (rb == null) {
			rb = GetComponent<Rigidbody> ();
		}

		// Runs every frame so that isGround matches the current pose when a settle check reads it.
		_GroundCheckStatus ();
	}

	/// <summary>
	/// Sets isGround from a box around each groundCheck point. Each pass overwrites the flag, so
	/// the result is that of the last point in the array: with two points, a hit at the first and
	/// none at the last gives false. An empty array leaves the previous value.
	/// </summary>
	void _GroundCheckStatus()
	{
		foreach (var item in groundCheck) {
			// The box uses the identity rotation, so it stays axis aligned instead of turning with
			// the bottle, and any collider on whatIsGround inside it counts as a hit.
			Collider[] hits = Physics.OverlapBox(item.position, groundCheckRadius, Quaternion.identity, whatIsGround);
			if (hits.Length == 0) {
				isGround = false;
			} else
				{
					isGround = true;
			}
		}
	}

	/// <summary>
	/// Judges the first contact while the bottle is flying. A GroundBox on the target map starts
	/// the settle check, and anything else fails the throw. While the bottle is not flying, only a
	/// Plane contact below has any effect. Once isFail is set, the method does nothing.
	/// </summary>
	void OnCollisionEnter(Collision col)
	{

		if (isFail == false) {
			// Every case has the same shape. EndLess, FreeMode, DroneMode and TableMode accept any
			// GroundBox; the other modes also require the box's map ID to equal targetMapID. A
			// mode that is not listed does nothing in this switch.
			ModelID mode = InitializeGame.Instance._gameMode.ModesReal;
			switch (mode) {
			case ModelID.Level:
				{
					// Only a bottle in the Fly state is judged, so contacts after it has landed or
					// been reset pass through this switch.
					if (AddForceForObject.instance.sttBot == StatusBottle.Fly) {
						if (col.transform.tag == "GroundBox") {
							if (GameController.instance.checkLoopMap) {
								targetMapID = GameController.instance.model.Level % 220;
								targetMapID++;
							} else 	targetMapID = GameController.instance.model.Level;

							// For example, level 5 with looping off needs map ID 5, and a
							// GroundBox from map 4 fails the throw. The touched GroundBox must
							// carry a GroundController.
							if (col.transform.GetComponent<GroundController> ().map.ID == targetMapID) {
								Debug.Log (1);
								// A matching contact only starts the wait; the outcome is decided
								// once the bottle is still. Each such contact starts its own
								// check.
								StartCoroutine (DelayCheckInGround (col));
							}
							else
							{
								// isFail is set before PlayerDie starts because PlayerDie runs the
								// fail path only when the flag is true. Without it, PlayerDie
								// would hand over to PlayNext.
								isFail = true;
								StartCoroutine (PlayerDie ());
							}
						} else {

							isFail = true;
							StartCoroutine (PlayerDie ());
						}
					} 
					break;
				}
			case ModelID.EndLess:
				{
					// EndLess accepts any GroundBox, so a landing on any platform goes on to the
					// settle check.
					if (AddForceForObject.instance.sttBot == StatusBottle.Fly) {
						if (col.transform.tag == "GroundBox") {
							StartCoroutine (DelayCheckInGround (col));
						} else {

							isFail = true;
							StartCoroutine (PlayerDie ());
						}
					} 
					break;
				}
			case ModelID.Impossible:
				{
					if (AddForceForObject.instance.sttBot == StatusBottle.Fly) {
						if (col.transform.tag == "GroundBox") {
							if (GameController.instance.checkLoopMap) {
								targetMapID = GameController.instance.model.Level % 220;
								targetMapID++;
							} else 	targetMapID = GameController.instance.model.Level;


							if (col.transform.GetComponent<GroundController> ().map.ID == targetMapID) {
								StartCoroutine (DelayCheckInGround (col));
							}
							else
							{
								isFail = true;
								// In Impossible mode a fail builds a new map set and puts Level
								// back to 1, so the next throw starts that mode over.
								GameController.instance.model.MapInfo = InitializeGame.Instance.CreateMap (ModelID.Impossible);
								GameController.instance.model.Level = 1;
								StartCoroutine (PlayerDie ());
							}
						} else {

							// Hitting anything that is not a GroundBox also restarts Impossible
							// mode from level 1.
							isFail = true;
							GameController.instance.model.MapInfo = InitializeGame.Instance.CreateMap (ModelID.Impossible);
							GameController.instance.model.Level = 1;
							StartCoroutine (PlayerDie ());
						}
					} 
					break;
				}
			case ModelID.Zenmode:
				{
					if (AddForceForObject.instance.sttBot == StatusBottle.Fly) {
						if (col.transform.tag == "GroundBox") {
							if (GameController.instance.checkLoopMap) {
								targetMapID = GameController.instance.model.Level % 220;
								targetMapID++;
							} else 	targetMapID = GameController.instance.model.Level;
							if (col.transform.GetComponent<GroundController> ().map.ID == targetMapID) {
								StartCoroutine (DelayCheckInGround (col));
							}
							else
							{
								isFail = true;
								StartCoroutine (PlayerDie ());
							}
						} else {

							isFail = true;
							StartCoroutine (PlayerDie ());
						}
					} 
					break;
				}
			case ModelID.SpaceMode:
				{
					if (AddForceForObject.instance.sttBot == StatusBottle.Fly) {
						if (col.transform.tag == "GroundBox") {
							if (GameController.instance.checkLoopMap) {
								targetMapID = GameController.instance.model.Level % 220;
								targetMapID++;
							} else 	targetMapID = GameController.instance.model.Level;
							if (col.transform.GetComponent<GroundController> ().map.ID == targetMapID) {
								StartCoroutine (DelayCheckInGround (col));
							}
							else
							{
								isFail = true;
								StartCoroutine (PlayerDie ());
							}
						} else {

							isFail = true;
							StartCoroutine (PlayerDie ());
						}
					} 
					break;
				}
			case ModelID.FreeMode:
				{
					if (AddForceForObject.instance.sttBot == StatusBottle.Fly) {
						if (col.transform.tag == "GroundBox") {
							StartCoroutine (DelayCheckInGround (col));
						} else {

							isFail = true;
							StartCoroutine (PlayerDie ());
						}
					} 
					break;
				}
			case ModelID.ChallengeMode:
				{
					if (AddForceForObject.instance.sttBot == StatusBottle.Fly) {
						if (col.transform.tag == "GroundBox") {
							if (GameController.instance.checkLoopMap) {
								targetMapID = GameController.instance.model.Level % 220;
								targetMapID++;
							} else 	targetMapID = GameController.instance.model.Level;
							if (col.transform.GetComponent<GroundController> ().map.ID == targetMapID) {
								StartCoroutine (DelayCheckInGround (col));
							}
							else
							{
								isFail = true;
								StartCoroutine (PlayerDie ());
							}
						} else {

							isFail = true;
							StartCoroutine (PlayerDie ());
						}
					} 
					break;
				}
			case ModelID.CityMode:
				{
					if (AddForceForObject.instance.sttBot == StatusBottle.Fly) {
						if (col.transform.tag == "GroundBox") {
							if (GameController.instance.checkLoopMap) {
								targetMapID = GameController.instance.model.Level % 220;
								targetMapID++;
							} else 	targetMapID = GameController.instance.model.Level;
							if (col.transform.GetComponent<GroundController> ().map.ID == targetMapID) {
								StartCoroutine (DelayCheckInGround (col));
							}
							else
							{
								isFail = true;
								StartCoroutine (PlayerDie ());
							}
						} else {

							isFail = true;
							StartCoroutine (PlayerDie ());
						}
					} 
					break;
				}
			case ModelID.DroneMode:
				{
					if (AddForceForObject.instance.sttBot == StatusBottle.Fly) {
						if (col.transform.tag == "GroundBox") {
							StartCoroutine (DelayCheckInGround (col));
						} else {

							isFail = true;
							StartCoroutine (PlayerDie ());
						}
					} 
					break;
				}
			case ModelID.TableMode:
				{
					if (AddForceForObject.instance.sttBot == StatusBottle.Fly) {
						if (col.transform.tag == "GroundBox") {
							StartCoroutine (DelayCheckInGround (col));
						} else {

							isFail = true;
							StartCoroutine (PlayerDie ());
						}
					} 
					break;
				}
			}


			// Touching a Plane fails the throw in any bottle state, not only Fly, as long as no
			// fail has been recorded yet.
			if (col.transform.tag == "Plane") {
				// Only the Impossible case does work here, restarting from level 1; the other
				// cases are empty.
				switch (InitializeGame.Instance._gameMode.ModesReal) {
				case ModelID.Level:
					{
						break;
					}
				case ModelID.EndLess:
					{
						break;
					}
				case ModelID.Impossible:
					{
						GameController.instance.model.MapInfo = InitializeGame.Instance.CreateMap (ModelID.Impossible);
						GameController.instance.model.Level = 1;
						break;
					}
				case ModelID.Zenmode:
					{
						break;
					}
				case ModelID.SpaceMode:
					{
						break;
					}
				case ModelID.FreeMode:
					{
						break;
					}
				case ModelID.ChallengeMode:
					{
						break;
					}
				case ModelID.CityMode:
					{
						break;
					}
				case ModelID.DroneMode:
					{
						break;
					}
				case ModelID.TableMode:
					{
						break;
					}
				}
				isFail = true;
				StartCoroutine (PlayerDie ());

			}
		}
	}

	/// <summary>
	/// Entering a trigger tagged GroundBox fails the throw while the bottle is flying or has just
	/// been marked a win (EndTrue). Unlike OnCollisionEnter, it does not check isFail first.
	/// </summary>
	void OnTriggerEnter(Collider col)
	{
		if (AddForceForObject.instance.sttBot == StatusBottle.Fly || AddForceForObject.instance.sttBot == StatusBottle.EndTrue) {
			if (col.transform.tag == "GroundBox") {
				switch (InitializeGame.Instance._gameMode.ModesReal) {
				case ModelID.Level:
					{
						break;
					}
				case ModelID.EndLess:
					{
						break;
					}
				// Impossible mode restarts from level 1 here, as it does for solid contacts.
				case ModelID.Impossible:
					{
						GameController.instance.model.MapInfo = InitializeGame.Instance.CreateMap (ModelID.Impossible);
						GameController.instance.model.Level = 1;
						break;
					}
				case ModelID.Zenmode:
					{
						break;
					}
				case ModelID.SpaceMode:
					{
						break;
					}
				case ModelID.FreeMode:
					{
						break;
					}
				case ModelID.ChallengeMode:
					{
						break;
					}
				case ModelID.CityMode:
					{
						break;
					}
				case ModelID.DroneMode:
					{
						break;
					}
				case ModelID.TableMode:
					{
						break;
					}
				}
				isFail = true;
				StartCoroutine (PlayerDie ());


			}
		}
	}
	/// <summary>
	/// Waits for the bottle to come to rest after a GroundBox contact, then decides win or fail.
	/// While the bottle still moves, it starts a fresh copy of itself with the same contact, so one
	/// contact can pass through several checks before the outcome.
	/// </summary>
	IEnumerator DelayCheckInGround(Collision col)
	{
		// CityMode wind is zeroed while the bottle settles so that it cannot tip a standing
		// bottle. PlayNext restores the saved value on a CityMode win. A restarted check finds it
		// zeroed already and keeps the value saved first.
		if (InitializeGame.Instance._gameMode.ModesReal == ModelID.CityMode && WindController.instance.windStrength != 0) {
			
			savedWindStrength = WindController.instance.windStrength;
			WindController.instance.windStrength = 0;
		}

		// Read here, and read again right before each tilt test.
		temprz = this.transform.eulerAngles.z % 360;
		// The longer 0.35 s wait is used only when both linear and angular velocity are nonzero.
		// If either is already zero, it waits 0.05 s.
		if (this.rb.velocity != Vector3.zero && this.rb.angularVelocity != Vector3.zero) {
			yield return new WaitForSeconds (0.35f);
		} else {
			yield return new WaitForSeconds (0.05f);
		}

		// Here either velocity being nonzero counts as moving. In that case it waits 0.05 s and
		// starts a fresh check; this run then ends because the other branches are skipped.
		if (this.rb.velocity != Vector3.zero || this.rb.angularVelocity != Vector3.zero) {
			yield return new WaitForSeconds (0.05f);
			StartCoroutine (DelayCheckInGround (col));
		}
		else if (isFail)
		{
			// A fail recorded elsewhere while this check waited goes straight to PlayerDie,
			// without judging the landing.
			isFail = true;
			StopCoroutine (DelayCheckInGround (col));
			StartCoroutine (PlayerDie ());
			yield return new WaitForSeconds (0f);
		}
		else if (col.transform.tag != "GroundBox")
		{
			// Checks the tag again after the wait; a contact object that is no longer tagged
			// GroundBox fails the throw.
			isFail = true;
			StartCoroutine (PlayerDie ());
			StopCoroutine (DelayCheckInGround (col));
			yield return new WaitForSeconds (0f);
		}
		else
		{
			yield return new WaitForSeconds (0.05f);

			// Every case takes the same steps, with or without the map ID test. It requires
			// isGround, then accepts a tilt within 30 degrees of upright at once. Otherwise it
			// waits 0.15 s, restarts while both velocities are nonzero, and else tests the tilt
			// again and fails if it is still off. A mode that is not listed ends the check with no
			// outcome.
			switch (InitializeGame.Instance._gameMode.ModesReal) {
			case ModelID.EndLess:
				{
					// A bottle that is not grounded fails here, with no second look.
					if (isGround) {
						temprz = this.transform.eulerAngles.z % 360;
						// With temprz in 0 to 360, this accepts 0 up to but not including 30, or
						// above 330. For example, z 345 passes, z 30 or 330 exactly does not, and
						// z 90 goes on to the second test.
						if (temprz > -30 && temprz < 0 || temprz > -360 && temprz < -330 || temprz > 0 && temprz < 30 || temprz > 330 && temprz < 360 || temprz == 0) {
							StopCoroutine (DelayCheckInGround (col));
							StartCoroutine (PlayNext ());
						} else {
							// A tilted bottle gets one more look 0.15 s later.
							yield return new WaitForSeconds (0.15f);
							// A restart needs both velocities to be nonzero; if either is zero,
							// the tilt is judged as it stands.
							if (this.rb.velocity != Vector3.zero && this.rb.angularVelocity != Vector3.zero) {
								StopCoroutine (DelayCheckInGround (col));
								StartCoroutine (DelayCheckInGround (col));
							} else {
								temprz = this.transform.eulerAngles.z % 360;
								if (temprz > -30 && temprz < 0 || temprz > -360 && temprz < -330 || temprz > 0 && temprz < 30 || temprz > 330 && temprz < 360 || temprz == 0) {
									StopCoroutine (DelayCheckInGround (col));
									StartCoroutine (PlayNext ());
								} else {
									isFail = true;
									StopCoroutine (DelayCheckInGround (col));
									StartCoroutine (PlayerDie ());
								}
							}
						}
					} else {
						isFail = true;
						StopCoroutine (DelayCheckInGround (col));
						StartCoroutine (PlayerDie ());
					}
					break;
				}
			case ModelID.Level:
				{
					// The level-based modes recompute the target here because Level may have
					// changed since the contact.
					if (GameController.instance.checkLoopMap) {
						targetMapID = GameController.instance.model.Level % 220;
						targetMapID++;
					} else 	targetMapID = GameController.instance.model.Level;

					// The landing counts only on the target map's GroundBox, which is checked
					// again now that the bottle is at rest.
					if (col.transform.GetComponent<GroundController>().map.ID == targetMapID)
					{
						if (isGround) {
							temprz = this.transform.eulerAngles.z % 360;
							if (temprz > -30 && temprz < 0 || temprz > -360 && temprz < -330 || temprz > 0 && temprz < 30 || temprz > 330 && temprz < 360 || temprz == 0) {
								StopCoroutine (DelayCheckInGround (col));
								StartCoroutine (PlayNext ());
							} else {
								yield return new WaitForSeconds (0.15f);
								if (this.rb.velocity != Vector3.zero && this.rb.angularVelocity != Vector3.zero) {
									StopCoroutine (DelayCheckInGround (col));
									StartCoroutine (DelayCheckInGround (col));
								} else {
									temprz = this.transform.eulerAngles.z % 360;
									if (temprz > -30 && temprz < 0 || temprz > -360 && temprz < -330 || temprz > 0 && temprz < 30 || temprz > 330 && temprz < 360 || temprz == 0) {
										StopCoroutine (DelayCheckInGround (col));
										StartCoroutine (PlayNext ());
									} else {
										isFail = true;
										StopCoroutine (DelayCheckInGround (col));
										StartCoroutine (PlayerDie ());
									}
								}
							}
						} else {
							isFail = true;
							StopCoroutine (DelayCheckInGround (col));
							StartCoroutine (PlayerDie ());
						}
					} else 
					{
						isFail = true;
						StopCoroutine (DelayCheckInGround (col));
						StartCoroutine (PlayerDie ());
					}
					break;
				}
			case ModelID.Impossible:
				{
					if (GameController.instance.checkLoopMap) {
						targetMapID = GameController.instance.model.Level % 220;
						targetMapID++;
					} else 	targetMapID = GameController.instance.model.Level;

					if (col.transform.GetComponent<GroundController>().map.ID == targetMapID)
					{
						if (isGround) {
							temprz = this.transform.eulerAngles.z % 360;
							if (temprz > -30 && temprz < 0 || temprz > -360 && temprz < -330 || temprz > 0 && temprz < 30 || temprz > 330 && temprz < 360 || temprz == 0) {
								StopCoroutine (DelayCheckInGround (col));
								StartCoroutine (PlayNext ());
							} else {
								yield return new WaitForSeconds (0.15f);
								if (this.rb.velocity != Vector3.zero && this.rb.angularVelocity != Vector3.zero) {
									StopCoroutine (DelayCheckInGround (col));
									StartCoroutine (DelayCheckInGround (col));
								} else {
									temprz = this.transform.eulerAngles.z % 360;
									if (temprz > -30 && temprz < 0 || temprz > -360 && temprz < -330 || temprz > 0 && temprz < 30 || temprz > 330 && temprz < 360 || temprz == 0) {
										StopCoroutine (DelayCheckInGround (col));
										StartCoroutine (PlayNext ());
									} else {
										isFail = true;
										// Impossible fails here also build a new map set and reset
										// Level to 1 before PlayerDie.
										GameController.instance.model.MapInfo = InitializeGame.Instance.CreateMap (ModelID.Impossible);
										GameController.instance.model.Level = 1;
										StopCoroutine (DelayCheckInGround (col));
										Debug.Log (1);
										StartCoroutine (PlayerDie ());
									}
								}
							}
						} else {
							isFail = true;
							GameController.instance.model.MapInfo = InitializeGame.Instance.CreateMap (ModelID.Impossible);
							GameController.instance.model.Level = 1;
							StopCoroutine (DelayCheckInGround (col));
							Debug.Log (2);
							StartCoroutine (PlayerDie ());
						}
					} else 
					{
						isFail = true;
						GameController.instance.model.MapInfo = InitializeGame.Instance.CreateMap (ModelID.Impossible);
						GameController.instance.model.Level = 1;
						StopCoroutine (DelayCheckInGround (col));
						StartCoroutine (PlayerDie ());
					}
					break;
				}
			case ModelID.Zenmode:
				{
					if (GameController.instance.checkLoopMap) {
						targetMapID = GameController.instance.model.Level % 220;
						targetMapID++;
					} else 	targetMapID = GameController.instance.model.Level;

					if (col.transform.GetComponent<GroundController>().map.ID == targetMapID)
					{
						if (isGround) {
							temprz = this.transform.eulerAngles.z % 360;
							if (temprz > -30 && temprz < 0 || temprz > -360 && temprz < -330 || temprz > 0 && temprz < 30 || temprz > 330 && temprz < 360 || temprz == 0) {
								StopCoroutine (DelayCheckInGround (col));
								StartCoroutine (PlayNext ());
							} else {
								yield return new WaitForSeconds (0.15f);
								if (this.rb.velocity != Vector3.zero && this.rb.angularVelocity != Vector3.zero) {
									StopCoroutine (DelayCheckInGround (col));
									StartCoroutine (DelayCheckInGround (col));
								} else {
									temprz = this.transform.eulerAngles.z % 360;
									if (temprz > -30 && temprz < 0 || temprz > -360 && temprz < -330 || temprz > 0 && temprz < 30 || temprz > 330 && temprz < 360 || temprz == 0) {
										StopCoroutine (DelayCheckInGround (col));
										StartCoroutine (PlayNext ());
									} else {
										isFail = true;
										StopCoroutine (DelayCheckInGround (col));
										StartCoroutine (PlayerDie ());
									}
								}
							}
						} else {
							isFail = true;
							StopCoroutine (DelayCheckInGround (col));
							StartCoroutine (PlayerDie ());
						}
					} else 
					{
						isFail = true;
						StopCoroutine (DelayCheckInGround (col));
						StartCoroutine (PlayerDie ());
					}
					break;
				}
			case ModelID.SpaceMode:
				{
					if (GameController.instance.checkLoopMap) {
						targetMapID = GameController.instance.model.Level % 220;
						targetMapID++;
					} else 	targetMapID = GameController.instance.model.Level;

					if (col.transform.GetComponent<GroundController>().map.ID == targetMapID)
					{
						if (isGround) {
							temprz = this.transform.eulerAngles.z % 360;
							if (temprz > -30 && temprz < 0 || temprz > -360 && temprz < -330 || temprz > 0 && temprz < 30 || temprz > 330 && temprz < 360 || temprz == 0) {
								StopCoroutine (DelayCheckInGround (col));
								StartCoroutine (PlayNext ());
							} else {
								yield return new WaitForSeconds (0.15f);
								if (this.rb.velocity != Vector3.zero && this.rb.angularVelocity != Vector3.zero) {
									StopCoroutine (DelayCheckInGround (col));
									StartCoroutine (DelayCheckInGround (col));
								} else {
									temprz = this.transform.eulerAngles.z % 360;
									if (temprz > -30 && temprz < 0 || temprz > -360 && temprz < -330 || temprz > 0 && temprz < 30 || temprz > 330 && temprz < 360 || temprz == 0) {
										StopCoroutine (DelayCheckInGround (col));
										StartCoroutine (PlayNext ());
									} else {
										isFail = true;
										StopCoroutine (DelayCheckInGround (col));
										StartCoroutine (PlayerDie ());
									}
								}
							}
						} else {
							isFail = true;
							StopCoroutine (DelayCheckInGround (col));
							StartCoroutine (PlayerDie ());
						}
					} else 
					{
						isFail = true;
						StopCoroutine (DelayCheckInGround (col));
						StartCoroutine (PlayerDie ());
					}
					break;
				}
			case ModelID.FreeMode:
				{
					// Like EndLess, DroneMode and TableMode, FreeMode skips the map ID test and
					// needs only ground contact and an upright tilt.
					if (isGround) {
						temprz = this.transform.eulerAngles.z % 360;
						if (temprz > -30 && temprz < 0 || temprz > -360 && temprz < -330 || temprz > 0 && temprz < 30 || temprz > 330 && temprz < 360 || temprz == 0) {
							StopCoroutine (DelayCheckInGround (col));
							StartCoroutine (PlayNext ());
						} else {
							yield return new WaitForSeconds (0.15f);
							if (this.rb.velocity != Vector3.zero && this.rb.angularVelocity != Vector3.zero) {
								StopCoroutine (DelayCheckInGround (col));
								StartCoroutine (DelayCheckInGround (col));
							} else {
								temprz = this.transform.eulerAngles.z % 360;
								if (temprz > -30 && temprz < 0 || temprz > -360 && temprz < -330 || temprz > 0 && temprz < 30 || temprz > 330 && temprz < 360 || temprz == 0) {
									StopCoroutine (DelayCheckInGround (col));
									StartCoroutine (PlayNext ());
								} else {
									isFail = true;
									StopCoroutine (DelayCheckInGround (col));
									StartCoroutine (PlayerDie ());
								}
							}
						}
					} else {
						isFail = true;
						StopCoroutine (DelayCheckInGround (col));
						StartCoroutine (PlayerDie ());
					}
					break;
				}
			case ModelID.ChallengeMode:
				{
					if (GameController.instance.checkLoopMap) {
						targetMapID = GameController.instance.model.Level % 220;
						targetMapID++;
					} else 	targetMapID = GameController.instance.model.Level;

					if (col.transform.GetComponent<GroundController>().map.ID == targetMapID)
					{
						if (isGround) {
							temprz = this.transform.eulerAngles.z % 360;
							if (temprz > -30 && temprz < 0 || temprz > -360 && temprz < -330 || temprz > 0 && temprz < 30 || temprz > 330 && temprz < 360 || temprz == 0) {
								StopCoroutine (DelayCheckInGround (col));
								StartCoroutine (PlayNext ());
							} else {
								yield return new WaitForSeconds (0.15f);
								if (this.rb.velocity != Vector3.zero && this.rb.angularVelocity != Vector3.zero) {
									StopCoroutine (DelayCheckInGround (col));
									StartCoroutine (DelayCheckInGround (col));
								} else {
									temprz = this.transform.eulerAngles.z % 360;
									if (temprz > -30 && temprz < 0 || temprz > -360 && temprz < -330 || temprz > 0 && temprz < 30 || temprz > 330 && temprz < 360 || temprz == 0) {
										StopCoroutine (DelayCheckInGround (col));
										StartCoroutine (PlayNext ());
									} else {
										isFail = true;
										StopCoroutine (DelayCheckInGround (col));
										StartCoroutine (PlayerDie ());
									}
								}
							}
						} else {
							isFail = true;
							StopCoroutine (DelayCheckInGround (col));
							StartCoroutine (PlayerDie ());
						}
					} else 
					{
						isFail = true;
						StopCoroutine (DelayCheckInGround (col));
						StartCoroutine (PlayerDie ());
					}
					break;
				}
			case ModelID.CityMode:
				{
					if (GameController.instance.checkLoopMap) {
						targetMapID = GameController.instance.model.Level % 220;
						targetMapID++;
					} else 	targetMapID = GameController.instance.model.Level;

					if (col.transform.GetComponent<GroundController>().map.ID == targetMapID)
					{
						if (isGround) {
							temprz = this.transform.eulerAngles.z % 360;
							if (temprz > -30 && temprz < 0 || temprz > -360 && temprz < -330 || temprz > 0 && temprz < 30 || temprz > 330 && temprz < 360 || temprz == 0) {
								StopCoroutine (DelayCheckInGround (col));
								StartCoroutine (PlayNext ());
							} else {
								yield return new WaitForSeconds (0.15f);
								if (this.rb.velocity != Vector3.zero && this.rb.angularVelocity != Vector3.zero) {
									StopCoroutine (DelayCheckInGround (col));
									StartCoroutine (DelayCheckInGround (col));
								} else {
									temprz = this.transform.eulerAngles.z % 360;
									if (temprz > -30 && temprz < 0 || temprz > -360 && temprz < -330 || temprz > 0 && temprz < 30 || temprz > 330 && temprz < 360 || temprz == 0) {
										StopCoroutine (DelayCheckInGround (col));
										StartCoroutine (PlayNext ());
									} else {
										isFail = true;
										StopCoroutine (DelayCheckInGround (col));
										StartCoroutine (PlayerDie ());
									}
								}
							}
						} else {
							isFail = true;
							StopCoroutine (DelayCheckInGround (col));
							StartCoroutine (PlayerDie ());
						}
					} else 
					{
						isFail = true;
						StopCoroutine (DelayCheckInGround (col));
						StartCoroutine (PlayerDie ());
					}
					break;
				}
			case ModelID.DroneMode:
				{
					if (isGround) {
						temprz = this.transform.eulerAngles.z % 360;
						if (temprz > -30 && temprz < 0 || temprz > -360 && temprz < -330 || temprz > 0 && temprz < 30 || temprz > 330 && temprz < 360 || temprz == 0) {
							StopCoroutine (DelayCheckInGround (col));
							StartCoroutine (PlayNext ());
						} else {
							yield return new WaitForSeconds (0.15f);
							if (this.rb.velocity != Vector3.zero && this.rb.angularVelocity != Vector3.zero) {
								StopCoroutine (DelayCheckInGround (col));
								StartCoroutine (DelayCheckInGround (col));
							} else {
								temprz = this.transform.eulerAngles.z % 360;
								if (temprz > -30 && temprz < 0 || temprz > -360 && temprz < -330 || temprz > 0 && temprz < 30 || temprz > 330 && temprz < 360 || temprz == 0) {
									StopCoroutine (DelayCheckInGround (col));
									StartCoroutine (PlayNext ());
								} else {
									isFail = true;
									StopCoroutine (DelayCheckInGround (col));
									StartCoroutine (PlayerDie ());
								}
							}
						}
					} else {
						isFail = true;
						StopCoroutine (DelayCheckInGround (col));
						StartCoroutine (PlayerDie ());
					}
					break;
				}
			case ModelID.TableMode:
				{
					if (isGround) {
						temprz = this.transform.eulerAngles.z % 360;
						if (temprz > -30 && temprz < 0 || temprz > -360 && temprz < -330 || temprz > 0 && temprz < 30 || temprz > 330 && temprz < 360 || temprz == 0) {
							StopCoroutine (DelayCheckInGround (col));
							StartCoroutine (PlayNext ());
						} else {
							yield return new WaitForSeconds (0.15f);
							if (this.rb.velocity != Vector3.zero && this.rb.angularVelocity != Vector3.zero) {
								StopCoroutine (DelayCheckInGround (col));
								StartCoroutine (DelayCheckInGround (col));
							} else {
								temprz = this.transform.eulerAngles.z % 360;
								if (temprz > -30 && temprz < 0 || temprz > -360 && temprz < -330 || temprz > 0 && temprz < 30 || temprz > 330 && temprz < 360 || temprz == 0) {
									StopCoroutine (DelayCheckInGround (col));
									StartCoroutine (PlayNext ());
								} else {
									isFail = true;
									StopCoroutine (DelayCheckInGround (col));
									StartCoroutine (PlayerDie ());
								}
							}
						}
					} else {
						isFail = true;
						StopCoroutine (DelayCheckInGround (col));
						StartCoroutine (PlayerDie ());
					}
					break;
				}
			}
		}
	}

	/// <summary>
	/// Runs the fail outcome when isFail is set. It marks the bottle EndFalse and the camera Fail,
	/// hides the effect and shows the fail animation. After 1 s it records the death, counts the
	/// try and fills in the result text. If isFail is clear, it hands over to PlayNext.
	/// </summary>
	IEnumerator PlayerDie()
	{
		if (isFail) {
			AddForceForObject.instance.sttBot = StatusBottle.EndFalse;
			CameraFollow.instance.sttCam = StatusCamera.Fail;
			patical.active = false;
			GameController.instance.ShowAnimFail ();
			if (musicfail == false) {
				musicfail = true;
				MusicBackGround.Instance.PlaySound (MusicBackGround.Instance._fail);
			}

			// The death state, tries and text are set only after this 1 s wait, so the fail
			// animation starts first.
			yield return new WaitForSeconds (1f);

			GameController.instance.isDie = GameOver.Die;
			if (isAddTries == false) {
				// In ChallengeMode, the counted fail that brings Tries to 30 resets the Challenge
				// entry in Modes to level 1 with no tries. Because PlayNext keeps Tries in
				// ChallengeMode, the 30 counts across all levels of a run.
				GameController.instance.model.Tries++;
				if (InitializeGame.Instance._gameMode.ModesReal == ModelID.ChallengeMode && GameController.instance.model.Tries == 30) {
					ModesDetail challenge = InitializeGame.Instance._gameMode.Modes.Find (c => c.ModesID == ModelID.ChallengeMode);
					challenge.Level = 1;
					challenge.Tries = 0;
				}
				isAddTries = true;
			}

			// For example, Flip 7 and CountBottle 2 give "7/100 Flip".
			GameController.instance.txtScore.text = InitializeGame.Instance._gameMode.Flip + "/" + (InitializeGame.Instance._gameMode.CountBottle * 50) + " Flip";
			// With isLevel set, the text shows the level number. ChallengeMode and the other modes
			// show Score only once it is nonzero and keep the earlier text otherwise.
			// ChallengeMode shows tries out of 30, and the other non-level modes hide the tries
			// text.
			if (GameController.instance.model.isLevel) {
				GameController.instance.txtIsLevel.text = "LEVEL";
				GameController.instance.txtHieghtScore.text = GameController.instance.model.Level + "";
				GameController.instance.txtTries.text = "TRIES " + GameController.instance.model.Tries;
			} else if (InitializeGame.Instance._gameMode.ModesReal == ModelID.ChallengeMode) {
				if (GameController.instance.Score != 0) {
					GameController.instance.txtIsLevel.text = "SCORE";
					GameController.instance.txtHieghtScore.text = GameController.instance.Score + "";
				}
				GameController.instance.txtTries.text = "TRIES " + GameController.instance.model.Tries + "/30";
			} else {
				if (GameController.instance.Score != 0) {
					GameController.instance.txtIsLevel.text = "SCORE";
					GameController.instance.txtHieghtScore.text = GameController.instance.Score + "";
				}
				GameController.instance.txtTries.enabled = false;
				GameController.instance.txtTries.text = "TRIES " + GameController.instance.model.Tries;
			}
			StopCoroutine (PlayerDie ());
		}
		else
		{
			// With no fail recorded, a call here becomes a win check instead.
			StopCoroutine (PlayerDie ());
			StartCoroutine (PlayNext ());
		}
	}

	/// <summary>
	/// Runs the win outcome once per landing. It stands the bottle upright, saves this throw on the
	/// map data, advances by mode, adds score, plays the effect and sound, updates the text, and
	/// then re-arms its latches through returnIsAddScore. If isFail is set, it hands over to
	/// PlayerDie instead.
	/// </summary>
	IEnumerator PlayNext()
	{
		if (isFail == false)
		{
			Debug.Log (isWin + " " + "time: " + Time.time + "  "+ "win2");
			if (isWin == false) {
				isWin = true;

					// Snaps the bottle upright before the camera switches to its end state.
					transform.rotation = Quaternion.identity;
					// A zero-second wait still suspends the coroutine until a later frame, so the
					// rest runs after the new rotation is in place.
					yield return new WaitForSeconds (0f);


					// Camera End and isDie Win mark the outcome for CameraFollow and
					// GameController.
					CameraFollow.instance.sttCam = StatusCamera.End;
				GameController.instance.isDie = GameOver.Win;
				if(GameController.instance.checkLoopMap)
				{
				targetMapID = GameController.instance.model.Level % 220;
				targetMapID++;
				}else 	targetMapID = GameController.instance.model.Level;
				// Saves this throw's two force vectors on the map entry with ID targetMapID - 1. For
				// example, level 5 with looping off writes to entry 4. That entry must exist in
				// MapInfo.
				GameController.instance.model.MapInfo.Find (c => c.ID == (targetMapID - 1)).vector1X = AddForceForObject.instance.vector1.x;
				GameController.instance.model.MapInfo.Find (c => c.ID == (targetMapID - 1)).vector1Y = AddForceForObject.instance.vector1.y;
				GameController.instance.model.MapInfo.Find (c => c.ID == (targetMapID - 1)).vector1Z = AddForceForObject.instance.vector1.z;
				GameController.instance.model.MapInfo.Find (c => c.ID == (targetMapID - 1)).vector2X = AddForceForObject.instance.vector2.x;
				GameController.instance.model.MapInfo.Find (c => c.ID == (targetMapID - 1)).vector2Y = AddForceForObject.instance.vector2.y;
				GameController.instance.model.MapInfo.Find (c => c.ID == (targetMapID - 1)).vector2Z = AddForceForObject.instance.vector2.z;


				// Only the first win on a map copies ListTempTG into its ListTemp and marks it
				// won. Later wins keep that first list and leave ListTempTG as it is.
				if (GameController.instance.model.MapInfo.Find (c => c.ID == (targetMapID - 1)).IsWinThisLevel == false) {
					GameController.instance.model.MapInfo.Find (c => c.ID == (targetMapID - 1)).ListTemp = new List<TempBottle> ();
					// The entries are copied into a new list, so clearing ListTempTG afterwards
					// leaves the saved entries in place.
					for (int i = 0; i < AddForceForObject.instance.ListTempTG.Count; i++) {
						GameController.instance.model.MapInfo.Find (c => c.ID == (targetMapID - 1)).ListTemp.Add (AddForceForObject.instance.ListTempTG [i]);
					}
					GameController.instance.model.MapInfo.Find (c => c.ID == (targetMapID - 1)).IsWinThisLevel = true;
					AddForceForObject.instance.ListTempTG.Clear ();
				}

				// ChallengeMode keeps Tries across wins so that the 30-try limit in PlayerDie
				// spans the whole run; the other modes start each level at zero.
				if (InitializeGame.Instance._gameMode.ModesReal != ModelID.ChallengeMode) {
					GameController.instance.model.Tries = 0;
				}

					
					// Level, Impossible, Zenmode, SpaceMode, ChallengeMode and CityMode advance
					// Level, load the next map and count a flip. EndLess, FreeMode, DroneMode and
					// TableMode count a flip and keep the same map. Every case sets EndTrue, then
					// isPlayAgain and Start, leaving the bottle ready to throw. A mode that is not
					// listed changes none of these.
					switch (InitializeGame.Instance._gameMode.ModesReal) {
					case ModelID.Level:
						{
							// Level is raised before the next target is computed. So level 5 with
							// looping off loads map ID 6, and with looping on, level 219 becoming
							// 220 loads map 1.
							GameController.instance.model.Level++;
							InitializeGame.Instance._gameMode.Flip++;
							AddForceForObject.instance.sttBot = StatusBottle.EndTrue;

							MapInfo next;
				if (GameController.instance.checkLoopMap)
				{
					targetMapID = GameController.instance.model.Level % 220;
					targetMapID++;
				}else 	targetMapID = GameController.instance.model.Level;
				// Find returns null when no map has that ID, and CreateMapNew then receives null.
				next = GameController.instance.model.MapInfo.Find (c => c.ID == (targetMapID));
							InitializeGame.Instance.CreateMapNew (next);
				
				AddForceForObject.instance.isPlayAgain = true;

				AddForceForObject.instance.sttBot = StatusBottle.Start;
						break;
					}
				case ModelID.Impossible:
					{
						GameController.instance.model.Level++;
						InitializeGame.Instance._gameMode.Flip++;
						AddForceForObject.instance.sttBot = StatusBottle.EndTrue;

						MapInfo next;
						if (GameController.instance.checkLoopMap)
						{
							targetMapID = GameController.instance.model.Level % 220;
							targetMapID++;
						}else 	targetMapID = GameController.instance.model.Level;
						next = GameController.instance.model.MapInfo.Find (c => c.ID == (targetMapID));
						InitializeGame.Instance.CreateMapNew (next);

						AddForceForObject.instance.isPlayAgain = true;

						AddForceForObject.instance.sttBot = StatusBottle.Start;
						break;
					}
					case ModelID.Zenmode:
						{
							GameController.instance.model.Level++;
							InitializeGame.Instance._gameMode.Flip++;
							AddForceForObject.instance.sttBot = StatusBottle.EndTrue;

							MapInfo next;
							if (GameController.instance.checkLoopMap)
							{
								targetMapID = GameController.instance.model.Level % 220;
								targetMapID++;
							}else 	targetMapID = GameController.instance.model.Level;
							next = GameController.instance.model.MapInfo.Find (c => c.ID == (targetMapID));
							InitializeGame.Instance.CreateMapNew (next);
							AddForceForObject.instance.isPlayAgain = true;

							AddForceForObject.instance.sttBot = StatusBottle.Start;
					break;
				}
			case ModelID.SpaceMode:
				{
					GameController.instance.model.Level++;
					InitializeGame.Instance._gameMode.Flip++;
					AddForceForObject.instance.sttBot = StatusBottle.EndTrue;
					MapInfo next;
						if (GameController.instance.checkLoopMap)
						{
							targetMapID = GameController.instance.model.Level % 220;
							targetMapID++;
						}else 	targetMapID = GameController.instance.model.Level;
					next = GameController.instance.model.MapInfo.Find (c => c.ID == (targetMapID));
					InitializeGame.Instance.CreateMapNew (next);
					AddForceForObject.instance.isPlayAgain = true;

					AddForceForObject.instance.sttBot = StatusBottle.Start;
					break;
				}
			case ModelID.ChallengeMode:
				{
					GameController.instance.model.Level++;
					InitializeGame.Instance._gameMode.Flip++;
					AddForceForObject.instance.sttBot = StatusBottle.EndTrue;
					MapInfo next;
						if (GameController.instance.checkLoopMap)
						{
							targetMapID = GameController.instance.model.Level % 220;
							targetMapID++;
						}else 	targetMapID = GameController.instance.model.Level;
					next = GameController.instance.model.MapInfo.Find (c => c.ID == (targetMapID));
					InitializeGame.Instance.CreateMapNew (next);
					AddForceForObject.instance.isPlayAgain = true;

					AddForceForObject.instance.sttBot = StatusBottle.Start;
					break;
				}
			case ModelID.CityMode:
				{
					GameController.instance.model.Level++;
					InitializeGame.Instance._gameMode.Flip++;
					AddForceForObject.instance.sttBot = StatusBottle.EndTrue;

					MapInfo next;
						if (GameController.instance.checkLoopMap)
						{
							targetMapID = GameController.instance.model.Level % 220;
							targetMapID++;
						}else 	targetMapID = GameController.instance.model.Level;
					next = GameController.instance.model.MapInfo.Find (c => c.ID == (targetMapID));
					InitializeGame.Instance.CreateMapNew (next);
					AddForceForObject.instance.isPlayAgain = true;

					AddForceForObject.instance.sttBot = StatusBottle.Start;

					// Only a CityMode win writes the saved wind back; a CityMode fail leaves it at
					// zero in this class.
					WindController.instance.windStrength = savedWindStrength;
					break;
				}
			case ModelID.EndLess:
				{
					// Uses the same EndTrue then Start sequence as the level modes, but Level and
					// the map stay the same, so the next throw is onto the current platform.
					AddForceForObject.instance.sttBot = StatusBottle.EndTrue;
					AddForceForObject.instance.isPlayAgain = true;

					AddForceForObject.instance.sttBot = StatusBottle.Start;

					InitializeGame.Instance._gameMode.Flip++;
					break;
				}
			case ModelID.FreeMode:
				{
					AddForceForObject.instance.sttBot = StatusBottle.EndTrue;
					AddForceForObject.instance.isPlayAgain = true;

					AddForceForObject.instance.sttBot = StatusBottle.Start;

					InitializeGame.Instance._gameMode.Flip++;
					break;
				}
			case ModelID.DroneMode:
				{
					AddForceForObject.instance.sttBot = StatusBottle.EndTrue;
					AddForceForObject.instance.isPlayAgain = true;

					AddForceForObject.instance.sttBot = StatusBottle.Start;

					InitializeGame.Instance._gameMode.Flip++;
					break;
				}
			case ModelID.TableMode:
				{
					AddForceForObject.instance.sttBot = StatusBottle.EndTrue;
					AddForceForObject.instance.isPlayAgain = true;

					AddForceForObject.instance.sttBot = StatusBottle.Start;

					InitializeGame.Instance._gameMode.Flip++;
					break;
				}
				
				}

				// Adds score once per win. In Challenge mode the score is the number of levels
				// cleared, the already advanced level less one, so clearing level 4 gives 4.
				if (isAddScore == false) {

					GameController.instance.Score++;
					if (InitializeGame.Instance._gameMode.ModesReal == ModelID.ChallengeMode) {
						GameController.instance.Score = GameController.instance.model.Level - 1;

					}
					// The high score follows Score upward only; nothing here lowers it.
					if (GameController.instance.Score > GameController.instance.model.HightScore) {
						GameController.instance.model.HightScore = GameController.instance.Score;
					}
					isAddScore = true;
				}

					// Turning the effect off and on again re-enables it when it is still active
					// from an earlier win, instead of leaving it unchanged.
					if (patical.active == true) {
						patical.SetActive (false);
						patical.SetActive (true);
					} else {
						patical.SetActive (true);
					}
					MusicBackGround.Instance.PlaySound (MusicBackGround.Instance._win);
					GameController.instance.ShowAnimWin ();
					// DroneMode moves the bottle back to a fixed start position after 1 s, and the
					// text below waits for it.
					if (InitializeGame.Instance._gameMode.ModesReal == ModelID.DroneMode) {
						yield return new WaitForSeconds (1f);
						gameObject.transform.position = new Vector3 (0.09f, 3.73f, 0.5f);
					}
				// Uses the same text layout as PlayerDie, except that ChallengeMode shows Level -
				// 1, the count of cleared levels, which matches Score. For example, after clearing
				// level 4, Level is 5 and the text reads 4.
				GameController.instance.txtScore.text = InitializeGame.Instance._gameMode.Flip + "/" + (InitializeGame.Instance._gameMode.CountBottle * 50) + " Flip";
				if (GameController.instance.model.isLevel) {
					GameController.instance.txtIsLevel.text = "LEVEL";
					GameController.instance.txtHieghtScore.text = GameController.instance.model.Level + "";
					GameController.instance.txtTries.text = "TRIES " + GameController.instance.model.Tries;
				} else if (InitializeGame.Instance._gameMode.ModesReal == ModelID.ChallengeMode) {
					if (GameController.instance.Score != 0) {
						GameController.instance.txtIsLevel.text = "SCORE";
						GameController.instance.txtHieghtScore.text = (GameController.instance.model.Level - 1)+ "";
					}
					GameController.instance.txtTries.text = "TRIES " + GameController.instance.model.Tries + "/30";
				} else {
					if (GameController.instance.Score != 0) {
						GameController.instance.txtIsLevel.text = "SCORE";
						GameController.instance.txtHieghtScore.text = GameController.instance.Score + "";
					}
					GameController.instance.txtTries.enabled = false;
					GameController.instance.txtTries.text = "TRIES " + GameController.instance.model.Tries;
				}
				StopCoroutine (PlayNext ());
				// Started last, so the latches stay set through the text update and for 0.5 s
				// after it.
				StartCoroutine (returnIsAddScore ());
			}
		} else {
			// A fail recorded before this run started sends it to the fail outcome instead.
			StopCoroutine (PlayNext ());
			StartCoroutine (PlayerDie ());
		}
	}

	/// <summary>
	/// Re-arms isWin and isAddScore 0.5 s after a win.
	/// </summary>
	IEnumerator returnIsAddScore()
	{
		yield return new WaitForSeconds(0.5f);
		isWin = false;
		isAddScore = false;
		StopCoroutine (returnIsAddScore ());
	}
}
