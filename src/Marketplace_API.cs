/*
 * Detects an optional add-on assembly through reflection and, when it is present, calls one of its
 * static methods. Each public method first calls Init, which looks up the types once and caches
 * the result in state and MARKET_DATA for later calls.
 */
using System;
using System.Reflection;

namespace ServerControlTest
{
    public static class Marketplace_API
    {
        public static bool IsInstalled()
        {
            Init();
            return state == Marketplace_API_State.Ready;
        }
        public static string TestMarket(int page)
        {
            Init();
            if (MARKET_DATA != null)
                return (string)MARKET_DATA.Invoke(null, new object[] { page });
            return "-";
        }

        private static Marketplace_API_State state = Marketplace_API_State.NotReady;
        private enum Marketplace_API_State
        {
            NotReady,
            NotInstalled,
            Ready
        }
        private static void Init()
        {
            // Only NotReady repeats the lookup; once either outcome is recorded, Init returns at
            // once.
            if( state == Marketplace_API_State.Ready || state == Marketplace_API_State.NotInstalled)
                return;
            
            Type addOnType = Type.GetType("MarketplaceRevamp.MarketplaceAndServerNPCs, MarketplaceRevamp");
            
            if (addOnType == null)
            {
                state = Marketplace_API_State.NotInstalled;
                return;
            }

            state = Marketplace_API_State.Ready;

            // State is already Ready at this point, so a missing API type leaves MARKET_DATA null
            // and TestMarket returns "-".
            Type t = Type.GetType("API.ServerSide, MarketplaceRevamp");

            if (t == null)
                return;

            MARKET_DATA = t.GetMethod("BOT_MarketData", BindingFlags.Public | BindingFlags.Static);
        }
        private static MethodInfo MARKET_DATA;
    }
}
