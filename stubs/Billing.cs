// Stand-in for the in-app billing service, which is not rebuilt here: it charges no one and
// answers every purchase unpaid. Only a test's own call of PurchaseSuccessful stands for a paid
// purchase.
using UnityEngine;

public interface IGSSInAppPurchases
{
    void PurchaseSuccessful(string id);
    void PurchaseFailed(string id);
}

public static class PELDERIXInAppPurchases
{
    public static void PurchaseItem(string id, IGSSInAppPurchases listener)
    {
        Debug.Log("Purchase not paid: " + id);
        listener.PurchaseFailed(id);
    }
}
