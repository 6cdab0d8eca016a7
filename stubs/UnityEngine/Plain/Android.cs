// Stand-in for the Unity engine (UnityEngine): the Android Java bridge; there is no Java here, so a call does
// nothing and answers the type's default, except the activity's runOnUiThread, which runs what it is given,
// its "payment", which stands in for the store, its "FacebookShare", which stands in for the network shared to, and its
// "FacebookLogin" and "BindFacebookLogin", which stand in for the platform's sign-in (below).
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
            else if ((methodName == "FacebookLogin" || methodName == "BindFacebookLogin") && args.Length == 0)
            {
                PlatformSignIn();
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

        /// <summary>
        /// The platform signs the device's own identity in (made once and kept in the device's persistent folder, so that
        /// each device has its own) and hands the game its SDK message LoginResultSuccess ("account:token:x:sdkType"); the
        /// game tells a login from a binding itself. The platform's token names its identity before its last '.', as the
        /// game server's sign-in stand-in reads it (stubs/GameServer/WebSide.cs), with a new nonce after it.
        /// </summary>
        static void PlatformSignIn()
        {
            GameObject receiver = GameObject.Find(UnityReceiver);
            if (receiver == null)
            {
                return;
            }
            string file = System.IO.Path.Combine(Application.persistentDataPath, "platform-identity.txt");
            if (!System.IO.File.Exists(file))
            {
                System.IO.File.WriteAllText(file, "fb" + System.Guid.NewGuid().ToString("N").Substring(0, 16));
            }
            string identity = System.IO.File.ReadAllText(file).Trim();
            string token = identity + "." + System.Guid.NewGuid().ToString("N");
            receiver.SendMessage("LoginResultSuccess", identity + ":" + token + ":0:1", SendMessageOptions.DontRequireReceiver);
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
