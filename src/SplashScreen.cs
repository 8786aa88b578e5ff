/*
 * Runs a splash sequence and then waits for a tap that loads "LoadScreen". Over the first 180
 * frames Update turns the object toward Euler (90, 180, 0) and grows its scale by 0.02 per frame
 * up to scaleUpto. After that it moves otherScreen forward one unit per frame until z reaches 5,
 * keeping text 20 units beyond it in z.
 */
using UnityEngine;

public class SplashScreen : MonoBehaviour {
	public int speed;
	public int scaleUpto;
	public float rotateOn;
	public Transform otherScreen;
	public Transform text;
	public bool show;
	public GUIStyle ms;
	public int i  = 0;
	public int j = 0;
	// Use this for initialization
	void Start () {
	Time.timeScale = 1;
	// Pushing starts once scale reaches scaleUpto, since rotateOn + 1 equals scaleUpto.
	rotateOn = scaleUpto - 1;
	
	}
	void OnGUI(){
	if(show)
	 {
		GUI.TextArea(new Rect((Screen.width/2)-150, Screen.height-40, 100, 100), "Touch to continue", ms);
 		if(GUI.Button(new Rect(0, 0, Screen.width, Screen.height), "", ms))
		Application.LoadLevel("LoadScreen");
	 }
	}
	
	// Update is called once per frame
	void Update () {
 	if(j != 180)
	{
		if(i!=90)
		i = i+1;
		j = j+1;
		transform.rotation = Quaternion.Euler(i, j, 0);
	}
	if(transform.localScale.x < scaleUpto)
		transform.localScale += new Vector3(0.02f,0.02f, 0.02f);
	if(transform.localScale.x > rotateOn)
		if(transform.localScale.x >= rotateOn+1)
			if(otherScreen.transform.position.z < 5)
			{
				Vector3 screenPosition = otherScreen.transform.position;
				screenPosition.z = otherScreen.transform.position.z + 1;
				otherScreen.transform.position = screenPosition;
			}
	// An exact comparison: text reaches 25 only if otherScreen stops at exactly 5, e.g. by
	// starting from 0 and taking five steps.
	if(text.transform.position.z == 25)
		show = true;
	 Vector3 textPosition = text.transform.position;
	 textPosition.z = otherScreen.transform.position.z + 20;
	 text.transform.position = textPosition;
	}
}
