using UnityEngine;

/// <summary>
/// Alert is static, so the one alert reaches every human; each level starts without it. Check is each
/// human's own, so an adult's crouch plays once.
/// </summary>
public class Human_Behaviour : MonoBehaviour {
	
     public GameObject Target;
	
	public static bool Alert;
	public bool Check;
	// Use this for initialization
	void Start () {
	Check = true;
		Alert = false;
		Invoke ("Call_Alert", 9.5f);
	}
	
	// Update is called once per frame
	void Update () {
		if(Alert == true && Check == true) {
			if(gameObject.name == "child") {
				animation.Play("run");
				transform.Translate (Vector3.forward * Time.deltaTime *5);
				
			}else {
				animation.Play("crouch");
				animation.wrapMode = WrapMode.Once;
				Check = false;

			}
			transform.LookAt (Target.transform.position);
		
		}
		// A human is removed once within 2 units of its target.
		if(Vector3.Distance(Target.transform.position,gameObject.transform.position)<2)
			Destroy(gameObject);
	}

	void Call_Alert () {
		Alert = true;
	}
}
