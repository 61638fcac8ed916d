/*
 * Drives a Unity main-menu scene: a sound toggle, a short intro animation, mission and level
 * panels gated by saved progress, an exit confirmation and the launch of the game scene. Progress
 * lives in PlayerPrefs. "Levelno" is read to decide what is unlocked, the mission buttons write
 * "Mission", and each level button combines that with its own slot to write "Level" before loading
 * scene 1. Start schedules a timed chain by name (DieHuman, then stop, then DieEle), and the flags
 * check and CheckEle make Update push the Man and walk the Elephant. The panels are plain
 * GameObjects swapped with SetActive, so each button hides one panel and shows the next.
 */
using UnityEngine;

public class MainMenu : MonoBehaviour {

	public GameObject SoundOn;
	public GameObject SoundOff;
	/// <summary>
	/// Static, so the choice survives scene loads within one run and any script can read it as
	/// MainMenu.Sound. It is not written to PlayerPrefs here, so it starts as true on each app
	/// launch.
	/// </summary>
	public static bool Sound = true;
	/// <summary>
	/// Set by DieEle. While it is true and the Elephant still exists, Update moves the Elephant
	/// forward each frame.
	/// </summary>
	private bool CheckEle;

	public GameObject Elephant;
	public GameObject Man;
	public GameObject blood;

	/// <summary>
	/// Start hides locks 0, 1 and 2 once Levelno reaches 9, 17 and 25, and enables the BoxCollider
	/// of buttons 0 and 1 at the first two thresholds.
	/// </summary>
	public GameObject[] Mission_Selection_Lock;
	public GameObject[] Mission_Selection_Btns;
	/// <summary>
	/// Seven slots are shared by all three missions. Each Mission*_Btn re-locks every slot before
	/// unlocking some, so indices 0 through 6 must exist in both level arrays.
	/// </summary>
	public GameObject[] Level_Selection_Btns;
	public GameObject[] Level_Selection_Lock;

	public GameObject Mission_Selection;
	public GameObject Level_Selection;
	public GameObject Exit;
	public GameObject MainMenu_Selection;

	public GameObject Adds;
	public GameObject AddsBanner;
	public GameObject Loadingscreen;

	/// <summary>
	/// Set by DieHuman. While it is true, Update pushes the Man backward each frame.
	/// </summary>
	private bool check;

	// Use this for initialization
	void Start () {
		// Sound is static and the icons are not, so they are set from it whenever the menu loads.
		SoundOn.SetActive(Sound);
		SoundOff.SetActive(!Sound);
		// GetInt returns 0 for a missing key, so a first launch stores 1 as the starting progress.
		// Every unlock check in this class reads this value.
		if(PlayerPrefs.GetInt("Levelno")==0)
		{
			PlayerPrefs.SetInt("Levelno",1);
		}
		// Starts the intro chain by method name. DieHuman runs at 2 s, stop 0.4 s later and DieEle
		// 1.5 s after that, and the Elephant is destroyed 4 s after DieEle. Renaming any of those
		// methods breaks the chain, because Invoke finds them by string.
		Invoke("DieHuman",2.0f);

		// Each threshold is checked on its own. For example, Levelno 20 passes both the 9 and 17
		// checks and clears locks 0 and 1, but not lock 2.
		if(PlayerPrefs.GetInt("Levelno")>=9)
		{
			Mission_Selection_Lock[0].SetActive(false);
			Mission_Selection_Btns[0].GetComponent<BoxCollider>().enabled = true;
		}
		if(PlayerPrefs.GetInt("Levelno")>=17)
		{
			Mission_Selection_Lock[1].SetActive(false);
			Mission_Selection_Btns[1].GetComponent<BoxCollider>().enabled=true;
		}
		if(PlayerPrefs.GetInt("Levelno")>=25)
		{
			Mission_Selection_Lock[2].SetActive(false);
		}
	}
	

	void Update(){

		// The force is scaled by Time.deltaTime, so the push per second stays about the same at
		// any frame rate. It stops having effect once stop makes the body kinematic, since
		// kinematic bodies ignore forces.
		if(Man != null && check){
			Man.GetComponent<Rigidbody>().AddForce(Vector3.back *  Time.deltaTime * 40);
		}

		// Destroyed objects compare equal to null in Unity, so this stops once Play_Btn, Exit_Btn
		// or the delayed Destroy in DieEle removes the Elephant. The print runs on every frame
		// while the Elephant moves.
		if (Elephant != null && CheckEle) {
			print("Mmove");
			Elephant.transform.Translate (Vector3.forward * Time.deltaTime * 1.5f);
		}
	}

	/// <summary>
	/// Switches from the main menu to the mission panel. Destroying the Elephant also ends its
	/// Update movement, and stop and DieEle then skip it through their null checks.
	/// </summary>
	public void Play_Btn()
	{
		Mission_Selection.SetActive(true);
		// Deactivates the GameObject this script sits on, which also halts its Update.
		gameObject.SetActive(false);
		if (Elephant != null) {
			Destroy (Elephant);
		}
	
	}
	/// <summary>
	/// Flips the static flag and shows exactly one of the two icons, the same pairing Start applies
	/// on load.
	/// </summary>
	public void Sound_Btn()
	{
		if(Sound == true)
		{
			Sound = false;
			SoundOn.SetActive(false);
			SoundOff.SetActive(true);
		}
		else if(Sound == false)
		{
			Sound = true;
			SoundOn.SetActive(true);
			SoundOff.SetActive(false);
		}
	}
	/// <summary>
	/// Both store buttons only hand a fixed URL to the platform. Nothing in this class checks or
	/// waits on the result.
	/// </summary>
	public void RateUs_Btn()
	{
		Application.OpenURL ("https://play.google.com/store/apps/details?id=com.example.app");
	}
	public void MoreGames_Btn()
	{
		Application.OpenURL ("https://play.google.com/store/apps/developer?id=Sample+Publisher");
	}

	/// <summary>
	/// Swaps the menu buttons for the exit confirmation panel, whose Quit_Yes and Quit_No handlers
	/// are below. It also calls ShowIntersitial on the component attached to Adds.
	/// </summary>
	public void Exit_Btn()
	{
		if (Elephant != null) {
			Destroy (Elephant);
		}
		Exit.SetActive(true);
		MainMenu_Selection.SetActive(false);
		Adds.GetComponent<AndroidAdMobBannerInterstitial>().ShowIntersitial();
	}

	/// <summary>
	/// First step of the intro chain. It detaches the Man, turns on gravity for its Rigidbody, sets
	/// check so Update starts pushing it, plays the legacy "die" clip and schedules stop.
	/// </summary>
	public void DieHuman()
	{
		if (Man != null) {
			// Unparenting lets physics move the Man in world space instead of the parent's
			// transform carrying it.
			Man.transform.parent = null;
			Man.GetComponent<Rigidbody> ().useGravity = true;
			check = true;
			Man.animation.Play ("die");
			Invoke ("stop", 0.4f);
		}
	}

	/// <summary>
	/// Second step of the chain. It idles the Elephant if it still exists, freezes the Man by
	/// making its Rigidbody kinematic (which also ends the effect of Update's AddForce), then
	/// schedules DieEle.
	/// </summary>
	public void stop()
	{
		if (Elephant != null) {
			Elephant.animation.Play ("idleLookAround");
		}
		Man.GetComponent<Rigidbody> ().isKinematic = true;

		Invoke ("DieEle", 1.5f);
	}

	/// <summary>
	/// Third step of the chain. It sets CheckEle so Update walks the Elephant forward, plays
	/// "amble" and schedules the Elephant's removal 4 s later. A delayed Destroy only queues the
	/// removal, so the animation call right after it still reaches a live object.
	/// </summary>
	public void DieEle()
	{
		CheckEle = true;
		if (Elephant != null) {
			Destroy (Elephant, 4f);
			Elephant.animation.Play ("amble");
		}
	}


	/// <summary>
	/// Opens level selection for mission 1, whose buttons map to levels 1 to 8. All seven slots are
	/// locked first because the same panel serves every mission and may still show another
	/// mission's unlocks.
	/// </summary>
	public void Mission1_Btn()
	{	
		Level_Selection_Lock[0].SetActive(true);
		Level_Selection_Lock[1].SetActive(true);
		Level_Selection_Lock[2].SetActive(true);
		Level_Selection_Lock[3].SetActive(true);
		Level_Selection_Lock[4].SetActive(true);
		Level_Selection_Lock[5].SetActive(true);
		Level_Selection_Lock[6].SetActive(true);
		Level_Selection_Btns[0].GetComponent<BoxCollider>().enabled = false;
		Level_Selection_Btns[1].GetComponent<BoxCollider>().enabled = false;
		Level_Selection_Btns[2].GetComponent<BoxCollider>().enabled = false;
		Level_Selection_Btns[3].GetComponent<BoxCollider>().enabled = false;
		Level_Selection_Btns[4].GetComponent<BoxCollider>().enabled = false;
		Level_Selection_Btns[5].GetComponent<BoxCollider>().enabled = false;
		Level_Selection_Btns[6].GetComponent<BoxCollider>().enabled = false;
		// Level_Btn1 to Level_Btn8 read this key to turn their slot into an absolute level number.
		PlayerPrefs.SetInt("Mission",1);
		Level_Selection.SetActive(true);
		gameObject.SetActive(false);

		// For Levelno n from 2 to 7, slots 0 through n-2 open; for example, Levelno 4 opens slots
		// 0, 1 and 2. Values 8 to 25 open all seven. Any other value, including the starting 1,
		// matches no case and leaves every slot locked.
		switch(PlayerPrefs.GetInt("Levelno"))
		{
		case 2: Level_Selection_Lock[0].SetActive(false);
			Level_Selection_Btns[0].GetComponent<BoxCollider>().enabled = true;
			break;
			
		case 3:Level_Selection_Lock[0].SetActive(false);
			   Level_Selection_Lock[1].SetActive(false);
			Level_Selection_Btns[0].GetComponent<BoxCollider>().enabled = true;
			Level_Selection_Btns[1].GetComponent<BoxCollider>().enabled= true;
			break;
		case 4:Level_Selection_Lock[0].SetActive(false);
			   Level_Selection_Lock[1].SetActive(false);
			   Level_Selection_Lock[2].SetActive(false);
			Level_Selection_Btns[0].GetComponent<BoxCollider>().enabled = true;
			Level_Selection_Btns[1].GetComponent<BoxCollider>().enabled= true;
			Level_Selection_Btns[2].GetComponent<BoxCollider>().enabled= true;
		
			break;
		case 5:Level_Selection_Lock[0].SetActive(false);
			   Level_Selection_Lock[1].SetActive(false);
			   Level_Selection_Lock[2].SetActive(false);
			   Level_Selection_Lock[3].SetActive(false);
			Level_Selection_Btns[0].GetComponent<BoxCollider>().enabled = true;
			Level_Selection_Btns[1].GetComponent<BoxCollider>().enabled= true;
			Level_Selection_Btns[2].GetComponent<BoxCollider>().enabled= true;
			Level_Selection_Btns[3].GetComponent<BoxCollider>().enabled= true;
			break;
		case 6:Level_Selection_Lock[0].SetActive(false);
			   Level_Selection_Lock[1].SetActive(false);
			   Level_Selection_Lock[2].SetActive(false);
			   Level_Selection_Lock[3].SetActive(false);
			   Level_Selection_Lock[4].SetActive(false);
			Level_Selection_Btns[0].GetComponent<BoxCollider>().enabled = true;
			Level_Selection_Btns[1].GetComponent<BoxCollider>().enabled= true;
			Level_Selection_Btns[2].GetComponent<BoxCollider>().enabled= true;
			Level_Selection_Btns[3].GetComponent<BoxCollider>().enabled= true;
			Level_Selection_Btns[4].GetComponent<BoxCollider>().enabled= true;
			break;
		case 7:Level_Selection_Lock[0].SetActive(false);
			   Level_Selection_Lock[1].SetActive(false);
			   Level_Selection_Lock[2].SetActive(false);
			   Level_Selection_Lock[3].SetActive(false);
			   Level_Selection_Lock[4].SetActive(false);
			   Level_Selection_Lock[5].SetActive(false);
			Level_Selection_Btns[0].GetComponent<BoxCollider>().enabled = true;
			Level_Selection_Btns[1].GetComponent<BoxCollider>().enabled= true;
			Level_Selection_Btns[2].GetComponent<BoxCollider>().enabled= true;
			Level_Selection_Btns[3].GetComponent<BoxCollider>().enabled= true;
			Level_Selection_Btns[4].GetComponent<BoxCollider>().enabled= true;
			Level_Selection_Btns[5].GetComponent<BoxCollider>().enabled= true;
			break;
		case 8:
		case 9:
		case 10:
		case 11:
		case 12:
		case 13:
		case 14:
		case 15:
		case 16:
		case 17:
		case 18:
		case 19:
		case 20:
		case 21:
		case 22:
		case 23:
		case 24:
		case 25:Level_Selection_Lock[0].SetActive(false);
			   Level_Selection_Lock[1].SetActive(false);
			   Level_Selection_Lock[2].SetActive(false);
			   Level_Selection_Lock[3].SetActive(false);
			   Level_Selection_Lock[4].SetActive(false);
			   Level_Selection_Lock[5].SetActive(false);
			   Level_Selection_Lock[6].SetActive(false);
			Level_Selection_Btns[0].GetComponent<BoxCollider>().enabled = true;
			Level_Selection_Btns[1].GetComponent<BoxCollider>().enabled= true;
			Level_Selection_Btns[2].GetComponent<BoxCollider>().enabled= true;
			Level_Selection_Btns[3].GetComponent<BoxCollider>().enabled= true;
			Level_Selection_Btns[4].GetComponent<BoxCollider>().enabled= true;
			Level_Selection_Btns[5].GetComponent<BoxCollider>().enabled= true;
			Level_Selection_Btns[6].GetComponent<BoxCollider>().enabled= true;
			break;

		}
	}

	/// <summary>
	/// Same pattern as Mission1_Btn, here for mission 2, whose level buttons map to levels 9 to 16.
	/// </summary>
	public void Mission2_Btn()
	{
		Level_Selection_Lock[0].SetActive(true);
		Level_Selection_Lock[1].SetActive(true);
		Level_Selection_Lock[2].SetActive(true);
		Level_Selection_Lock[3].SetActive(true);
		Level_Selection_Lock[4].SetActive(true);
		Level_Selection_Lock[5].SetActive(true);
		Level_Selection_Lock[6].SetActive(true);
		Level_Selection_Btns[0].GetComponent<BoxCollider>().enabled = false;
		Level_Selection_Btns[1].GetComponent<BoxCollider>().enabled = false;
		Level_Selection_Btns[2].GetComponent<BoxCollider>().enabled = false;
		Level_Selection_Btns[3].GetComponent<BoxCollider>().enabled = false;
		Level_Selection_Btns[4].GetComponent<BoxCollider>().enabled = false;
		Level_Selection_Btns[5].GetComponent<BoxCollider>().enabled = false;
		Level_Selection_Btns[6].GetComponent<BoxCollider>().enabled = false;
		PlayerPrefs.SetInt("Mission",2);
		Level_Selection.SetActive(true);
		gameObject.SetActive(false);
		
		// The ranges are offset by 8 from mission 1. Levelno n from 10 to 15 opens slots 0 through
		// n-10; for example, Levelno 12 opens slots 0, 1 and 2. Values 16 to 25 open all seven,
		// and 9 or below leaves all of them locked.
		switch(PlayerPrefs.GetInt("Levelno"))
		{
		case 10: Level_Selection_Lock[0].SetActive(false);
			Level_Selection_Btns[0].GetComponent<BoxCollider>().enabled = true;
			break;
			
		case 11:Level_Selection_Lock[0].SetActive(false);
			Level_Selection_Lock[1].SetActive(false);
			Level_Selection_Btns[0].GetComponent<BoxCollider>().enabled = true;
			Level_Selection_Btns[1].GetComponent<BoxCollider>().enabled= true;
			break;
		case 12:Level_Selection_Lock[0].SetActive(false);
			Level_Selection_Lock[1].SetActive(false);
			Level_Selection_Lock[2].SetActive(false);
			Level_Selection_Btns[0].GetComponent<BoxCollider>().enabled = true;
			Level_Selection_Btns[1].GetComponent<BoxCollider>().enabled= true;
			Level_Selection_Btns[2].GetComponent<BoxCollider>().enabled= true;
			
			break;
		case 13:Level_Selection_Lock[0].SetActive(false);
			Level_Selection_Lock[1].SetActive(false);
			Level_Selection_Lock[2].SetActive(false);
			Level_Selection_Lock[3].SetActive(false);
			Level_Selection_Btns[0].GetComponent<BoxCollider>().enabled = true;
			Level_Selection_Btns[1].GetComponent<BoxCollider>().enabled= true;
			Level_Selection_Btns[2].GetComponent<BoxCollider>().enabled= true;
			Level_Selection_Btns[3].GetComponent<BoxCollider>().enabled= true;
			break;
		case 14:Level_Selection_Lock[0].SetActive(false);
			Level_Selection_Lock[1].SetActive(false);
			Level_Selection_Lock[2].SetActive(false);
			Level_Selection_Lock[3].SetActive(false);
			Level_Selection_Lock[4].SetActive(false);
			Level_Selection_Btns[0].GetComponent<BoxCollider>().enabled = true;
			Level_Selection_Btns[1].GetComponent<BoxCollider>().enabled= true;
			Level_Selection_Btns[2].GetComponent<BoxCollider>().enabled= true;
			Level_Selection_Btns[3].GetComponent<BoxCollider>().enabled= true;
			Level_Selection_Btns[4].GetComponent<BoxCollider>().enabled= true;
			break;
		case 15:Level_Selection_Lock[0].SetActive(false);
			Level_Selection_Lock[1].SetActive(false);
			Level_Selection_Lock[2].SetActive(false);
			Level_Selection_Lock[3].SetActive(false);
			Level_Selection_Lock[4].SetActive(false);
			Level_Selection_Lock[5].SetActive(false);
			Level_Selection_Btns[0].GetComponent<BoxCollider>().enabled = true;
			Level_Selection_Btns[1].GetComponent<BoxCollider>().enabled= true;
			Level_Selection_Btns[2].GetComponent<BoxCollider>().enabled= true;
			Level_Selection_Btns[3].GetComponent<BoxCollider>().enabled= true;
			Level_Selection_Btns[4].GetComponent<BoxCollider>().enabled= true;
			Level_Selection_Btns[5].GetComponent<BoxCollider>().enabled= true;
			break;
		case 16:
		case 17:
		case 18:
		case 19:
		case 20:
		case 21:
		case 22:
		case 23:
		case 24:
		case 25:Level_Selection_Lock[0].SetActive(false);
			Level_Selection_Lock[1].SetActive(false);
			Level_Selection_Lock[2].SetActive(false);
			Level_Selection_Lock[3].SetActive(false);
			Level_Selection_Lock[4].SetActive(false);
			Level_Selection_Lock[5].SetActive(false);
			Level_Selection_Lock[6].SetActive(false);
			Level_Selection_Btns[0].GetComponent<BoxCollider>().enabled = true;
			Level_Selection_Btns[1].GetComponent<BoxCollider>().enabled= true;
			Level_Selection_Btns[2].GetComponent<BoxCollider>().enabled= true;
			Level_Selection_Btns[3].GetComponent<BoxCollider>().enabled= true;
			Level_Selection_Btns[4].GetComponent<BoxCollider>().enabled= true;
			Level_Selection_Btns[5].GetComponent<BoxCollider>().enabled= true;
			Level_Selection_Btns[6].GetComponent<BoxCollider>().enabled= true;
			break;
		}

	}

	/// <summary>
	/// Same pattern for mission 3, whose level buttons map to levels 17 to 24.
	/// </summary>
	public void Mission3_Btn()
	{
		Level_Selection_Lock[0].SetActive(true);
		Level_Selection_Lock[1].SetActive(true);
		Level_Selection_Lock[2].SetActive(true);
		Level_Selection_Lock[3].SetActive(true);
		Level_Selection_Lock[4].SetActive(true);
		Level_Selection_Lock[5].SetActive(true);
		Level_Selection_Lock[6].SetActive(true);
		Level_Selection_Btns[0].GetComponent<BoxCollider>().enabled = false;
		Level_Selection_Btns[1].GetComponent<BoxCollider>().enabled = false;
		Level_Selection_Btns[2].GetComponent<BoxCollider>().enabled = false;
		Level_Selection_Btns[3].GetComponent<BoxCollider>().enabled = false;
		Level_Selection_Btns[4].GetComponent<BoxCollider>().enabled = false;
		Level_Selection_Btns[5].GetComponent<BoxCollider>().enabled = false;
		Level_Selection_Btns[6].GetComponent<BoxCollider>().enabled = false;
		PlayerPrefs.SetInt("Mission",3);
		Level_Selection.SetActive(true);
		gameObject.SetActive(false);
		
		// Levelno n from 18 to 23 opens slots 0 through n-18; for example, Levelno 21 opens slots
		// 0 to 3. Values 24 and 25 open all seven, and anything outside 18 to 25 opens none.
		switch(PlayerPrefs.GetInt("Levelno"))
		{
		case 18: Level_Selection_Lock[0].SetActive(false);
			Level_Selection_Btns[0].GetComponent<BoxCollider>().enabled = true;
			break;
			
		case 19:Level_Selection_Lock[0].SetActive(false);
			Level_Selection_Lock[1].SetActive(false);
			Level_Selection_Btns[0].GetComponent<BoxCollider>().enabled = true;
			Level_Selection_Btns[1].GetComponent<BoxCollider>().enabled= true;
			break;
		case 20:Level_Selection_Lock[0].SetActive(false);
			Level_Selection_Lock[1].SetActive(false);
			Level_Selection_Lock[2].SetActive(false);
			Level_Selection_Btns[0].GetComponent<BoxCollider>().enabled = true;
			Level_Selection_Btns[1].GetComponent<BoxCollider>().enabled= true;
			Level_Selection_Btns[2].GetComponent<BoxCollider>().enabled= true;
			
			break;
		case 21:Level_Selection_Lock[0].SetActive(false);
			Level_Selection_Lock[1].SetActive(false);
			Level_Selection_Lock[2].SetActive(false);
			Level_Selection_Lock[3].SetActive(false);
			Level_Selection_Btns[0].GetComponent<BoxCollider>().enabled = true;
			Level_Selection_Btns[1].GetComponent<BoxCollider>().enabled= true;
			Level_Selection_Btns[2].GetComponent<BoxCollider>().enabled= true;
			Level_Selection_Btns[3].GetComponent<BoxCollider>().enabled= true;
			break;
		case 22:Level_Selection_Lock[0].SetActive(false);
			Level_Selection_Lock[1].SetActive(false);
			Level_Selection_Lock[2].SetActive(false);
			Level_Selection_Lock[3].SetActive(false);
			Level_Selection_Lock[4].SetActive(false);
			Level_Selection_Btns[0].GetComponent<BoxCollider>().enabled = true;
			Level_Selection_Btns[1].GetComponent<BoxCollider>().enabled= true;
			Level_Selection_Btns[2].GetComponent<BoxCollider>().enabled= true;
			Level_Selection_Btns[3].GetComponent<BoxCollider>().enabled= true;
			Level_Selection_Btns[4].GetComponent<BoxCollider>().enabled= true;
			break;
		case 23:Level_Selection_Lock[0].SetActive(false);
			Level_Selection_Lock[1].SetActive(false);
			Level_Selection_Lock[2].SetActive(false);
			Level_Selection_Lock[3].SetActive(false);
			Level_Selection_Lock[4].SetActive(false);
			Level_Selection_Lock[5].SetActive(false);
			Level_Selection_Btns[0].GetComponent<BoxCollider>().enabled = true;
			Level_Selection_Btns[1].GetComponent<BoxCollider>().enabled= true;
			Level_Selection_Btns[2].GetComponent<BoxCollider>().enabled= true;
			Level_Selection_Btns[3].GetComponent<BoxCollider>().enabled= true;
			Level_Selection_Btns[4].GetComponent<BoxCollider>().enabled= true;
			Level_Selection_Btns[5].GetComponent<BoxCollider>().enabled= true;
			break;
		case 24:
		case 25:Level_Selection_Lock[0].SetActive(false);
			Level_Selection_Lock[1].SetActive(false);
			Level_Selection_Lock[2].SetActive(false);
			Level_Selection_Lock[3].SetActive(false);
			Level_Selection_Lock[4].SetActive(false);
			Level_Selection_Lock[5].SetActive(false);
			Level_Selection_Lock[6].SetActive(false);
			Level_Selection_Btns[0].GetComponent<BoxCollider>().enabled = true;
			Level_Selection_Btns[1].GetComponent<BoxCollider>().enabled= true;
			Level_Selection_Btns[2].GetComponent<BoxCollider>().enabled= true;
			Level_Selection_Btns[3].GetComponent<BoxCollider>().enabled= true;
			Level_Selection_Btns[4].GetComponent<BoxCollider>().enabled= true;
			Level_Selection_Btns[5].GetComponent<BoxCollider>().enabled= true;
			Level_Selection_Btns[6].GetComponent<BoxCollider>().enabled= true;
			break;
		}
	}

	/// <summary>
	/// Each Level_BtnN stores Level = N + 8 × (Mission − 1); for example, button 3 in mission 2
	/// gives 3 + 8 = 11. If Mission is not 1, 2 or 3, every branch fails and Level keeps whatever
	/// value was saved before.
	/// </summary>
	public void Level_Btn1()
	{
		if(PlayerPrefs.GetInt("Mission")==1)
		{
		PlayerPrefs.SetInt("Level",1);
		}
		else if(PlayerPrefs.GetInt("Mission")==2)
		{
			PlayerPrefs.SetInt("Level",9);
		}
		else if(PlayerPrefs.GetInt("Mission")==3)
		{
			PlayerPrefs.SetInt("Level",17);
		}
		// Shows the loading overlay, calls for an interstitial, hides the banner through the
		// component on AddsBanner, then loads the scene at build index 1.
		Loadingscreen.SetActive(true);
		Adds.GetComponent<AndroidAdMobBannerInterstitial>().ShowIntersitial();
		AddsBanner.GetComponent<AndroidAdMobBanner>().HideBanner();
		Application.LoadLevel (1);

	}
	/// <summary>
	/// Same mapping as Level_Btn1 with N = 2, giving level 2, 10 or 18.
	/// </summary>
	public void Level_Btn2()
	{
		if(PlayerPrefs.GetInt("Mission")==1)
		{
			PlayerPrefs.SetInt("Level",2);
		}
		else if(PlayerPrefs.GetInt("Mission")==2)
		{
			PlayerPrefs.SetInt("Level",10);
		}
		else if(PlayerPrefs.GetInt("Mission")==3)
		{
			PlayerPrefs.SetInt("Level",18);
		}
		Loadingscreen.SetActive(true);
		Adds.GetComponent<AndroidAdMobBannerInterstitial>().ShowIntersitial();
		AddsBanner.GetComponent<AndroidAdMobBanner>().HideBanner();
		Application.LoadLevel (1);
	}
	/// <summary>
	/// Same mapping with N = 3, giving level 3, 11 or 19.
	/// </summary>
	public void Level_Btn3()
	{
		if(PlayerPrefs.GetInt("Mission")==1)
		{
			PlayerPrefs.SetInt("Level",3);
		}
		else if(PlayerPrefs.GetInt("Mission")==2)
		{
			PlayerPrefs.SetInt("Level",11);
		}
		else if(PlayerPrefs.GetInt("Mission")==3)
		{
			PlayerPrefs.SetInt("Level",19);
		}
		Loadingscreen.SetActive(true);
		Adds.GetComponent<AndroidAdMobBannerInterstitial>().ShowIntersitial();
		AddsBanner.GetComponent<AndroidAdMobBanner>().HideBanner();
		Application.LoadLevel (1);
	}
	/// <summary>
	/// Same mapping with N = 4, giving level 4, 12 or 20. The same four calls follow the level
	/// choice, in a different order.
	/// </summary>
	public void Level_Btn4()
	{
		if(PlayerPrefs.GetInt("Mission")==1)
		{
			PlayerPrefs.SetInt("Level",4);
		}
		else if(PlayerPrefs.GetInt("Mission")==2)
		{
			PlayerPrefs.SetInt("Level",12);
		}
		else if(PlayerPrefs.GetInt("Mission")==3)
		{
			PlayerPrefs.SetInt("Level",20);
		}
		Application.LoadLevel (1);
		Adds.GetComponent<AndroidAdMobBannerInterstitial>().ShowIntersitial();
		AddsBanner.GetComponent<AndroidAdMobBanner>().HideBanner();
		Loadingscreen.SetActive(true);
	}
	/// <summary>
	/// Same mapping with N = 5, giving level 5, 13 or 21.
	/// </summary>
	public void Level_Btn5()
	{
		if(PlayerPrefs.GetInt("Mission")==1)
		{
			PlayerPrefs.SetInt("Level",5);
		}
		else if(PlayerPrefs.GetInt("Mission")==2)
		{
			PlayerPrefs.SetInt("Level",13);
		}
		else if(PlayerPrefs.GetInt("Mission")==3)
		{
			PlayerPrefs.SetInt("Level",21);
		}
		Loadingscreen.SetActive(true);
		Adds.GetComponent<AndroidAdMobBannerInterstitial>().ShowIntersitial();
		AddsBanner.GetComponent<AndroidAdMobBanner>().HideBanner();
		Application.LoadLevel (1);
	}
	/// <summary>
	/// Same mapping with N = 6, giving level 6, 14 or 22.
	/// </summary>
	public void Level_Btn6()
	{
		if(PlayerPrefs.GetInt("Mission")==1)
		{
			PlayerPrefs.SetInt("Level",6);
		}
		else if(PlayerPrefs.GetInt("Mission")==2)
		{
			PlayerPrefs.SetInt("Level",14);
		}
		else if(PlayerPrefs.GetInt("Mission")==3)
		{
			PlayerPrefs.SetInt("Level",22);
		}
		Loadingscreen.SetActive(true);
		Adds.GetComponent<AndroidAdMobBannerInterstitial>().ShowIntersitial();
		AddsBanner.GetComponent<AndroidAdMobBanner>().HideBanner();
		Application.LoadLevel (1);
	}
	/// <summary>
	/// Same mapping with N = 7, giving level 7, 15 or 23.
	/// </summary>
	public void Level_Btn7()
	{
		if(PlayerPrefs.GetInt("Mission")==1)
		{
			PlayerPrefs.SetInt("Level",7);
		}
		else if(PlayerPrefs.GetInt("Mission")==2)
		{
			PlayerPrefs.SetInt("Level",15);
		}
		else if(PlayerPrefs.GetInt("Mission")==3)
		{
			PlayerPrefs.SetInt("Level",23);
		}
		Loadingscreen.SetActive(true);
		Adds.GetComponent<AndroidAdMobBannerInterstitial>().ShowIntersitial();
		AddsBanner.GetComponent<AndroidAdMobBanner>().HideBanner();
		Application.LoadLevel (1);
	}
	/// <summary>
	/// Same mapping with N = 8, giving level 8, 16 or 24.
	/// </summary>
	public void Level_Btn8()
	{
		if(PlayerPrefs.GetInt("Mission")==1)
		{
			PlayerPrefs.SetInt("Level",8);
		}
		else if(PlayerPrefs.GetInt("Mission")==2)
		{
			PlayerPrefs.SetInt("Level",16);
		}
		else if(PlayerPrefs.GetInt("Mission")==3)
		{
			PlayerPrefs.SetInt("Level",24);
		}
		Loadingscreen.SetActive(true);
		Adds.GetComponent<AndroidAdMobBannerInterstitial>().ShowIntersitial();
		AddsBanner.GetComponent<AndroidAdMobBanner>().HideBanner();
		Application.LoadLevel (1);
	}

	/// <summary>
	/// Confirms from the exit panel. Application.Quit has no effect when running in the editor.
	/// </summary>
	public void Quit_Yes()
	{
		Application.Quit();
	}
	/// <summary>
	/// Reverses Exit_Btn's panel swap. The Elephant destroyed there is not restored.
	/// </summary>
	public void Quit_No()
	{
		Exit.SetActive(false);
		MainMenu_Selection.SetActive(true);
	}
	/// <summary>
	/// Returns from the mission panel to the main menu buttons.
	/// </summary>
	public void Back_Mission()
	{
		Mission_Selection.SetActive(false);
		MainMenu_Selection.SetActive(true);
	}
	/// <summary>
	/// Returns from level selection to mission selection. The slot states set by the last
	/// Mission*_Btn stay until another mission button resets them.
	/// </summary>
	public void Back_Level()
	{
		Level_Selection.SetActive(false);
		Mission_Selection.SetActive(true);
	}
}
