/*
 * Sets the material's _Cutoff from mouse height: 0 at the screen bottom, 1 at the top.
 */
using System;
using UnityEngine;
[Serializable]
public class LifeBar : MonoBehaviour
{
	public LifeBar() {}
	public virtual void Update()
	{
		renderer.material.SetFloat("_Cutoff", Mathf.InverseLerp(0, Screen.height, Input.mousePosition.y));
	}
	public virtual void Main()
	{
	}
}
