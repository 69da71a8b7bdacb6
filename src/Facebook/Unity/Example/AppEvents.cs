/*
 * Draws one button that logs an achievement-unlocked app event with a single description
 * parameter, sets the menu status and adds a log line built from the app id.
 */
namespace Facebook.Unity.Example
{
    using System.Collections.Generic;
    using UnityEngine;

    internal class AppEvents : MenuBase
    {
        protected override void GetGui()
        {
            if (Button("Log FB App Event"))
            {
                this.Status = "Logged FB.AppEvent";
                
                string logEvent = "fb_mobile_achievement_unlocked";
                // Null leaves the event without a numeric value.
                float? logValue = null;
                var parameters = new Dictionary<string, object>()
                {
                    {"fb_description", "Clicked 'Log AppEvent' button"}
                };

                FB.LogAppEvent(logEvent, logValue, parameters);
                LogView.AddLog("You may see results showing up at https://www.facebook.com/analytics/" + FB.AppId);
            }
        }
    }
}
