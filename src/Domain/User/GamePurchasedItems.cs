/*
 * Keeps the owned durable product ids and the like flag together in one JSON file through
 * UserDataFile; adding a product writes the file at once.
 */
using System.Collections.Generic;

namespace Zenvodor.XQuestARPG1.Domain.User
{
    /// <summary>
    /// Durable store products the player owns, and the one-time Facebook like reward.
    /// </summary>
    public class GamePurchasedItems
    {
        private const string FileName = "xqpurchases.xqs";

        public List<string> IAPDurableProducts = new List<string>();
        public bool HasLikedFacebook;

        public static GamePurchasedItems Load()
        {
            // A missing or unreadable file gives a fresh object with an empty list and the flag
            // false.
            return UserDataFile.Load<GamePurchasedItems>(FileName) ?? new GamePurchasedItems();
        }

        public void Save()
        {
            UserDataFile.Save(FileName, this);
        }

        public void AddDurableProduct(string productId)
        {
            if (!IAPDurableProducts.Contains(productId))
            {
                IAPDurableProducts.Add(productId);
            }

            // Saves even when the id was already there; the check above keeps one entry per
            // product.
            Save();
        }
    }
}
