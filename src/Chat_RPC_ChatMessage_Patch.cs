/*
 * Harmony prefix on Chat.RPC_ChatMessage; returning false makes Harmony skip the original method.
 */
using HarmonyLib;
using UnityEngine;

namespace ServerControlTest
{
    [HarmonyPatch(typeof(Chat), "RPC_ChatMessage")]
    internal static class Chat_RPC_ChatMessage_Patch
    {
        private static bool Prefix(Chat __instance)
        {

            return false;
        }
    }
}
