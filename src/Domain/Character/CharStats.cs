using Newtonsoft.Json;
using System.Xml.Serialization;

namespace Zenvodor.XQuestARPG1.Domain.Character
{
    /// <summary>
    /// A character's four attributes. The base values come from the character definition and are
    /// rebuilt on load; the points the player assigned are saved.
    /// </summary>
    public class CharStats
    {
        [JsonIgnore, XmlIgnore]
        public int BaseStr;
        [JsonIgnore, XmlIgnore]
        public int BaseDex;
        [JsonIgnore, XmlIgnore]
        public int BaseInt;
        [JsonIgnore, XmlIgnore]
        public int BaseCon;

        [JsonProperty("ustr")]
        public int UserStr;
        [JsonProperty("udex")]
        public int UserDex;
        [JsonProperty("uint")]
        public int UserInt;
        [JsonProperty("ucon")]
        public int UserCon;

        [JsonIgnore, XmlIgnore]
        public int Str { get { return BaseStr + UserStr; } }
        [JsonIgnore, XmlIgnore]
        public int Dex { get { return BaseDex + UserDex; } }
        [JsonIgnore, XmlIgnore]
        public int Int { get { return BaseInt + UserInt; } }
        [JsonIgnore, XmlIgnore]
        public int Con { get { return BaseCon + UserCon; } }
    }
}
