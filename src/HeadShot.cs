/*
 * Kills the animal this part belongs to in a single call and then settles the pet it was chasing.
 * Kill marks the root Animal_Attack as Dead and PetCheck, disables its agent, counts the kill with
 * GameMAnager and schedules Die 3.5 seconds later.
 */
using UnityEngine;

public class HeadShot : MonoBehaviour {

	public GameObject GameManager;

	// Use this for initialization
	void Start () {
		GameManager = GameObject.Find("GameManager");
	}
	
	// Update is called once per frame
	void Update () {

	}

	void Die() {
		// If DiePet has already run, the dead pet is destroyed; otherwise the surviving pet goes
		// back to an idle animation.
		if(transform.root.GetComponent<Animal_Attack>().PetDied == true) {
			Destroy (transform.root.GetComponent<Animal_Attack>().Target);
		}else if(transform.root.GetComponent<Animal_Attack>().Target.gameObject.name == "GOAT") {
			transform.root.GetComponent<Animal_Attack>().Target.animation.Play("idleEat");
		}else {
		transform.root.GetComponent<Animal_Attack>().Target.animation.Play("idle2");

		}
	   
		
		Destroy(transform.root.gameObject);
		
	}


	public void Kill() {
		print("Head");
		// A dying animal takes no more hits, so each kill counts once.
		if(transform.root.GetComponent<Animal_Attack>().Dead == true)
			return;
		transform.root.animation.wrapMode = WrapMode.Once;
		
		if(transform.root.gameObject.name == "BEAR(Clone)") {
			transform.root.animation.Play ("4LegsDeath");
		}else {
			transform.root.animation.Play("death");
		}
		
		
		
		transform.root.GetComponent<Animal_Attack>().Dead = true;
		transform.root.GetComponent<Animal_Attack>().PetCheck =true;
		transform.root.GetComponent<NavMeshAgent>().enabled = false;
		GameManager.GetComponent<GameMAnager>().Killed ++;
		GameManager.GetComponent<GameMAnager>().BeastKiller();
		GameManager.GetComponent<GameMAnager>().GameComplete();
	 
		print(GameManager.GetComponent<GameMAnager>().Killed);
		Invoke ("Die", 3.5f);
	
	
		
	}
}
