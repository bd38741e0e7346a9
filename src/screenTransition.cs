/*
 * At start, sets ambient light to full white, then attaches a delay and a change of screen colour
 * to opaque black, and runs them as one sequence.
 */
using UnityEngine;

public class screenTransition : MonoBehaviour {
	// Use this for initialization
	void Start () {
		RenderSettings.ambientLight = new Color(1, 1, 1, 1);
		CDelayTime _delay =gameObject.AddComponent<CDelayTime> ();
		_delay.actionWithDuration(1) ;
		CScreenChangeColor _changeColor = gameObject.AddComponent<CScreenChangeColor> ();
		_changeColor.actionWith (new Color(0,0,0,1), 1 );
		CSequence _sequence = gameObject.AddComponent<CSequence>();
		// The delay is listed ahead of the colour change.
		_sequence.actionWithActions(new CAction[] { _delay, _changeColor });
		_sequence.runAction();
	}
}
