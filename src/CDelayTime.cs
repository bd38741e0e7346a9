/// <summary>
/// Waits for its duration.
/// </summary>
public class CDelayTime : CAction {

	public void actionWithDuration(float duration)
	{
		mDuration = duration;
	}
}
