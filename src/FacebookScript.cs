/*
 * Initialises the Facebook SDK once and activates the app, pausing or resuming time whenever the
 * SDK hides or shows the game.
 */
using UnityEngine;
using Facebook.Unity;

public class FacebookScript : MonoBehaviour
{

	void Awake()
	{
		if (!FB.IsInitialized)
		{
			FB.Init(() =>
			{
				if (FB.IsInitialized)
					FB.ActivateApp();
				else
					Debug.LogError("Can't Init");
			},
			isGameShown =>
			{
				if (!isGameShown)
				{
					Time.timeScale = 0;
				}
				else
				{
					Time.timeScale = 1;
				}
			}
		);
		}
		else
		{
			FB.ActivateApp();
		}
	}
}
