using UnityEngine;

/// <summary>
/// A tappable element: a tap is passed to the nearest screen above it.
/// </summary>
public class GUIItem : MonoBehaviour {

	void OnMouseUpAsButton()
	{
		for(Transform t = transform; t != null; t = t.parent)
		{
			GUIItemsManager manager = t.GetComponent<GUIItemsManager>();
			if(manager != null)
			{
				manager.OnSelectedEvent(this);
				return;
			}
		}
	}
}
