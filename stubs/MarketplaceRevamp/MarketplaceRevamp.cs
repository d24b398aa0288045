// Plain stand-in for the market add-on: only what Marketplace_API looks up.
using System.Collections.Generic;
using System.Linq;

namespace MarketplaceRevamp
{
    public class MarketplaceAndServerNPCs { }
}

namespace API
{
    public static class ServerSide
    {
        public static List<string> Listings = new List<string>();

        public static string BOT_MarketData(int page)
        {
            return string.Join("\n", Listings.Skip(page * 10).Take(10));
        }
    }
}
