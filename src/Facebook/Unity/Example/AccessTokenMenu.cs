namespace Facebook.Unity.Example
{
    using UnityEngine;

    /// <summary>
    /// AccessToken menu handles the ui and sample usage for the access token refresh.
    /// </summary>
    internal class AccessTokenMenu : MenuBase
    {
        protected override void GetGui()
        {
            if (Button("Refresh Access Token"))
            {
                // Completes asynchronously; HandleResult receives the IAccessTokenRefreshResult.
                FB.Mobile.RefreshCurrentAccessToken(
                        new FacebookDelegate<IAccessTokenRefreshResult>(
                            this.HandleResult));
            }
        }
    }
}
