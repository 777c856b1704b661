// Stands in for Unity IAP's receipt validator (UnityEngine.Purchasing.Security): it refuses every receipt.
using System;

namespace UnityEngine.Purchasing.Security
{
    public interface IPurchaseReceipt { }

    public class IAPSecurityException : Exception
    {
        public IAPSecurityException(string message) : base(message) { }
    }

    public class CrossPlatformValidator
    {
        public CrossPlatformValidator(byte[] googlePublicKey, byte[] appleRootCert, string appBundleId) { }

        // No store keys ship with the game, so no receipt can be verified.
        public IPurchaseReceipt[] Validate(string unityIAPReceipt)
        {
            throw new IAPSecurityException("Receipt not verifiable: no store keys");
        }
    }
}
