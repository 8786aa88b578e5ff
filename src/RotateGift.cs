using UnityEngine;

public class RotateGift : MonoBehaviour {

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		 // Scaling by timeScale stops the spin while paused.
		 transform.Rotate(Vector3.up,  1*Time.timeScale); 
			
	}
}
