/*
 * Defines the in-app product catalogue and the rules around it. It sets which product ids exist,
 * whether each is consumable or durable, what gold and arcanes a consumable grants, and which
 * durable packs a player may still buy. GetBuilder turns the id lists into the Unity Purchasing
 * configuration that IAPEngine passes to the store, and ApplyConsumableProduct credits a bought
 * pack to the current save slot. The title, description and price helpers prefer text from XIAPRes
 * and fall back to the store's own metadata. ValidateRecepit checks a receipt on device builds and
 * records the result as an analytics event.
 */
using Zenvodor.XQuestARPG1.Common;
using Zenvodor.XQuestARPG1.Engine.Language;
using Zenvodor.XQuestARPG1.Utilities;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.Purchasing.Security;
//---------
namespace Zenvodor.XQuestARPG1.Engine
{
    public class IAPHelper
    {
        public IAPHelper()
        {

        }

        public static ConfigurationBuilder GetBuilder()
        {
            // Each product is registered under the same id for GooglePlay, MacAppStore and WinRT,
            // so the store-side ids must equal the ids in these lists. Durable packs become
            // NonConsumable and gold packs Consumable.
            var builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());
            //--------------------Complete Game----------------
            var packIds = IAPHelper.GetProductsDurable();
            foreach (string pId in packIds)
            {
                builder.AddProduct(pId, ProductType.NonConsumable, new IDs()
                {
                    {
                        pId,
                        GooglePlay.Name
                    },
                    {
                        pId,
                        MacAppStore.Name
                    },
                    { pId,WinRT.Name },
                });
            }
            //--------------------Gold Packs----------------

            var gCoinsIds = IAPHelper.GetProductsConsumable(false);//No customs
            foreach (string pCod in gCoinsIds)
            {
                builder.AddProduct(pCod, ProductType.Consumable, new IDs()
                {
                    {
                        pCod,
                       GooglePlay.Name
                    },
                    {
                pCod,
                        MacAppStore.Name
                    },
                    { pCod,WinRT.Name },
                });
            }

            return builder;
        }

        /// <summary>
        /// Credits the gold and arcanes a consumable grants and saves the slot once if anything was
        /// added. For example, aql_gold_arcanes_std3 adds 100000 gold and 20 arcanes, while an id
        /// missing from both tables adds nothing and skips the save. XQContext.Slot must be set
        /// when the id is a gold pack.
        /// </summary>
        public static void ApplyConsumableProduct(string productId)
        {
            var gold = IAPHelper.GetGoldByProduct(productId);
            if (gold > 0)
            {
                XQContext.Slot.PlayerGold += gold;
            }
            var arcanes = IAPHelper.GetArcanesByProduct(productId);
            if (arcanes > 0)
            {
                XQContext.Slot.PlayerArcanes += arcanes;
            }

            if ((gold > 0) || (arcanes > 0))
            {
                XQContext.SaveCurrentSlot(XQContext.Slot.SaveType);
            }
        }

        //-------PRODUCTS----------------------
        public static List<string> GetAllProducts(bool includeCustom)
        {
            // Durable ids come first, followed by the gold packs.
            var list = new List<string>();
            list.AddRange(IAPHelper.GetProductsDurable());
            list.AddRange(IAPHelper.GetProductsGoldConsumable(includeCustom));
            return list;
        }

        public static List<string> GetProductsConsumable(bool includeCustom)
        {
            var list = new List<string>();
            list.AddRange(IAPHelper.GetProductsGoldConsumable(includeCustom));
            return list;
        }

        public static List<string> GetProductsRemovingAds()
        {
            return IAPHelper.GetProductsDurable();
        }

        /// <summary>
        /// Each call builds a new list, so callers such as RemovePurchasedProducts can remove
        /// entries without altering the catalogue.
        /// </summary>
        public static List<string> GetProductsGoldConsumable(bool includeCustom)
        {
            var pc = new List<string>(){
            "aql_gold_arcanes_std1",
            "aql_gold_arcanes_std2",
            "aql_gold_arcanes_std3",
            "aql_gold_arcanes_std4",
            "aql_gold_arcanes_std5",
            "aql_gold_arcanes_std6",
            };
            return pc;
        }

        public static List<string> GetProductsDurable()
        {
            var pc = new List<string>(){
            "aql_act2pack",
            "aql_act3pack",
                "aql_acts23_bundle",
            };
            return pc;
        }

        /// <summary>
        /// Always empty, so IsProductCustom returns false for every id.
        /// </summary>
        public static List<string> GetProductsCustom()
        {
            var list = new List<string>();
            return list;
        }

        /// <summary>
        /// Anything outside the gold-pack list counts as durable, including an unknown or
        /// misspelled id.
        /// </summary>
        public static bool IsProductDurable(string productId)
        {
            return (!IAPHelper.IsProductConsumable(productId));
        }
        public static bool IsProductConsumable(string productId)
        {
            var list = IAPHelper.GetProductsGoldConsumable(true);
            return list.Contains(productId);
        }

        public static bool IsProductCustom(string productId)
        {
            var list = IAPHelper.GetProductsCustom();
            return list.Contains(productId);
        }

        /// <summary>
        /// Keyed by the same six ids as GetProductsGoldConsumable; any other id, durable packs
        /// included, yields 0.
        /// </summary>
        public static int GetGoldByProduct(string productId)
        {
            switch (productId)
            {
                case "aql_gold_arcanes_std1":
                    return 20000;
                case "aql_gold_arcanes_std2":
                    return 50000;
                case "aql_gold_arcanes_std3":
                    return 100000;
                case "aql_gold_arcanes_std4":
                    return 175000;
                case "aql_gold_arcanes_std5":
                    return 350000;
                case "aql_gold_arcanes_std6":
                    return 700000;
            }
            return 0;
        }

        /// <summary>
        /// Arcane amounts for the same six ids; a result of 0 makes ApplyConsumableProduct add
        /// nothing.
        /// </summary>
        public static int GetArcanesByProduct(string productId)
        {
            switch (productId)
            {
                case "aql_gold_arcanes_std1":
                    return 5;
                case "aql_gold_arcanes_std2":
                    return 15;
                case "aql_gold_arcanes_std3":
                    return 20;
                case "aql_gold_arcanes_std4":
                    return 35;
                case "aql_gold_arcanes_std5":
                    return 65;
                case "aql_gold_arcanes_std6":
                    return 100;
            }
            return 0;
        }

        /// <summary>
        /// Tries the resource "&lt;id&gt;_name" first and uses the store title only when that comes
        /// back null or empty.
        /// </summary>
        public static string GetProductTitle(Product product)
        {
            string res = string.Empty;
            res = IAPHelper.GetProductTitle(product.definition.id);
            if (string.IsNullOrEmpty(res))
            {
                res = IAPHelper.GetOriginalProductTitle(product);
            }
            return res;
        }

        public static string GetProductTitle(string productId)
        {
            string res = string.Empty;
            // A missing resource or a lookup exception leaves res null or empty, so the caller's
            // fallback applies.
            try { res = XIAPRes.ResourceManager.GetString(productId + "_name"); }
            catch { }
            return res;
        }

        private static string GetOriginalProductTitle(Product product)
        {
            var res = product.metadata.localizedTitle;
            if (string.IsNullOrEmpty(res))
            {
                res = "???";

            }
            else
            {
                // Text from the first "(" onwards is cut off and the rest trimmed, so "Gold Pack
                // (Game)" becomes "Gold Pack". A "(" at position 0 is left in place because
                // IndexOf must be greater than 0.
                if (res.IndexOf("(") > 0)
                {
                    res = res.Substring(0, res.IndexOf("(")).Trim();
                }
            }
            return res;
        }

        /// <summary>
        /// Both description methods read XIAPRes with a "_desc" or "_longdesc" suffix. When that
        /// fails or is empty they fall back to the store's localized description, so without
        /// resources both return the same text.
        /// </summary>
        public static string GetProductShortDescription(Product product)
        {
            string res = string.Empty;
            string pId = product.definition.id;
            try { res = XIAPRes.GetString(pId + "_desc"); }
            catch { }
            if (string.IsNullOrEmpty(res))
            {
                res = IAPHelper.GetOriginalProductDesc(product);
            }
            return res;
        }

        public static string GetProductLongDescription(Product product)
        {
            string res = string.Empty;
            string pId = product.definition.id;
            try { res = XIAPRes.GetString(pId + "_longdesc"); }
            catch { }
            if (string.IsNullOrEmpty(res))
            {
                res = IAPHelper.GetOriginalProductDesc(product);
            }
            return res;
        }

        private static string GetOriginalProductDesc(Product product)
        {
            var res = product.metadata.localizedDescription;
            if (string.IsNullOrEmpty(res))
            {
                res = "???";

            }
            return res;
        }

        public static string GetProductPrice(Product product)
        {
            if (string.IsNullOrEmpty(product.metadata.localizedPriceString))
            {
                // Used only when the store gives no formatted price string. The number is
                // formatted with up to two decimals in the current culture and the ISO code is
                // appended with no space, so 4.5 with USD gives "4.5USD" and 3 gives "3USD".
                return product.metadata.localizedPrice.ToString("0.##") + product.metadata.isoCurrencyCode;
            }
            else
            {
                return product.metadata.localizedPriceString;
            }

        }

        /// <summary>
        /// Decides whether a durable pack should still be offered. Ids outside the durable list are
        /// rejected, and owning the bundle hides both act packs. The bundle is hidden once both act
        /// packs are owned, and act 3 is only offered after act 2 is owned. Otherwise a pack is
        /// offered while not yet owned. With nothing owned, act2 is true, act3 is false and the
        /// bundle is true. If any check throws, the error is logged and true is returned.
        /// </summary>
        public static bool IsDurableProductPurchasable(string productId)
        {
            try
            {
                var list = IAPHelper.GetProductsDurable();
                if (!list.Contains(productId))
                {
                    return false;
                }
                //1.Si compro todo, estos ya no son purchase
                if (XQContext.IsProductPurchased("aql_acts23_bundle"))
                {
                    if ((productId == "aql_act2pack")
                        || (productId == "aql_act3pack"))
                    {
                        return false;
                    }
                }
                if (productId == "aql_acts23_bundle")
                {
                    if (XQContext.IsProductPurchased("aql_act2pack")
                        && (XQContext.IsProductPurchased("aql_act3pack")))
                    {
                        return false;
                    }
                }
                if (productId == "aql_act3pack")
                {
                    if (!XQContext.IsProductPurchased("aql_act2pack"))
                    {
                        return false;
                    }
                }
                //2. si el actual, esta en las comprables, no lo es
                return !XQContext.IsProductPurchased(productId);

            }
            catch (Exception ex)
            {
                Debug.LogError("Error: " + ex);
            }
            //Por si acaso, si algo falla...
            return true;
        }

        /// <summary>
        /// Removes from the given list, in place, ids the player no longer needs to buy. Both loops
        /// run from the last index down, so RemoveAt never shifts an entry that is still to be
        /// checked. An exception stops the filtering part way, and entries already removed stay
        /// removed.
        /// </summary>
        public static void RemovePurchasedProducts(List<string> productsIds)
        {
            try
            {
                //1. Remover lo que ya incluye el Bundle
                if (XQContext.IsProductPurchased("aql_acts23_bundle"))
                {
                    for (var i = productsIds.Count - 1; i >= 0; i--)
                    {
                        if ((productsIds[i] == "aql_act2pack") || (productsIds[i] == "aql_act3pack"))
                        {
                            productsIds.RemoveAt(i);
                        }
                    }
                }
                //2.Remover Lo que ya se compro por completo
                for (var i = productsIds.Count - 1; i >= 0; i--)
                {
                    if (XQContext.IsProductPurchased(productsIds[i]))
                    {
                        productsIds.RemoveAt(i);
                    }
                }
            }
            catch (Exception ex)
            {
                Debug.LogError("Error: " + ex);
            }


        }

        //--------------
        public static bool ValidateRecepit(PurchaseEventArgs e)
        {
            //---VALIDATOR
            if (!Application.isEditor)//No validar en editor
            {
                // Skipped in the editor, where true is returned directly. On devices the receipt
                // is rejected with false only when Validate throws IAPSecurityException. Any other
                // exception is logged, yet the method still returns true.
                var validator = new CrossPlatformValidator(GooglePlayTangle.Data(), AppleTangle.Data(), Application.identifier);
                try
                {
                    // On Google Play, result has a single product ID.
                    // On Apple stores, receipts contain multiple products.
                    IPurchaseReceipt[] result = validator.Validate(e.purchasedProduct.receipt);
                    // Each outcome sends an analytics event carrying the product id: IAPVerified,
                    // IAPInvalid or IAPInvalidGenError.
                    AnalyticsHelper.LogEvent("IAPVerified",
                                     new Dictionary<string, object>{{"ProductId", e.purchasedProduct.definition.id},
                                                                });
                }
                catch (IAPSecurityException)
                {
                    LogHelper.LogDebug("IAP Invalid receipt, not unlocking content");
                    AnalyticsHelper.LogEvent("IAPInvalid",
                                     new Dictionary<string, object>{{"ProductId", e.purchasedProduct.definition.id},
                                                                });
                    return false;
                }
                catch (Exception ex)
                {
                    LogHelper.LogDebug("IAP Validation error: " + ex);
                    AnalyticsHelper.LogEvent("IAPInvalidGenError",
                                     new Dictionary<string, object>{{"ProductId", e.purchasedProduct.definition.id},
                                                                });
                }
            }

            return true;
        }

    }
}
