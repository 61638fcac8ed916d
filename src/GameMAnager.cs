/*
 * Sets up a level from the saved Level value, spawns its animals on a timer, and shows the win and
 * loss screens. Start picks the spawn interval and agent speed for the level, then starts
 * Animal_Origins, which reschedules itself until SpawnPoints + 1 animals exist, each sent after
 * its own pet. Kill scripts raise Killed and call BeastKiller and GameComplete, while pet deaths
 * lower PetDie and lead to GameOver. Both end screens freeze time, and AddCheck limits the
 * interstitial to one showing per scene.
 */
using UnityEngine;

public class GameMAnager : MonoBehaviour {

	//Public variable decleration

		public GameObject PauseGUI;
		public GameObject Pausebtn;
		public GameObject GameOverGUI;
		public GameObject GameCompleteGUI;
		public GameObject GUI;
		public GameObject [] SpawnPoint;
		public GameObject [] Animals;
		public GameObject [] Pets;
		public GameObject Animal;
		public int Killed;
		public int PetDie;
		public UILabel Levelno;
	    public UILabel BeastKilled;

		public float Animal_OriginTime;
		public float Speed;
		public float Speed_Increaser;
		
		public int SpawnPoints;
		public int Check;
		public GameObject player;
		public GameObject RadarPic;
		public GameObject [] Life;
		public GameObject Adds; 

		private bool AddCheck;

	// Use this for initialization
	void Start () {
		Adds = GameObject.Find("Interstitial Ad");
		
		PetDie = 3;
		//Hanlding level scene. I set 40 levels in this game
		Levelno.text ="Level : " + PlayerPrefs.GetInt("Level");
		BeastKilled.text = "Beasts Killed : "+ Killed;
		player = GameObject.FindWithTag("Player");
		RadarPic = GameObject.Find("RadarImg");
		Pausebtn = GameObject.Find("Pause");
		Check = 1;
		Speed_Increaser = 2.0f;
		// The saved level must lie in 1..40, or nothing spawns. Each band adds 0.5 per step
		// counted from the band start: level 5 gives 2 + 5 × 0.5 = 4.5 and Speed 5.5, and level 11
		// gives 2 + 2 × 0.5 = 3 and Speed 4.
		for(int i = 1; i<=40;i++) {
			if(PlayerPrefs.GetInt("Level") == i) {
				if(i <= 10) {
					Animal_OriginTime = 15.0f;
					for(int j =1; j<=i ; j++) {

						Speed_Increaser = Speed_Increaser + 0.5f;
					}

				}else if(i > 10 && i <= 20) {
					Animal_OriginTime = 12.0f;
					for(int j = 10; j<=i ; j++) {
						Speed_Increaser = Speed_Increaser + 0.5f;
					}

				}else if(i > 20 && i<=30) {
					Animal_OriginTime = 9.0f;
					for(int j = 20; j<=i ; j++) {
						Speed_Increaser = Speed_Increaser + 0.5f;
					}

				}else if(i > 30 && i<=40) {
					Animal_OriginTime = 6.0f;
					for(int j = 30; j<=i ; j++) {
						Speed_Increaser = Speed_Increaser + 0.5f;
					}
				}
				Speed = 1.0f+Speed_Increaser;
				SpawnPoints = i;
				//Called when level is loaded 
				Animal_Origins();

			}
		}

	}
	
	// Update is called once per frame
	void Update () {
		

	}

	void Animal_Origins () {
		// Check runs from 1 to SpawnPoints + 1, so level 3 spawns four animals and needs
		// Pets[0..3]. Integer Random.Range excludes its upper bound, so only Animals[0..6] and the
		// first SpawnPoints spawn points are picked.
		if(Check <= SpawnPoints+1) {
			Animal = Instantiate(Animals[Random.Range(0,7)],SpawnPoint[Random.Range(0,SpawnPoints)].transform.position,Quaternion.identity)as GameObject;
			Animal.GetComponent<NavMeshAgent>().speed = Speed;
			Animal.GetComponent<Animal_Attack>().Target = Pets[Check-1];
			Check++;
			Invoke("Animal_Origins",Animal_OriginTime);
		}
	}

	//Game complete window called when level complete
	public void GameComplete() {
		// This equals the total spawn count, so the level ends only once every spawned animal has
		// been counted as killed.
		if(SpawnPoints + 1 == Killed) {
			
			Invoke("MoveOn",3);
			print(PlayerPrefs.GetInt("Level"));
			print(PlayerPrefs.GetInt("Levelno"));
			if(PlayerPrefs.GetInt("Level") == PlayerPrefs.GetInt("Levelno")) {
				PlayerPrefs.SetInt("Levelno", PlayerPrefs.GetInt("Levelno") +1);
				PlayerPrefs.Save();
				print(PlayerPrefs.GetInt("Levelno"));
			
			}
			if (AddCheck != true) {
				Adds.GetComponent<AndroidAdMobBannerInterstitial>().ShowIntersitial();
				AddCheck = true;
			}
		}
		
	}
	//Game over window
	public void GameOver() {

		GUI.SetActive(false);		
		RadarPic.SetActive(false);
		player.SetActive(false);
		Pausebtn.SetActive(false);
	   Time.timeScale = 0;
		GameOverGUI.SetActive(true);
		if (AddCheck != true) {
			Adds.GetComponent<AndroidAdMobBannerInterstitial>().ShowIntersitial();
			AddCheck = true;
		}

	}

	void MoveOn () {
		RadarPic.SetActive(false);
		Time.timeScale = 0;
		GameCompleteGUI.SetActive(true);
		GUI.SetActive(false);
		PlayerPrefs.Save();
		GameObject.Find("Player").SetActive(false);
		// GameObject.Find returns only active objects, so this lookup comes back null once the
		// pause button is already hidden.
		if (GameObject.Find("Pause") != null) {
			GameObject.Find("Pause").SetActive(false);
			
		}
	}
	//How many are killed will shown in the GUI
	public void BeastKiller() {
		BeastKilled.text = "Beasts Killed : "+ Killed;
	}
}
