using System;
using System.Net.Sockets;
using System.Reflection;
using ServerControlTest;

static class Program
{
    static void Main(string[] args)
    {
        // Awake is private and normally run by BepInEx; calling it here applies the Harmony
        // patches before any chat message is sent.
        typeof(Plugin).GetMethod("Awake", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(new Plugin(), null);
        var chat = new Chat();
        var rpc = typeof(Chat).GetMethod("RPC_ChatMessage", BindingFlags.NonPublic | BindingFlags.Instance);
        foreach (var text in args)
            rpc.Invoke(chat, new object[] { 1L, text });
        // A count below args.Length shows that the patched handler dropped messages.
        Console.WriteLine("chat kept " + chat.Messages.Count + " of " + args.Length + " messages");

        var socket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
        socket.SetKeepAliveEx(10, 60);
        Console.WriteLine("keep-alive on: " + ((int)socket.GetSocketOption(SocketOptionLevel.Socket, SocketOptionName.KeepAlive) != 0));

        string line;
        // Reads until end of input, and each line becomes one market listing.
        while ((line = Console.ReadLine()) != null)
            API.ServerSide.Listings.Add(line);
        Console.WriteLine("market installed: " + Marketplace_API.IsInstalled());
        Console.WriteLine("page 0:\n" + Marketplace_API.TestMarket(0));
    }
}
