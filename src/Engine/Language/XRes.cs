// The game's text classes, one per string table (see XResTable).
namespace Zenvodor.XQuestARPG1.Engine.Language
{
    /// <summary>
    /// Each class wraps one XResTable named after the class, and its GetString and Reset pass the
    /// call straight to that table.
    /// </summary>
    public static class XRes
    {
        /// <summary>
        /// This is a static readonly field, so every caller shares one table instance.
        /// </summary>
        public static readonly XResTable ResourceManager = new XResTable("XRes");
        public static string GetString(string key) { return ResourceManager.GetString(key); }
        public static void Reset() { ResourceManager.Reset(); }
    }

    public static class XMonstersRes
    {
        public static readonly XResTable ResourceManager = new XResTable("XMonstersRes");
        public static string GetString(string key) { return ResourceManager.GetString(key); }
        public static void Reset() { ResourceManager.Reset(); }
    }

    /// <summary>
    /// CardsHelper builds keys for this table from enum names, such as "rarity", "category" or
    /// "subcategory" followed by the value's name, so renaming an enum value changes the key that
    /// is looked up.
    /// </summary>
    public static class XCardsRes
    {
        public static readonly XResTable ResourceManager = new XResTable("XCardsRes");
        public static string GetString(string key) { return ResourceManager.GetString(key); }
        public static void Reset() { ResourceManager.Reset(); }
    }

    /// <summary>
    /// CardsHelper asks this table for "category" followed by a SpellCategories name: warrior,
    /// ranger or mage.
    /// </summary>
    public static class XSpellsRes
    {
        public static readonly XResTable ResourceManager = new XResTable("XSpellsRes");
        public static string GetString(string key) { return ResourceManager.GetString(key); }
        public static void Reset() { ResourceManager.Reset(); }
    }

    public static class XQuestsRes
    {
        public static readonly XResTable ResourceManager = new XResTable("XQuestsRes");
        public static string GetString(string key) { return ResourceManager.GetString(key); }
        public static void Reset() { ResourceManager.Reset(); }
    }

    public static class XLocationsRes
    {
        public static readonly XResTable ResourceManager = new XResTable("XLocationsRes");
        public static string GetString(string key) { return ResourceManager.GetString(key); }
        public static void Reset() { ResourceManager.Reset(); }
    }

    public static class XUIRes
    {
        public static readonly XResTable ResourceManager = new XResTable("XUIRes");
        public static string GetString(string key) { return ResourceManager.GetString(key); }
        public static void Reset() { ResourceManager.Reset(); }
    }

    public static class XHelpRes
    {
        public static readonly XResTable ResourceManager = new XResTable("XHelpRes");
        public static string GetString(string key) { return ResourceManager.GetString(key); }
        public static void Reset() { ResourceManager.Reset(); }
    }

    /// <summary>
    /// Each Reset reaches only its own table, so resetting all texts takes a call on every class.
    /// </summary>
    public static class XIAPRes
    {
        public static readonly XResTable ResourceManager = new XResTable("XIAPRes");
        public static string GetString(string key) { return ResourceManager.GetString(key); }
        public static void Reset() { ResourceManager.Reset(); }
    }

    public static class XAchievRes
    {
        /// <summary>
        /// Unlike the other classes this one has no GetString, so callers read the table through
        /// ResourceManager.
        /// </summary>
        public static readonly XResTable ResourceManager = new XResTable("XAchievRes");
        public static void Reset() { ResourceManager.Reset(); }
    }
}
