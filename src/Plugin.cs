using BepInEx;
using HarmonyLib;

namespace ServerControlTest
{
    [BepInPlugin(GUID, "ServerControlTest", "1.0.0")]
    public class Plugin : BaseUnityPlugin
    {
        public const string GUID = "ServerControlTest";

        private void Awake()
        {
            // Applies every Harmony patch in this assembly under the GUID id; nothing is patched
            // until Awake runs.
            new Harmony(GUID).PatchAll();
        }
    }
}
