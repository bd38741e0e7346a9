/*
 * Each frame shows the stored attempt count in two GUI texts.
 */
using UnityEngine;

public class AttemptsManager : MonoBehaviour {

	public GUIText secondText;
	GUIText myText;
	void Start () {
		myText = guiText;
	}
	
	void Update () {
		myText.text = secondText.text = PlayerPrefs.GetInt("Attempts").ToString();
	}
}
