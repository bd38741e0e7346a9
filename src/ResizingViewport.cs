/*
 * Keeps the camera viewport at the default aspect ratio by bars on the sides or top and bottom,
 * and exposes the current scale through a static instance.
 */
using UnityEngine;

public class ResizingViewport : MonoBehaviour {
	
public static ResizingViewport instance;
	Rect tempRect = new Rect();
	public float ratio ;
bool isTooWide;
	// Use this for initialization
	void Start () {
		instance = this;
		 ratio = Screen.width / ResizingDefaultSizes.Instance.DefaultResolutionWidth;
		// The smaller of the width and height scales wins; choosing the height scale means the
		// screen is wider than the default aspect.
		if(ratio > Screen.height / ResizingDefaultSizes.Instance.DefaultResolutionHeight) {
			ratio = Screen.height / ResizingDefaultSizes.Instance.DefaultResolutionHeight;
			isTooWide = true;
		}
	}
	
	void Awake(){
	
	}
	
	void Update() {
		ratio = Screen.width / ResizingDefaultSizes.Instance.DefaultResolutionWidth;
		if(ratio > Screen.height / ResizingDefaultSizes.Instance.DefaultResolutionHeight) {
			ratio = Screen.height / ResizingDefaultSizes.Instance.DefaultResolutionHeight;
			isTooWide = true;
		}else{
			isTooWide = false;
		}
		
		// Example: with an 800 by 480 default on a 1600 by 480 screen, the height scale 1 is
		// smaller, so the rect gets width 800 * 1 / 1600 = 0.5, x 0.25 and full height, centred.
		if(isTooWide
			&& tempRect.width != ResizingDefaultSizes.Instance.DefaultResolutionWidth * ratio/Screen.width) {
			ratio = Screen.height / ResizingDefaultSizes.Instance.DefaultResolutionHeight;
			tempRect.width = ResizingDefaultSizes.Instance.DefaultResolutionWidth * ratio/Screen.width;
			tempRect.height = 1f;
			tempRect.x = (1f - tempRect.width) / 2f;
			tempRect.y = 0;
		} else if(!isTooWide
			&& tempRect.height != ResizingDefaultSizes.Instance.DefaultResolutionHeight * (ratio/Screen.height)) {
			ratio = Screen.width / ResizingDefaultSizes.Instance.DefaultResolutionWidth;
			tempRect.width = 1f;
			tempRect.height = ResizingDefaultSizes.Instance.DefaultResolutionHeight * ratio/Screen.height;
			tempRect.x = 0;
			tempRect.y = (1f - tempRect.height) / 2f;
		}
		
		// The camera rect is written only when the computed rect differs from it.
		if(camera.rect != tempRect) {
			camera.rect = tempRect;
		}
	}
}
