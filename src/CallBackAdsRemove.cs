/*
 * Hides the button registered via SetButton and stores a remove-ads flag in PlayerPrefs when the
 * callback fires.
 */
using UnityEngine;

public class CallBackAdsRemove : MonoBehaviour {

	private GameObject m_gRemoveAds;

	// Use this for initialization
	void Start () {
	}
	
	public void CallBackRemoveAds(){
		// With no button set, the flag is not saved either.
		if( m_gRemoveAds != null ){
			m_gRemoveAds.SetActive( false );
			PlayerPrefs.SetInt( "CB_Runner_RemoveAds", 1 );
		}
	}

	public void SetButton( GameObject m_button ){
		m_gRemoveAds = m_button;
	}
	
}
