// Plain stand-in for the game, Unity and BepInEx: only what the plug-in uses.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class MonoBehaviour { }
}

namespace BepInEx
{
    public class BepInPlugin : Attribute
    {
        public BepInPlugin(string GUID, string Name, string Version) { }
    }

    public class BaseUnityPlugin : UnityEngine.MonoBehaviour { }
}

public class Chat : UnityEngine.MonoBehaviour
{
    public List<string> Messages = new List<string>();

    private void RPC_ChatMessage(long sender, string text)
    {
        Messages.Add(text);
    }
}
