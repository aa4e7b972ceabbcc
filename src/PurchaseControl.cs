/*
 * Handles in-app purchases. The store is initialized on the first purchase click, and each
 * delivered product id is decoded into a goods kind and a price tier. Grant adds the amount to
 * health or to a prop count, then refreshes and destroys the last open shop view of that kind.
 * UnityAdsButton reuses Grant for ad rewards.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.Purchasing;

public class PurchaseControl : ControlsBase<PurchaseControl>, IStoreListener
{
    private IStoreController m_Store;
    private string[] m_Kinds = { "health", "find", "ice", "key" };
    /// <summary>
    /// Rows follow m_Kinds (health, find, ice, key) and columns are tiers 1 to 4.
    /// </summary>
    private int[][] m_Amounts =
    {
        new[] { 2, 12, 40, 70 },
        new[] { 1, 12, 40, 70 },
        new[] { 1, 12, 40, 70 },
        new[] { 5, 220, 700, 1300 },
    };

    public void OnPurchaseClicked(string productId)
    {
        if (m_Store == null)
        {
            m_Store = UnityPurchasing.Initialize(this);
        }
        m_Store.InitiatePurchase(productId);
    }

    public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e)
    {
        string id = e.purchasedProduct.id;
        // The id is a kind name plus two characters, the last being the tier digit. For "find_3",
        // "find" gives kind 1 and '3' - '1' gives tier 2, which grants 40. The second-last
        // character is never checked.
        int kind = id.Length > 2 ? System.Array.IndexOf(m_Kinds, id.Substring(0, id.Length - 2)) : -1;
        int tier = id[id.Length - 1] - '1';
        if (kind < 0 || tier < 0 || tier > 3)
        {
            Debug.LogError("Unknown product: " + id);
            // Unknown ids are still returned as Complete, so nothing is granted and the store
            // treats the purchase as processed.
            return PurchaseProcessingResult.Complete;
        }
        Grant(kind, m_Amounts[kind][tier]);
        return PurchaseProcessingResult.Complete;
    }

    public void Grant(int kind, int amount)
    {
        UserBaseInfoControl user = UserBaseInfoControl.Instance;
        if (kind == 0)
        {
            user.AddHealth(amount);
        }
        else if (kind == 1)
        {
            user.AddFindProp(amount);
        }
        else if (kind == 2)
        {
            user.AddIceProp(amount);
        }
        else
        {
            user.AddKeyProp(amount);
        }
        // Shop views number their type as kind + 1, from 1 for health to 4 for key.
        ShopViews shop = Object.FindObjectsOfType<ShopViews>().LastOrDefault(s => s.m_Type == kind + 1);
        if (shop != null)
        {
            shop.RefreshView();
            Object.Destroy(shop.gameObject);
        }
    }

    public void OnPurchaseFailed(Product product, PurchaseFailureReason reason)
    {
        Debug.Log("Purchase failed: " + product.id + " " + reason);
    }
}
