/*
 * Drives one spawned animal that chases its assigned pet, attacks it when close, and kills it six
 * seconds after the attack starts unless the animal dies first. Update steers the NavMeshAgent
 * toward Target every frame. Under 8 units it plays a name-specific attack and schedules DiePet.
 * The scripts that kill the animal set Dead and PetCheck, which stops the chase and makes Update
 * cancel the pending DiePet. DiePet sets PetDied, hides one life icon and lowers
 * GameMAnager.PetDie, and from then on the animal only idles.
 */
using UnityEngine;

public class Animal_Attack : MonoBehaviour {
		public GameObject Target;
		public GameObject GameManager;
		private float Dist;
		public int PetDead;
		public bool Dead;
		public bool Check;
	
        public int Life=3;
       
		public bool PetDied;
	    public bool DieCheck;
		public bool PetCheck;

	// Use this for initialization
	void Start () {

	    GameManager = GameObject.Find("GameManager");
	    Check = true;
		 PetDied = false;

	   }
	
	// Update is called once per frame
	void Update () {
	// This is checked before Dead so the cancel keeps running after the animal dies, which lets a
	// pet survive if its attacker is killed within the six seconds.
	if (PetCheck == true) 
	CancelInvoke("DiePet");
	//Called when player kills this animal
	
	if (Dead != true) {
		    if (PetDied != true) {

				Dist = Vector3.Distance (gameObject.transform.position, Target.transform.position);
				gameObject.transform.LookAt (Target.transform.position);

				//Assigning destination to animals

				gameObject.GetComponent<NavMeshAgent> ().SetDestination (Target.transform.position);

				//If the animals are closer to the distance of 8, attack perform and death script has to be called

				if (Dist < 8) {
					// Check goes false once DiePet is scheduled, so the attack animation and the
					// six-second timer start only once per animal, even while it stays in range.
					if (Check == true) {

						switch (gameObject.name) {

						case "ELEPHANT(Clone)":
							CancelInvoke ("DiePet");

							animation.Play ("TuskComboAttack");
							break;
						case "BEAR(Clone)":
							CancelInvoke ("DiePet");
							animation.Play ("4LegsBiteAttack");
							break;
						case "FOX(Clone)":
							CancelInvoke ("DiePet");
							animation.Play ("bite");
							break;
						case "LION(Clone)":
							CancelInvoke ("DiePet");
							animation.Play ("bite");
							break;
						case "RHINOCEROS(Clone)":
							CancelInvoke ("DiePet");
							animation.Play ("2HitAttack");
							break;
						case "STANDARD_WOLF(Clone)":
							CancelInvoke ("DiePet");
							animation.Play ("standBite");

							break;

							}
						switch (Target.gameObject.name) {
						case "COW":
							Target.animation.Play ("ramAttack");
							if (Check == true) {
								Invoke ("DiePet", 6);
								Check = false;
							}
							break;
						case "GOAT":
							Target.animation.Play ("angry2");
							if (Check == true) {
								Invoke ("DiePet", 6);
								Check = false;
							}
							break;

						default:
							
							if (Check == true) {
								
								Invoke ("DiePet", 6);
								Check = false;
							}

							break;
						}
					}
					
					Target.transform.LookAt(gameObject.transform.position);
					gameObject.GetComponent<NavMeshAgent>().SetDestination(Target.transform.position);
				}
				// Between 8 and 12 units the pet plays run and moves along its own forward axis at
				// 3 units per second; at exactly 8 or 12 neither branch runs.
				if(Dist < 12 && Dist > 8) {
						
					Target.animation.Play("run");
					Target.transform.Translate (Vector3.forward * Time.deltaTime * 3);
							
										
				}
			} else {
				switch(gameObject.name) {

				case "ELEPHANT(Clone)":
					animation.Play ("idleLookAround");
					break;	
				case "BEAR(Clone)":
					animation.Play ("idle4Legs");
					break;	
				case "FOX(Clone)":
					animation.Play ("idle1");
					break;	
				case "LION(Clone)":
					animation.Play ("idle");
					break;	
				case "RHINOCEROS(Clone)":
					animation.Play ("idleEat");
					break;	
				case "STANDARD_WOLF(Clone)":
					animation.Play ("idleLookAround");
					break;	
									
			}
			}

	}


		}
	
	//Death function to destroy the pets
    public void DiePet () {
		Target.animation.wrapMode = WrapMode.Once;
		Target.animation.Play("death");
		PetDied = true;
		PetDead = GameManager.GetComponent<GameMAnager>().PetDie;
		print(PetDead);
		// PetDie starts at 3, so successive deaths hide Life[2], then Life[1], then Life[0]. When
		// the value read is 1, on the third pet death, GameOver is scheduled 1.5 seconds later.
		if(PetDead-1 >=0) {
			GameManager.GetComponent<GameMAnager>().Life[PetDead-1].SetActive(false);
		}
		if (PetDead - 1 <= 0) {
			GameManager.GetComponent<GameMAnager>().Invoke ("GameOver", 1.5f);
		}
		GameManager.GetComponent<GameMAnager>().PetDie--;
		print(GameManager.GetComponent<GameMAnager>().PetDie);
    }
}
