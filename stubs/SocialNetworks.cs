// Stand-in for the native share plug-in: prints what would be shared.
using UnityEngine;

public static class SocialNetworks
{
    public static void ShareURL(string text, string url) => Debug.Log("[share] " + text + " " + url);
}
