using UnityEngine;

/// <summary>
/// Body hit zone: takes two hits to start the death, then counts the kill after 3.5 seconds.
/// </summary>
public class BodyHit : MonoBehaviour {
	//Variable decleration
	public GameObject GameManager;
	private int Health;
	private bool Check = true;

	// Use this for initialization
	void Start () {
	// The first Damage call drops Health to 1; the second hit starts the death.
	Health = 2;
		GameManager = GameObject.Find("GameManager");
	}
	
	// Update is called once per frame
	void Update () {
	   
	}
	//Function to destroy the game object
	void Die() {
		// Check keeps a repeated Die call from counting the same kill twice.
		if(Check == true) {
		GameManager.GetComponent<GameMAnager>().Killed += 1;
			GameManager.GetComponent<GameMAnager>().BeastKiller();
			Check = false;
		}
		GameManager.GetComponent<GameMAnager>().GameComplete ();
		Destroy(transform.root.gameObject);
	}
	//Functon when the animal is hit by bullets
	void Damage() {
		print("Body");
		if(Health <=1) {
				transform.root.animation.wrapMode = WrapMode.Once;
			
				if(transform.root.gameObject.name == "BEAR(Clone)") {
					transform.root.animation.Play ("4LegsDeath");
				}else {
					transform.root.animation.Play("death");
				}

			   
				
				transform.root.GetComponent <Animal_Attack>().Dead = true;
				transform.root.GetComponent<Animal_Attack>().PetCheck =true;
				transform.root.GetComponent<NavMeshAgent>().enabled = false;
				Invoke ("Die", 3.5f);
				// Disabling the collider stops further hits from scheduling Die again during the
				// 3.5 second death animation.
				gameObject.GetComponent<BoxCollider>().enabled = false;
			
		}else {
		Health--;
		}



	
	}



}
