/*
 * Runs a four-step track-placement sequence for two setups chosen from PlayerPrefs: level 5 in
 * environment 1 uses the city arrays, and level 3 in environment 2 uses the desert arrays. The
 * static index i marks the current step. Start shows the first blinking marker and hit check. When
 * RightTrailStatus is raised to 1, FixedUpdate places the track for step i, hides its marker,
 * advances i and schedules NextRailTrackOn two seconds later to show the next one. Update watches
 * the TowCameraStatus and UpDownRailTrack.UpTs flags to play the tow truck camera and reset the
 * cylinder and hook, and timed Invoke chains after the last step set
 * GameManager.LevelCompleteStatus.
 */
using UnityEngine;
using UnityEngine.UI;

public class Level5 : MonoBehaviour {

public GameObject[] Blink;
public GameObject[] DesertBlink;
public  GameObject[] Hitcheck;
public GameObject[] DesertHitcheck;
public GameObject cameraRound;

public GameObject[] TrailTrack;
public GameObject[] DesertTrailTrack;
public GameObject Blink1City;
public GameObject Blink2City;
public GameObject Blink2Desert;
public GameObject Blink1Desert;

/// <summary>
/// Current step, from 0 to 4. Because it is static it persists beyond this instance, so Start
/// resets it along with the other static flags.
/// </summary>
public static int i;
/// <summary>
/// Counts placements alongside i and indexes the hit-check arrays in NextRailTrackOn; both are
/// incremented together, so they stay equal.
/// </summary>
private int rightT;
public static int TowCameraStatus;
public GameObject[] TruckTrack;
public GameObject TowTruckCamera;
public GameObject LiftTrailTrack;
public static int LiftControlTrue;
public GameObject stoppingPoint2;
public GameObject TowTruckCylinder;
public GameObject TowTruckCylndrPos;
public GameObject firstSTopTruck;
public GameObject cube;
public GameObject liftcontrol;

public GameObject extraMoveButton;
public GameObject LargeBlock;
public GameObject stopingpoint;
public GameObject hook;
public GameObject hookPos;
public GameObject hookPos2;
public GameObject hockPosTop;
public GameObject hookTopSide;
public GameObject Blackwire;

/// <summary>
/// Setting this to 1 requests one placement; FixedUpdate handles it and clears it back to 0.
/// </summary>
public static int RightTrailStatus = 0;


	// Use this for initialization
	void Start () 
	{
	LiftControlTrue = 0;
		i = 0;
		TowCameraStatus = 0;
       rightT = 0;
		RightTrailStatus = 0;

		// Only these two PlayerPrefs combinations show a first marker here.
		if (PlayerPrefs.GetInt ("Level") == 5 && PlayerPrefs.GetInt ("Environment") == 1) {
			TowTruckCylinder.transform.position=TowTruckCylndrPos.transform.position;
			TowTruckCylinder.transform.rotation=TowTruckCylndrPos.transform.rotation;
			
			Blink[i].gameObject.SetActive (true);
			extraMoveButton.gameObject.SetActive(false);
			Hitcheck[i].gameObject.SetActive (true);
		}
		if (PlayerPrefs.GetInt ("Level") == 3 && PlayerPrefs.GetInt ("Environment") == 2) {
			print ("abss");
			extraMoveButton.gameObject.SetActive(false);
			DesertBlink[i].gameObject.SetActive (true);
			DesertHitcheck[i].gameObject.SetActive (true);
		}
	
	}
	

	// Update is called once per frame
	void Update () 
	{
		// One-shot flag: clearing it after the camera starts keeps the camera from being restarted
		// every frame.
		if(TowCameraStatus == 1){
			LiftControlTrue = 1;
			liftcontrol.gameObject.SetActive(true);
			cube.gameObject.SetActive(false);
			TowTruckCameraControl();
			TowCameraStatus = 0;
		}
		// FixedUpdate sets UpTs to 1 after each placement; when it is 2, the cylinder and hook are
		// reset and the flag is cleared.
		if (UpDownRailTrack.UpTs == 2) {
			StartingCylinderPos();
			UpDownRailTrack.UpTs=0;
		}
	}
	
	void FixedUpdate()
	{
		if (RightTrailStatus == 1) {
						// Any level other than 3 takes the city branch below, so the level 5 setup
						// uses the TrailTrack, Blink and Hitcheck arrays.
						if (PlayerPrefs.GetInt ("Level") == 3) {
								if (PlayerPrefs.GetInt ("Environment") == 2) {
										DesertTrailTrack [i].gameObject.SetActive (true);
										DesertBlink [i].gameObject.SetActive (false);
										DesertHitcheck [i].gameObject.SetActive (false);
										LiftTrailTrack.gameObject.SetActive (false);
										TruckTrack [i].gameObject.SetActive (false);
										LargeBlock.gameObject.SetActive (false);
										// The extra move button is offered when placing steps 0
										// and 2.
										if (i == 0 || i == 2) {
												extraMoveButton.gameObject.SetActive (true);
										}
										liftcontrol.gameObject.SetActive (false);
										UpDownRailTrack.down = 2;
										UpDownRailTrack.UpTs = 1;
					
										// i advances before the checks below, so they test the
										// step just reached. For example, placing step 1 makes i
										// 2, which switches to the second desert marker and
										// replays the camera.
										i = i + 1;
										rightT = rightT + 1;
										// When i reaches 4 no further marker is scheduled; the
										// ending chain starts one second later instead.
										if (i < 4) {
												Invoke ("NextRailTrackOn", 2f);
										}
										if (i == 2) {
												Blink2Desert.gameObject.SetActive (true);
												Blink1Desert.gameObject.SetActive (false);
												print ("i" + i);
												againStart ();
												stoppingPoint2.gameObject.SetActive (false);
										}
										if (i == 4) {
												againStart ();
												Invoke ("cameraMoveON", 1f);
										}
								}
						} else {
								TrailTrack [i].gameObject.SetActive (true);
								Blink [i].gameObject.SetActive (false);
								Hitcheck [i].gameObject.SetActive (false);
								LiftTrailTrack.gameObject.SetActive (false);
								TruckTrack [i].gameObject.SetActive (false);
								LargeBlock.gameObject.SetActive (false);
								if (i == 0 || i == 2) {
										extraMoveButton.gameObject.SetActive (true);
								}
								liftcontrol.gameObject.SetActive (false);
								UpDownRailTrack.down = 2;
								UpDownRailTrack.UpTs = 1;
			
								i = i + 1;
								rightT = rightT + 1;
								// This is scheduled even when i becomes 4; NextRailTrackOn then
								// takes its else branch and schedules LevelCompleteStatus after 5
								// seconds.
								Invoke ("NextRailTrackOn", 2f);
								if (i == 2 || i == 4) {
										Blink2City.gameObject.SetActive (true);
										Blink1City.gameObject.SetActive (false);
										print ("i" + i);
										againStart ();
										stopingpoint.gameObject.SetActive (false);
									}
							}
				// Cleared on every pass, so each request places at most one track.
				RightTrailStatus = 0;
		
		}
	}

	/// <summary>
	/// Timeline from this call: TraimMove at 8 s, CameraStops at 20 s, TrainStop at 25 s (8 + 17),
	/// and LevelCompleteStatus at 30 s (8 + 22).
	/// </summary>
	void cameraMoveON(){
		TimeControl.StopLevelTime=0;
			PlayerPrefs.SetInt("Level11",1);
		Invoke("CameraStops",20f);
		Invoke("TraimMove",8f);
		cameraRound.gameObject.SetActive(true);
	}
	void TraimMove(){
		Invoke("LevelCompleteStatus",22f);
		TrainMove.drive=3;
		Invoke("TrainStop",17);
	}
	void CameraStops(){
		cameraRound.gameObject.SetActive(false);
	}
	void TrainStop(){
		TrainMove.drive=0;
	}
	/// <summary>
	/// Hook position depends on the step: when i is 1 or 3 it goes to hookPos, when i is 2 or 4 to
	/// hookPos2, and at 0 it stays where it is.
	/// </summary>
	void StartingCylinderPos(){
		Blackwire.gameObject.SetActive(false);
		
		TowTruckCylinder.transform.position=TowTruckCylndrPos.transform.position;
		TowTruckCylinder.transform.rotation=TowTruckCylndrPos.transform.rotation;

		
		if(i==1 || i==3){
		hook.transform.position=hookPos.transform.position;
		}
		if(i==2 || i==4){
			hook.transform.position=hookPos2.transform.position;
		}
		hookTopSide.transform.position=hockPosTop.transform.position;
		// After the last step the lift control and lift track stay hidden.
		if(i<4){
			liftcontrol.gameObject.SetActive (true);
			LiftTrailTrack.gameObject.SetActive(true);
		}
	}

	void StopCylinder(){
	LiftTrailTrack.gameObject.SetActive(true);
		TowTruckCylinder.gameObject.GetComponent<Animation> ().Stop ();
		TowTruckCylinder.gameObject.GetComponent<Animation> ().enabled = false;
	}
	
	/// <summary>
	/// Runs 2 seconds after a placement. Because rightT equals i, both arrays reveal the same step.
	/// </summary>
	void NextRailTrackOn(){
		if (i < 4) {
						if (PlayerPrefs.GetInt ("Level") == 3 && PlayerPrefs.GetInt ("Environment") == 2) {
								DesertBlink [i].gameObject.SetActive (true);
								DesertHitcheck [rightT].gameObject.SetActive (true);
						} else {
								Blink [i].gameObject.SetActive (true);
								Hitcheck [rightT].gameObject.SetActive (true);
						}
				} else {
						LiftTrailTrack.gameObject.SetActive (false);
						Invoke ("LevelCompleteStatus", 5);
				}
	}




	public void TowTruckCameraControl(){
		TowTruckCamera.gameObject.SetActive(true);
		TowTruckCamera.gameObject.GetComponent<Animator> ().enabled = true;

		Invoke ("ComeraStop", 5);
	}
	void LevelCompleteStatus()
	{
		// Only level 5 in environment 1 stores the Level8 key, but the completion flag is set in
		// every case.
		if (PlayerPrefs.GetInt ("Level") == 5 && PlayerPrefs.GetInt ("Environment") == 1) {
						PlayerPrefs.SetInt ("Level8", 1);
				}
		GameManager.LevelCompleteStatus=1;
	}
	void  ComeraStop()
	{
		TowTruckCamera.gameObject.GetComponent<Animator> ().enabled = false;
	}
	/// <summary>
	/// Replays the tow truck camera animation, then disables and hides the camera after 6 seconds.
	/// </summary>
	void againStart()
	{
		TowTruckCamera.gameObject.GetComponent<Animator> ().enabled = true;
		Invoke ("ComeraStopComplete2", 6);
	}
	void ComeraStopComplete2()
	{
		TowTruckCamera.gameObject.GetComponent<Animator> ().enabled = false;
		TowTruckCamera.gameObject.SetActive(false);
	}

	/// <summary>
	/// Button handler: it shows LargeBlock and hides itself, and the next placement in FixedUpdate
	/// hides LargeBlock again.
	/// </summary>
	public void ExtraMoveButton(){
		LargeBlock.gameObject.SetActive(true);
		extraMoveButton.gameObject.SetActive(false);
		HookForward.moveExtra = 1;
	}
}
