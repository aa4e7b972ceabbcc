// Stand-in for Unity IAP (UnityEngine.Purchasing): every purchase fails as unpaid unless a test sets TestAnswersPaid.
namespace UnityEngine.Purchasing
{
    public enum PurchaseProcessingResult
    {
        Complete,
        Pending
    }

    public enum PurchaseFailureReason
    {
        PaymentDeclined
    }

    public class Product
    {
        public readonly string id;

        public Product(string id)
        {
            this.id = id;
        }
    }

    public class PurchaseEventArgs
    {
        public readonly Product purchasedProduct;

        public PurchaseEventArgs(Product product)
        {
            purchasedProduct = product;
        }
    }

    public interface IStoreListener
    {
        PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e);
        void OnPurchaseFailed(Product product, PurchaseFailureReason reason);
    }

    public interface IStoreController
    {
        void InitiatePurchase(string productId);
    }

    public static class UnityPurchasing
    {
        public static bool TestAnswersPaid;

        /// <summary>
        /// Unity IAP's Initialize takes a ConfigurationBuilder, returns nothing and hands the
        /// controller to the listener's OnInitialized callback, but this one returns the controller
        /// at once.
        /// </summary>
        public static IStoreController Initialize(IStoreListener listener)
        {
            return new Store(listener);
        }

        private class Store : IStoreController
        {
            private readonly IStoreListener listener;

            public Store(IStoreListener listener)
            {
                this.listener = listener;
            }

            public void InitiatePurchase(string productId)
            {
                Product product = new Product(productId);
                Debug.Log("[IAP] purchase " + productId + (TestAnswersPaid ? " paid" : " unpaid"));
                if (TestAnswersPaid)
                {
                    listener.ProcessPurchase(new PurchaseEventArgs(product));
                }
                else
                {
                    listener.OnPurchaseFailed(product, PurchaseFailureReason.PaymentDeclined);
                }
            }
        }
    }
}
