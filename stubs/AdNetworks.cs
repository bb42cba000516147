// Stand-ins for the Tapjoy and Upsight ad plug-ins: no ad service is reached, each call prints one line.
using System;

public static class TapjoyPlugin
{
    public static void RequestTapjoyConnect(string appId, string secretKey)
    {
        Console.WriteLine("ad: tapjoy connect " + appId);
    }
}

public static class Upsight
{
    public static void init(string appToken, string appSecret, object pushSenderId)
    {
        Console.WriteLine("ad: upsight init " + appToken);
    }

    public static void requestAppOpen()
    {
        Console.WriteLine("ad: upsight app open");
    }

    public static void sendContentRequest(string placement, bool showOverlay, bool animate, object dimensions)
    {
        Console.WriteLine("ad: upsight content " + placement);
    }
}
