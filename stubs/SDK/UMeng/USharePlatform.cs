// Stand-in for the UMeng share SDK (global USharePlatform and its Social.Authorize, here a part of
// UnityEngine.Social, which the game's files see under the same name): third-party sign-in by QQ or WeChat.
// Authorize answers with a fixed local test account of the platform, on the engine's frame loop.
using System;
using System.Collections.Generic;

public enum USharePlatform
{
    QQ,
    WEIXIN
}

namespace UnityEngine
{
    public static partial class Social
    {
        /// <summary>The uid Authorize answers with, per platform: "local-test-qq" or "local-test-weixin".</summary>
        private static string LocalTestUid(USharePlatform platform)
        {
            return "local-test-" + platform.ToString().ToLowerInvariant();
        }

        /// <summary>Signs in with the platform; callback(platform, 200, {"uid": ...}) follows on the frame loop.</summary>
        public static void Authorize(USharePlatform platform, Action<USharePlatform, int, Dictionary<string, string>> callback)
        {
            Dictionary<string, string> message = new Dictionary<string, string>();
            message["uid"] = LocalTestUid(platform);
            EngineLoop.Post(() =>
            {
                if (callback != null)
                    callback(platform, 200, message);
            });
        }
    }
}
