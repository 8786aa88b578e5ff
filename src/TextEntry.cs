using UnityEngine;

/// <summary>
/// Slides this object down one unit per frame until y is exactly 30.
/// </summary>
public class TextEntry : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	// Exact match: the start y must be a whole number above 30, otherwise it never stops.
	if(transform.position.y != 30)
	{
		Vector3 position = transform.position;
		position.y = transform.position.y - 1;
		transform.position = position;
	}
	}
}
