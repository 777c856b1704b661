/*
 * Shows one piece of equipment in a details view and offers buttons that depend on the display
 * mode. SetCurrentMode stores the mode and SetCurrentItem reads it, so the mode must be set before
 * the item. SetCurrentItem fills in the name, rarity, icon, price, primary attribute, requirements
 * and affixes, then chooses which buttons to show. The stored Item and ItemIdx are passed back
 * unchanged through one of three events when a button handler runs. Any exception during filling
 * is logged and swallowed, so the panel can be left partly updated.
 */
using UnityEngine;
using UnityEngine.UI;
using Zenvodor.XQuestARPG1.Common;
using Zenvodor.XQuestARPG1.Domain.Cards;
using Zenvodor.XQuestARPG1.Engine;
using Zenvodor.XQuestARPG1.Engine.Language;
using Zenvodor.XQuestARPG1.Items.Base;
using Zenvodor.XQuestARPG1.Utilities;
using System;

namespace Zenvodor.XQuestARPG1.Panels {
    // ========================================================================
    public class EquipmentDetailsPanel : BaseUI {
        /// <summary>
        /// Read only inside SetCurrentItem, so changing it afterwards has no visible effect until
        /// SetCurrentItem is called again.
        /// </summary>
        public EquipmentDetailsModes Mode;
        /// <summary>
        /// Item and ItemIdx hold whatever was last passed to SetCurrentItem, null included; this
        /// class never reads ItemIdx itself and only hands it to the click events.
        /// </summary>
        [HideInInspector]
        public GameCardEquipment Item;
        [HideInInspector]
        public int ItemIdx;

        public GameObject TitleBar;
        public GameObject StatsBar;
        public GameObject NameBar;

        public Text txtHeaderTitle;
        public Text txtItemName;
        public Text txtItemCategory;
        public Text txtGoldCost; // gold cost, repair cost or sell cost depending on mode
        public Text txtRarity;

        public Image imgRarity;
        public Image imgItemIcon;
        public Image imgItemIconHolder;
        public Image imgItemUnidentified;
        public Image imgGoldIcon;

        public GameObject pnlPrimaryAttribute;
        public Text txtPrimaryAttribute;
        public Text txtDurability;
        public Text txtRequirements;
        public Text txtAttributes;
        /// <summary>
        /// Hidden for every non-null item and shown again only in HeroManagementInventory mode, to
        /// explain why the item cannot be equipped.
        /// </summary>
        public GameObject equipRequirementsPanel;
        public Text txtEquipStatsRequirements;

        public EquipmentAffixesPanel affixesPanel;

        /// <summary>
        /// btnSingle is used by the market, equipped and compare modes, while the left and right
        /// pair is used only by HeroManagementInventory.
        /// </summary>
        public Button btnSingle;
        public Button btnDoubleLeft;
        public Button btnDoubleRight;

        /// <summary>
        /// All three delegates have the same signature and receive the panel's stored Item and
        /// ItemIdx.
        /// </summary>
        public delegate void ButtonSingleClickedDelegate(GameCardEquipment item, int itemIdx);
        public delegate void ButtonDoubleLeftClickedDelegate(GameCardEquipment item, int itemIdx);
        public delegate void ButtonDoubleRightClickedDelegate(GameCardEquipment item, int itemIdx);

        public event ButtonSingleClickedDelegate ButtonSingleClicked;
        public event ButtonDoubleLeftClickedDelegate ButtonDoubleLeftClicked;
        public event ButtonDoubleRightClickedDelegate ButtonDoubleRightClicked;

        /// <summary>
        /// The mode decides the header text, which cost is shown and which buttons appear;
        /// GamePickup, EquippedNoActions and SocketsNoActions show no button at all.
        /// </summary>
        public enum EquipmentDetailsModes {
            MarketBuy,
            MarketSell,
            MarketRepair,
            MarketBuyBack,
            HeroManagementInventory,
            HeroManagementEquipped,
            GamePickup,
            CompareEquipped,
            EquippedNoActions,
            SocketsNoActions
        }

        public void SetCurrentMode(EquipmentDetailsModes mode) {
            this.Mode = mode;
        }

        /// <summary>
        /// Works in a fixed order: it hides or shows the bars, resets every button to hidden, sets
        /// the header, and then fills the fields and shows the buttons for the current Mode. With a
        /// null item the header is still set, but the bars and buttons stay hidden.
        /// </summary>
        public void SetCurrentItem(GameCardEquipment equip, int itemIdx) {
            try {
                this.Item = equip;
                this.ItemIdx = itemIdx;
                SetActive(TitleBar, (equip != null));
                SetActive(NameBar, (equip != null));
                SetActive(StatsBar, (equip != null));
                
                // Buttons from the previous item or mode are cleared here so that the mode
                // branches below only have to switch on what they need.
                SetActive(btnDoubleLeft, false);
                SetActive(btnDoubleRight, false);
                SetActive(btnSingle, false);

                if (Mode == EquipmentDetailsModes.CompareEquipped || Mode == EquipmentDetailsModes.EquippedNoActions) {
                    SetText(txtHeaderTitle, XRes.GetString("equipsCurrentlyEquipped"));
                }
                else {
                    SetText(txtHeaderTitle, XRes.GetString("equipsDetails"));
                }

                if (equip != null) {
                    SetText(txtItemName, equip.Name);
                    txtRarity.color = CardsHelper.GetColorByRarity(equip.Rarity);
                    txtRarity.text = CardsHelper.GetRarityName(equip.Rarity);

                    // The rarity frame sprite is only loaded when imgItemIcon is assigned, so
                    // imgRarity keeps its old sprite when the icon image is missing.
                    if (imgItemIcon != null) { 
                        // set icon
                        string rarityColorName = "rarity-A";
                        // Any rarity not listed below, such as the lowest tier, falls back to the
                        // "rarity-A" sprite.
                        if (equip.Rarity == XQConsts.EquipRarities.B_Uncommon) {
                            rarityColorName = "rarity-B";
                        } else if (equip.Rarity == XQConsts.EquipRarities.C_Rare) {
                            rarityColorName = "rarity-C";
                        } else if (equip.Rarity == XQConsts.EquipRarities.D_Heroic) {
                            rarityColorName = "rarity-D";
                        } else if (equip.Rarity == XQConsts.EquipRarities.E_Legendary) {
                            rarityColorName = "rarity-E";
                        } else if (equip.Rarity == XQConsts.EquipRarities.F_Unique) {
                            rarityColorName = "rarity-F";
                        }                    
                        imgRarity.sprite = Resources.Load<Sprite>("Icons/Rarity/" + rarityColorName);

                        imgItemIcon.sprite = LevelPrefabs.GetEquipmentIcon(equip);
                        // When no icon sprite is found, the frame and holder are hidden together
                        // with the icon so that no empty frame is left on screen.
                        if (imgItemIcon.sprite == null) {
                            SetActive(imgRarity, false);
                            SetActive(imgItemIcon, false);
                            SetActive(imgItemIconHolder, false);
                        }
                        else {
                            SetActive(imgRarity, true);
                            SetActive(imgItemIcon, true);
                            SetActive(imgItemIconHolder, true);
                        }
                    }

                    if (imgItemUnidentified != null) {
                        SetActive(imgItemUnidentified, equip.IsUnidentified);
                    }

                    // Only GamePickup hides the price; every other mode shows it, even when the
                    // text below becomes "???".
                    if (Mode == EquipmentDetailsModes.GamePickup) {
                        SetActive(imgGoldIcon, false);
                        SetActive(txtGoldCost, false);
                    }
                    else {
                        SetActive(imgGoldIcon, true);
                        SetActive(txtGoldCost, true);
                    }

                    // The "#,##0" format adds thousands separators, so a repair cost of 12345
                    // shows as "12,345" and 0 shows as "0". Repair mode shows RepairCost, sell and
                    // buy-back show SellCost, and every other mode shows GoldCost unless the item
                    // is unidentified.
                    if (Mode == EquipmentDetailsModes.MarketRepair) {
                        SetText(txtGoldCost, equip.RepairCost.ToString("#,##0"));
                    }
                    else if (Mode == EquipmentDetailsModes.MarketSell || Mode == EquipmentDetailsModes.MarketBuyBack) {
                        SetText(txtGoldCost, equip.SellCost.ToString("#,##0"));
                    }
                    else {
                        if (equip.IsUnidentified) {
                            SetText(txtGoldCost, "???");
                        }
                        else {
                            SetText(txtGoldCost, equip.GoldCost.ToString("#,##0"));
                        }
                    }

                    SetText(txtItemCategory, CardsHelper.GetEquipmentCategoryName(equip));

                    string primAttrs = CardsHelper.GetEquipPrimaryAttributeDesc(equip);
                    SetTextAndActive(txtPrimaryAttribute, primAttrs);
                    // The primary attribute panel is hidden when the description is null or empty.
                    SetActive(pnlPrimaryAttribute, (string.IsNullOrEmpty(primAttrs) == false));

                    // Builds the requirement line from an optional hero-level part and an optional
                    // stats part joined by ", ". If both are empty, req stays empty and
                    // txtRequirements is given an empty string.
                    string req = string.Empty;
                    // A minimum level of 1 is never listed. The comparison passes whether the
                    // current hero's level already meets the minimum.
                    if (equip.MinHeroLevel > 1) {
                        req = CardsHelper.GetStatsText(XRes.GetString("heroStatLevel"), "" + equip.MinHeroLevel,
                            XQContext.Hero.CharLevel >= equip.MinHeroLevel);
                    }
                    string reqStats = CardsHelper.GetStatsString(XQContext.Hero, equip.RequiredStats);
                    if (string.IsNullOrEmpty(reqStats) == false) {
                        if (string.IsNullOrEmpty(req) == false) {
                            req += ", ";
                        }
                        req += reqStats;
                    }
                    if (string.IsNullOrEmpty(req) == false) {
                        // For a level-5 item that also has stat requirements, the result is the
                        // level text, then ", ", then the stats text, prefixed with the localized
                        // "equipRequirements" label and wrapped in one color tag.
                        req = "<color=#8b846b>" + XRes.GetString("equipRequirements") + " " + req + "</color>";
                    }
                    SetTextAndActive(txtRequirements, req);

                    // The affix panel is refreshed with the same item, in addition to the plain
                    // affix text below.
                    affixesPanel.SetCurrentItem(equip);

                    string affixes = CardsHelper.GetEquipAffixesDesc(equip);

                    // The affix text is always wrapped in color tags, even when
                    // GetEquipAffixesDesc returns an empty string.
                    string colorAffixes = "<color=#fcb31a>" + affixes + "</color>";
                    SetTextAndActive(txtAttributes, colorAffixes);

                    SetActive(equipRequirementsPanel, false);

                    // Only one branch runs. The market modes and CompareEquipped relabel
                    // btnSingle, HeroManagementEquipped relabels it for non-weapons only, and
                    // HeroManagementInventory uses the left and right pair.
                    if (Mode == EquipmentDetailsModes.MarketBuy) {
                        SetActive(btnSingle, true);
                        UIHelper.SetButtonText(btnSingle, XRes.GetString("itemPurchase"));
                    }
                    else if (Mode == EquipmentDetailsModes.MarketRepair) {
                        SetActive(btnSingle, true);
                        UIHelper.SetButtonText(btnSingle, XRes.GetString("itemRepair"));
                    }
                    else if (Mode == EquipmentDetailsModes.MarketSell) {
                        SetActive(btnSingle, true);
                        UIHelper.SetButtonText(btnSingle, XRes.GetString("itemSell"));
                    }
                    else if (Mode == EquipmentDetailsModes.MarketBuyBack) {
                        SetActive(btnSingle, true);
                        UIHelper.SetButtonText(btnSingle, XRes.GetString("equipsBuyBack"));
                    }
                    else if (Mode == EquipmentDetailsModes.HeroManagementEquipped) {
                        if (equip.EquipmentCategory != XQConsts.EquipCategories.Weapon) { // can't unequip a weapon, only replace them
                            SetActive(btnSingle, true);
                            UIHelper.SetButtonText(btnSingle, XRes.GetString("itemUnequip"));
                        }
                    }
                    else if (Mode == EquipmentDetailsModes.HeroManagementInventory) {
                        // An unidentified item gets no Equip button and shows the localized
                        // unidentified message in the requirements panel instead.
                        if (equip.IsUnidentified) {
                            txtEquipStatsRequirements.text = XRes.GetString("equipsUnidentified");
                            SetActive(txtEquipStatsRequirements, true);
                            SetActive(equipRequirementsPanel, true);
                        }
                        else {
                            if (CardsHelper.IsEquipmentEquippable(equip, XQContext.Hero)) {
                                SetActive(btnDoubleRight, true);
                                UIHelper.SetButtonText(btnDoubleRight, XRes.GetString("itemEquip"));
                            }
                            else {
                                // This reuses the requirement string built above, color markup
                                // included. It can be empty if the hero is refused for a reason
                                // other than level or stats.
                                txtEquipStatsRequirements.text = req;
                                SetActive(txtEquipStatsRequirements, true);
                                SetActive(equipRequirementsPanel, true);
                            }
                        }

                        // The Compare button appears only when the hero already has something in
                        // the slot this item would occupy. Its label is set either way.
                        var slot = LevelHelper.GetEquipmentSlot(equip);
                        GameCardEquipment itemToCompareTo = XQContext.Hero.EquipmentSlots.Get(slot);
                        bool hasItemToCompareTo = (itemToCompareTo != null);
                        SetActive(btnDoubleLeft, hasItemToCompareTo);
                        UIHelper.SetButtonText(btnDoubleLeft, XRes.GetString("itemCompare"));
                    }
                    else if (Mode == EquipmentDetailsModes.CompareEquipped) {
                        SetActive(btnSingle, true);
                        UIHelper.SetButtonText(btnSingle, XRes.GetString("stdClose"));
                    }
                }
                else {
                    // no equipment
                }
            }
            catch (Exception e) {
                // Logs the exception and swallows it, so the caller never sees it and the panel
                // keeps whatever had been filled in so far.
                LogHelper.LogException(e);
            }
        }

        /// <summary>
        /// Each handler raises its event only if it has subscribers, passing the stored Item and
        /// ItemIdx, which may be null and any index.
        /// </summary>
        public void BtnDoubleLeftClicked() {
            if (ButtonDoubleLeftClicked != null) {
                ButtonDoubleLeftClicked(this.Item, this.ItemIdx);
            }
        }

        public void BtnDoubleRightClicked() {
            if (ButtonDoubleRightClicked != null) {
                ButtonDoubleRightClicked(this.Item, this.ItemIdx);
            }
        }

        public void BtnSingleClicked() {
            if (ButtonSingleClicked != null) {
                ButtonSingleClicked(this.Item, this.ItemIdx);
            }
        }

    }

}
