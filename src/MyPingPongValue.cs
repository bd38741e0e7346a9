using UnityEngine;

/// <summary>
/// Pulses the GUITexture alpha between minAlpha and maxAlpha, changeSpeed per frame.
/// </summary>
public class MyPingPongValue : MonoBehaviour 
{

	public float changeSpeed;
    public float minAlpha;
    // Maximum alpha is the DEFAULT ALPHA TRANSPARENCY ON THE SCREEN
    // THIS ONE SHOULD REMAIN CLOSE TO 1
    public float maxAlpha;

    private float targetAlpha;

    void Start()
    {
        targetAlpha = maxAlpha;
    }

    // Update is called once per frame
    void Update ()
	{
        // Direction flips only when alpha is approximately at a bound; MoveTowards lands exactly
        // on the target, so the bound is reached.
        if (Mathf.Approximately(guiTexture.color.a, minAlpha))
        {
            targetAlpha = maxAlpha;
        }
        else if (Mathf.Approximately(guiTexture.color.a, maxAlpha))
        {
            targetAlpha = minAlpha;
        }


        // The step is per frame, not scaled by time, so the pulse rate depends on frame rate.
        guiTexture.color = new Color(guiTexture.color.r, guiTexture.color.g, guiTexture.color.b, 
                                      Mathf.MoveTowards(guiTexture.color.a, targetAlpha, changeSpeed));

	}
}
