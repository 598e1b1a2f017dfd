// Stand-in for Unity's Android Java bridge, with the Vigame ad plug-in "com.elranix.mivevan.vigame_unity.MainActivity".
using System.Collections.Generic;

namespace UnityEngine {
    public class AndroidJavaObject {
        const string AdPlugin = "com.elranix.mivevan.vigame_unity.MainActivity";
        readonly string m_className;
        readonly HashSet<string> m_open = new HashSet<string>();

        /// <summary>
        /// The class name is only stored and the arguments are ignored, so no Java object is
        /// created, unlike Unity's bridge.
        /// </summary>
        public AndroidJavaObject(string className, params object[] args) { m_className = className; }

        public void Call(string methodName, params object[] args) { Invoke(methodName); }

        public ReturnType Call<ReturnType>(string methodName, params object[] args) { return As<ReturnType>(Invoke(methodName)); }

        public FieldType GetStatic<FieldType>(string fieldName) {
            if (m_className == "com.unity3d.player.UnityPlayer" && fieldName == "currentActivity") {
                return As<FieldType>(new AndroidJavaObject("com.unity3d.player.UnityPlayerActivity"));
            }
            return As<FieldType>(Unknown(fieldName));
        }

        static T As<T>(object value) { return value is T ? (T)value : default(T); }

        object Invoke(string method) {
            int cut = method.IndexOf('_');
            if (m_className != AdPlugin || cut < 0) {
                return Unknown(method);
            }
            string kind = method.Substring(0, cut), ad = method.Substring(cut + 1);
            switch (kind) {
            case "Ready":
                return EngineHost.AdsAvailable;
            case "Open":
                return m_open.Contains(ad);
            case "Show":
                Show(ad);
                return null;
            }
            return Unknown(method);
        }

        void Show(string ad) {
            if (!EngineHost.AdsAvailable || !m_open.Add(ad)) {
                return;
            }
            Debug.Log("Ad plug-in: showing " + ad);
            if (ad == "Banner") {
                return;
            }
            PlugInRunner.NextFrame(() => {
                m_open.Remove(ad);
                GameObject sdk = GameObject.Find("VigameSDK");
                if (sdk != null) {
                    sdk.SendMessage("VigameAdFinish");
                }
            });
        }

        /// <summary>
        /// Unity's bridge throws for a missing Java member, while here the name is only logged and
        /// null or the type's default comes back.
        /// </summary>
        object Unknown(string name) {
            Debug.Log("AndroidJavaObject " + m_className + ": no stand-in for " + name);
            return null;
        }
    }

    public class AndroidJavaClass : AndroidJavaObject {
        public AndroidJavaClass(string className) : base(className) { }
    }
}
