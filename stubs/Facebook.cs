// Stand-in for the Facebook SDK for Unity and its example scene's MenuBase and LogView (no
// registry serves them). Sign-in is not rebuilt: nobody is ever signed in and no app link
// exists, and the results say so. The app id comes from the FB_APP_ID setting.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Facebook.Unity
{
    public delegate void InitDelegate();
    public delegate void HideUnityDelegate(bool isUnityShown);
    public delegate void FacebookDelegate<T>(T result) where T : IResult;

    public interface IResult
    {
        string Error { get; }
        string RawResult { get; }
    }

    public interface IAccessTokenRefreshResult : IResult { }

    public interface IAppLinkResult : IResult { }

    class Result : IAccessTokenRefreshResult, IAppLinkResult
    {
        public string Error { get; set; }
        public string RawResult { get; set; }
    }

    public static class FB
    {
        public static bool IsInitialized { get; private set; }
        public static string AppId => Environment.GetEnvironmentVariable("FB_APP_ID") ?? "";

        /// <summary>
        /// Nothing is contacted here: Init marks the SDK initialized and calls onInitComplete
        /// before it returns, and onHideUnity is ignored.
        /// </summary>
        public static void Init(InitDelegate onInitComplete = null, HideUnityDelegate onHideUnity = null)
        {
            IsInitialized = true;
            Debug.Log("FB.Init app " + AppId);
            onInitComplete?.Invoke();
        }

        public static void ActivateApp() => Debug.Log("FB.ActivateApp");

        /// <summary>
        /// The event is only written to the log; nothing is sent to Facebook.
        /// </summary>
        public static void LogAppEvent(string logEvent, float? valueToSum = null, Dictionary<string, object> parameters = null) =>
            Debug.Log("FB.LogAppEvent " + logEvent + " " + valueToSum + " "
                + string.Join(", ", (parameters ?? new Dictionary<string, object>()).Select(p => p.Key + "=" + p.Value)));

        public static void GetAppLink(FacebookDelegate<IAppLinkResult> callback) =>
            callback(new Result { RawResult = "no app link: the app was not opened from a link" });

        public static class Mobile
        {
            public static void RefreshCurrentAccessToken(FacebookDelegate<IAccessTokenRefreshResult> callback = null) =>
                callback?.Invoke(new Result { Error = "no signed-in user to refresh the access token of" });

            public static void FetchDeferredAppLinkData(FacebookDelegate<IAppLinkResult> callback = null) =>
                callback?.Invoke(new Result { RawResult = "no deferred app link" });
        }
    }

    public static class Constants
    {
        public static bool IsMobile => Application.platform == RuntimePlatform.Android
            || Application.platform == RuntimePlatform.IPhonePlayer;
    }
}

namespace Facebook.Unity.Example
{
    // A menu draws its buttons in GetGui; the host draws it, naming the button that was clicked.
    public abstract class MenuBase : MonoBehaviour
    {
        readonly List<string> buttons = new List<string>();
        string clicked;

        public string Status { get; protected set; } = "Ready";

        protected abstract void GetGui();

        protected bool Button(string label)
        {
            buttons.Add(label);
            return label == clicked;
        }

        protected void HandleResult(IResult result)
        {
            Status = string.IsNullOrEmpty(result.Error) ? "Success - " + result.RawResult : "Error - " + result.Error;
            LogView.AddLog(Status);
        }

        public List<string> Draw(string clickedLabel = null)
        {
            buttons.Clear();
            clicked = clickedLabel;
            GetGui();
            clicked = null;
            return buttons.ToList();
        }
    }

    public static class LogView
    {
        public static void AddLog(string log) => Debug.Log(log);
    }
}
