using UnityEngine;

/// <summary>
/// Logs the intro screen only when an analytics instance exists, so scenes without it still run.
/// </summary>
[System.Serializable] public class checker : MonoBehaviour
{
	public virtual void Start ()
	{
		if (GoogleAnalytics.instance)
			GoogleAnalytics.instance.LogScreen("Intro");
	}
	
	public virtual void  Update ()
	{
		
	}
}
