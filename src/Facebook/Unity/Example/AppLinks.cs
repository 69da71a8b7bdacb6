namespace Facebook.Unity.Example
{
    using UnityEngine;

    /// <summary>
    /// App links menu handles the Ui and interactions for App Link n Deferred App Link.
    /// </summary>
    internal class AppLinks : MenuBase
    {
        protected override void GetGui()
        {
            if (Button("Get App Link"))
            {
                FB.GetAppLink(
                        this.HandleResult);
            }

            // IsMobile is checked first, so this button is not drawn at all on other platforms.
            if (Constants.IsMobile && Button("Fetch Deferred App Link"))
            {
                FB.Mobile.FetchDeferredAppLinkData(
                        this.HandleResult);
            }
        }
    }
}
