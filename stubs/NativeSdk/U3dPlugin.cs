// Stand-in for the Alvara channel SDK's Android class com.alvara.U3dhelper.U3dPlugin (the phone SDK is not
// available here), which AlvaraHelper calls through AndroidJavaClass.CallStatic. It answers as the SDK does,
// through Unity's UnitySendMessage: GameObject.Find("AlvaraHelper").SendMessage("<X>CallBack", "<text>"),
// delivered on the next frame. A plain table of answers: the player signs in as a guest, payments end cancelled
// (unless a test sets paymentSucceeds), no ad or video is there to show, shares go through, the package is
// "MM" (the game's own default); statistics, push and notice calls are written to the log.
using System.Collections.Generic;
using UnityEngine;

namespace NativeSdk
{
    public static class U3dPlugin
    {
        public const string ClassName = "com.alvara.U3dhelper.U3dPlugin";
        public const string ReplyObjectName = "AlvaraHelper";

        // Only a test's own code sets this: then a payment answers "paid" instead of "cancelled".
        public static bool paymentSucceeds = false;

        private class Reply
        {
            public int frame;
            public string method;
            public string text;
        }

        private static readonly Queue<Reply> replies = new Queue<Reply>();
        private static GameObject runner;

        public static void CallStatic(string method, object[] args)
        {
            switch (method)
            {
                // Log-in and log-out.
                case "U3dLogin": Answer("U3dLoginCallBack", "0"); break;                // signed in as a guest
                case "U3dLogoutGame": Answer("U3dLogoutGameCallBack", "1"); break;      // logged out: the game quits
                case "U3dShowOtherLogout": Answer("U3dShowOtherLogoutCallBack", "0"); break; // no channel log-out screen

                // Package and device.
                case "U3dgetPackageType": Answer("U3dgetPackageTypeCallBack", "MM"); break;
                case "U3dgetDevice": Answer("U3dgetDeviceCallBack", "000000000000000"); break;
                case "U3dgetVersionName": Answer("U3dgetVersionNameCallBack", "1.0.0"); break;
                case "U3dgetMinPricePoint": Answer("U3dgetMinPricePointCallBack", "0"); break;
                case "U3dgetMusic": Answer("U3dgetMusicCallBack", "1"); break;         // music on

                // Promo codes through the channel: closed, and a code sent anyway is not valid.
                case "U3dOpenClaimPromocode": Answer("U3dOpenClaimPromocodeCallBack", "0"); break;
                case "U3dClaimPromocode": Answer("U3dClaimPromocodeCallBack", "0"); break;

                // Payment: "tag|paypoint", tag 0 paid, 1 failed, 2 cancelled.
                case "U3dPay": Answer("U3dPayInfoCallBack", (paymentSucceeds ? "0|" : "2|") + args[0]); break;

                // Videos: none to show. Pop-up and banner ads (U3dAdvertisement…) answer nothing.
                case "U3dGetVideoReady": Answer("U3dGetVideoReadyCallBack", "0"); break;
                case "U3dPlayVideoAD": Answer("U3dEndVideoADCallBack", "0"); break;

                // Shares go through.
                case "U3dShareToFriendsWeiXin": Answer("U3dShareToFriendsWeiXinCallBack", "0"); break;
                case "U3dShareToFriendsWeiBo": Answer("U3dShareToFriendsWeiBoCallBack", "0"); break;

                // Statistics, push and notices: written to the log; statistics answer with the event id.
                case "U3dEventStatistics":
                    Write(method, args);
                    Answer("U3dEventStatisticsCallBack", (string)args[0]);
                    break;
                case "U3dPushNotification":
                case "U3dLoadGamePush":
                case "U3dGameNotice":
                    Write(method, args);
                    break;
                case "U3dGameNoticeState": Answer("U3dGameNoticeCallBack", "0"); break; // no notice to show
            }
        }

        private static void Write(string method, object[] args)
        {
            Debug.Log("U3dPlugin." + method + "(" + string.Join(", ", args) + ")");
        }

        private static void Answer(string method, string text)
        {
            if (runner == null)
            {
                // First use, or the engine was torn down with the old runner: replies left for it are dropped.
                replies.Clear();
                runner = new GameObject("U3dPlugin");
                runner.AddComponent<U3dPluginReplies>();
                Object.DontDestroyOnLoad(runner);
            }

            Reply reply = new Reply();
            reply.frame = Time.frameCount;
            reply.method = method;
            reply.text = text;
            replies.Enqueue(reply);
        }

        // Called each frame by the runner: delivers the replies queued before this frame, as UnitySendMessage.
        internal static void Deliver()
        {
            while (replies.Count > 0 && replies.Peek().frame < Time.frameCount)
            {
                Reply reply = replies.Dequeue();
                GameObject receiver = GameObject.Find(ReplyObjectName);
                if (receiver == null)
                {
                    Debug.LogError("SendMessage: object " + ReplyObjectName + " not found!");
                    continue;
                }
                receiver.SendMessage(reply.method, reply.text);
            }
        }
    }
}
