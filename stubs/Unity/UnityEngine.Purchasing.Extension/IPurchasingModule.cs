// Stands in for Unity IAP's purchasing module interface (UnityEngine.Purchasing.Extension).
namespace UnityEngine.Purchasing.Extension
{
    public interface IPurchasingModule
    {
        // The store whose product ids purchases use.
        string storeName { get; }
    }
}
