/*
 * Reports whether Unity sees any network route, counting both carrier data and local-area
 * reachability as connected.
 */
using UnityEngine;

public static class CheckInternetConnection
{
    public static bool InternetStatus()
    {
        if (Application.internetReachability != NetworkReachability.NotReachable) {
            return true;
        } 
        return false;
    }
}
