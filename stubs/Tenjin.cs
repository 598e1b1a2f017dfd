// Stand-in for the Tenjin Unity SDK (BaseTenjin, AndroidTenjin): records and logs what it is told.
using UnityEngine;

public abstract class BaseTenjin : MonoBehaviour {
    public string ApiKey { get; protected set; }

    public abstract void Init(string apiKey);
    public abstract void Init(string apiKey, string sharedSecret);
    public abstract void Connect();
}

public class AndroidTenjin : BaseTenjin {
    public int ConnectCount { get; private set; }

    public override void Init(string apiKey) { Init(apiKey, null); }

    public override void Init(string apiKey, string sharedSecret) {
        ApiKey = apiKey;
        Debug.Log("Tenjin: init " + apiKey);
    }

    public override void Connect() {
        ConnectCount++;
        Debug.Log("Tenjin: connect " + ApiKey + " (" + ConnectCount + ")");
    }
}
