// Stand-in for the phone's ad network and share sheet: prints what the player would see.
using UnityEngine;

public static class AdNetwork
{
    // A video ("Show_Video_Ads") is reported watched to the end; every request reports "true" when asked.
    public static void Request(string request, System.Action<string> onResult = null)
    {
        Host.Print("ad: " + request);
        onResult?.Invoke("true");
    }

    public static void Share(string file) => Host.Print("share: " + file);
}
