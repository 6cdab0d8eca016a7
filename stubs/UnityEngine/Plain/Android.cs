// Stand-in for the Unity engine (UnityEngine): the Android Java bridge; there is no Java here, so a call does
// nothing and answers the type's default, except the activity's runOnUiThread, which runs what it is given,
// its "payment", which stands in for the store, and its "FacebookShare", which stands in for the network shared to (below).
namespace UnityEngine
{
    public delegate void AndroidJavaRunnable();

    public class AndroidJavaObject
    {
        /// <summary>The object that takes the SDK's messages (SdkConector, on the game's "GameAll").</summary>
        public static string UnityReceiver = "GameAll";

        public void Call(string methodName, params object[] args)
        {
            if (methodName == "runOnUiThread" && args.Length == 1 && args[0] is AndroidJavaRunnable)
            {
                ((AndroidJavaRunnable)args[0])();
            }
            else if (methodName == "payment" && args.Length == 1 && args[0] is string)
            {
                Payment((string)args[0]);
            }
            else if (methodName == "FacebookShare" && args.Length == 1 && args[0] is string)
            {
                Share();
            }
        }

        public T Call<T>(string methodName, params object[] args)
        {
            return default(T);
        }

        /// <summary>
        /// The store takes the order ("productId+uID+serverID+gameUid+orderID+price+amount+name+channel", as
        /// SdkConector.LsSdkPay joins it) and hands its purchase back to the game as the SDK's PaySuccess
        /// message ("package:productId:deviceType:ext:orderId"), the order id being the receipt. Whether the
        /// order was paid is for billing to say when the game's server checks that receipt.
        /// </summary>
        static void Payment(string payInfo)
        {
            string[] order = payInfo.Split('+');
            GameObject receiver = GameObject.Find(UnityReceiver);
            if (order.Length < 5 || receiver == null)
            {
                return;
            }
            receiver.SendMessage("PaySuccess", "store:" + order[0] + ":1:" + order[1] + ":" + order[4], SendMessageOptions.DontRequireReceiver);
        }

        /// <summary>The network takes the post and the SDK tells the game it was shared (SdkConector's ShareToSNS message).</summary>
        static void Share()
        {
            GameObject receiver = GameObject.Find(UnityReceiver);
            if (receiver != null)
            {
                receiver.SendMessage("ShareToSNS", null, SendMessageOptions.DontRequireReceiver);
            }
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className)
        {
        }

        // A Java object asked for is a blank one, so that calls on it do nothing.
        public T GetStatic<T>(string fieldName)
        {
            if (typeof(T) == typeof(AndroidJavaObject))
            {
                return (T)(object)new AndroidJavaObject();
            }
            return default(T);
        }
    }
}
