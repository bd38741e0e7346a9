/// <summary>
/// Runs its actions one after the other.
/// </summary>
public class CSequence : CAction {

	private CAction[] mActions;
	private int mIndex;

	/// <summary>
	/// Needs at least one action, since runAction starts the first at once.
	/// </summary>
	public void actionWithActions(CAction[] actions)
	{
		mActions = actions;
	}

	public override void runAction()
	{
		base.runAction();
		mIndex = 0;
		mActions[0].runAction();
	}

	void Update()
	{
		if(!mbRunning || !mActions[mIndex].isDone)
			return;
		// The next action starts on the frame the previous one is seen done; after the last, the
		// sequence is done.
		if(++mIndex < mActions.Length)
		{
			mActions[mIndex].runAction();
		}
		else
		{
			mbRunning = false;
			isDone = true;
		}
	}
}
