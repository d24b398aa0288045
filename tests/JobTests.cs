using System;
using System.IO;
using System.Net.Sockets;
using System.Reflection;
using System.Runtime.InteropServices;
using ServerControlTest;
using Xunit;

public class JobTests
{
    [Fact]
    public void ChatMessagesAreSkipped()
    {
        // The patches must be applied first, or the message would be kept.
        typeof(Plugin).GetMethod("Awake", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(new Plugin(), null);
        var chat = new Chat();
        typeof(Chat).GetMethod("RPC_ChatMessage", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(chat, new object[] { 1L, "hi" });
        Assert.Empty(chat.Messages);
    }

    /// <summary>
    /// Binding to libc ties this test to Unix-like systems.
    /// </summary>
    [DllImport("libc")]
    static extern int getsockopt(System.IntPtr fd, int level, int name, out int value, ref int length);

    static int TcpOption(Socket socket, int name)
    {
        // length is the byte size of value, an int.
        int value, length = 4;
        // Level 6 is the TCP protocol level; the return code is not checked.
        getsockopt(socket.Handle, 6, name, out value, ref length);
        return value;
    }

    [Fact]
    public void KeepAliveIsSet()
    {
        using (var socket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp))
        {
            socket.SetKeepAliveEx(7, 30);
            Assert.NotEqual(0, (int)socket.GetSocketOption(SocketOptionLevel.Socket, SocketOptionName.KeepAlive));
            // Option 4 must match the second argument of SetKeepAliveEx and option 5 the first.
            Assert.Equal(30, TcpOption(socket, 4));
            Assert.Equal(7, TcpOption(socket, 5));
        }
    }

    [Fact]
    public void MarketIsReadWhenInstalled()
    {
        API.ServerSide.Listings.AddRange(new[] { "Wood 10", "Stone 20" });
        Assert.True(Marketplace_API.IsInstalled());
        Assert.Equal("Wood 10\nStone 20", Marketplace_API.TestMarket(0));
    }

    [Fact]
    public void MarketIsAbsentWithoutTheAddOn()
    {
        // Only the test assembly and the plugin are copied, so the add-on cannot be resolved in
        // the new domain.
        var dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName;
        foreach (var dll in new[] { "tests.dll", "ServerControlTest.dll" })
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, dll), Path.Combine(dir, dll));
        var domain = AppDomain.CreateDomain("without the add-on", null, new AppDomainSetup { ApplicationBase = dir });
        // ReadMarket is static, so the callback carries no instance into the other domain; its
        // result comes back through domain data.
        domain.DoCallBack(ReadMarket);
        // "-" is what TestMarket returns for page 0 when the add-on is missing.
        Assert.Equal("False -", domain.GetData("market"));
    }

    static void ReadMarket()
    {
        AppDomain.CurrentDomain.SetData("market", Marketplace_API.IsInstalled() + " " + Marketplace_API.TestMarket(0));
    }
}
