// Stand-in for the in-app store plug-in (SOLMERENInApp). Billing cannot be had here: every
// purchase answers unpaid, and nothing makes it pay.
using UnityEngine;

public class SOLMERENInApp
{
    public static readonly SOLMERENInApp instance = new SOLMERENInApp();

    public void BuyFromStore(string productId)
    {
        Debug.Log("store: the purchase of " + productId + " was not completed");
    }
}
