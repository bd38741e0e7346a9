using UnityEngine;

public class MyHighScore : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
	}
	
	void Awake(){
		// BestTime is stored as a float; the label shows it truncated, so 12.9 reads 12.
		guiText.text = ((int)PlayerPrefs.GetFloat("BestTime")).ToString(); 
	}
}
