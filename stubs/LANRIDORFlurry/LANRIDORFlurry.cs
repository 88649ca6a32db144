// Stand-in for the analytics plug-in's component (not the plug-in's code): it sends nothing and
// logs each event it is given.
using UnityEngine;

public class LANRIDORFlurry : MonoBehaviour
{
    public void pSetEventStr(string eventName)
    {
        Debug.Log("Flurry event: " + eventName);
    }
}
