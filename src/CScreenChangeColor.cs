using UnityEngine;

/// <summary>
/// Moves the scene's ambient light to a colour over its duration.
/// </summary>
public class CScreenChangeColor : CAction {

	private Color mFromColor;
	private Color mToColor;

	public void actionWith(Color color, float duration)
	{
		mToColor = color;
		mDuration = duration;
	}

	public override void runAction()
	{
		mFromColor = RenderSettings.ambientLight;
		base.runAction();
	}

	protected override void step(float progress)
	{
		RenderSettings.ambientLight = Color.Lerp(mFromColor, mToColor, progress);
	}
}
