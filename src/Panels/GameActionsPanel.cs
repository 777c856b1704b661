/*
 * Drives the in-game action HUD. It finds the touch buttons, counters and level-up icons under
 * this object, lays the spell buttons out on an arc around the attack button, and turns input-rig
 * button presses into events for listeners. Awake caches the child references through InitGUI, and
 * most other methods rely on that lookup having worked. Each frame, Update polls the named rig
 * buttons, fires the matching events when their gates allow, and refreshes spell-button cooldown
 * and availability. UpdateUI rebuilds the spell layout and counters, while HeroInventoryUpdated
 * and HeroLevelUpdated refresh only their own part. The spell list and each spell button's
 * animator index into it are shared between the layout and the per-frame refresh.
 */
using System;
using System.Collections.Generic;
using ControlFreak2;
using Zenvodor.XQuestARPG1.Common;
using Zenvodor.XQuestARPG1.Controls;
using Zenvodor.XQuestARPG1.Domain.Cards;
using Zenvodor.XQuestARPG1.Engine;
using Zenvodor.XQuestARPG1.Utilities;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Color = UnityEngine.Color;

namespace Zenvodor.XQuestARPG1.Panels
{
  public class GameActionsPanel : MonoBehaviour
  {
    // delegates
    public delegate void ActionDelegate();

    // Events
    public event ActionDelegate OpenInventoryClicked;
    /// <summary>
    /// Raised from Update on a rig button-down. The inventory and potion events fire only while the
    /// matching count is above zero.
    /// </summary>
    public event ActionDelegate QuickHpPotionClicked;
    public event ActionDelegate QuickMpPotionClicked;
    public event ActionDelegate HeroManagementClicked;
    public event ActionDelegate PauseClicked;    

    /// <summary>
    /// Set on Awake and cleared in OnDestroy; the last panel to wake wins.
    /// </summary>
    public static GameActionsPanel Instance;
    protected InputRig rig;
    /// <summary>
    /// Canvas of the controls rig. Its scale factor converts the spell-arc radius from canvas units
    /// into the units used by transform.position.
    /// </summary>
    protected Canvas rigCanvas;
    protected EventSystem eventSystem;
    protected GamepadManager padManager;
    protected TouchButton btnAttack;
    protected TouchButton btnRoll;
    protected TouchButton btnInventory;
    protected TouchButton btnHeroManagement;
    protected TouchButton btnPotionHP;
    protected TouchButton btnPotionMP;
    protected TouchButton btnPause;
    protected Image imgLevelUp;
    protected Image imgLevelUpSkills;
    protected Text txtInventoryCount;
    protected Text txtPotionHPCount;
    protected Text txtPotionMPCount;

    /// <summary>
    /// Spells returned by the hero at the last InitSpellButtons call. Each active spell button's
    /// animator CustomIndex points into this list.
    /// </summary>
    private List<GameCardSpell> spells;

    /// <summary>
    /// Eight cast buttons, BtnCast1 to BtnCast8, in order. Index i pairs with
    /// SpellButtonsAnimators[i] and with a spell whose ButtonBinding is i + 1.
    /// </summary>
    [HideInInspector]
    public List<TouchButton> SpellButtons;
    [HideInInspector]
    public List<TouchButtonAnimatorExtended> SpellButtonsAnimators;


    #region Awake/Start/Destroy

    private void Awake()
    {
      // Instance is set before InitGUI, so it is assigned even when a child lookup fails.
      Instance = this;
      InitGUI();
    }

    private void Start()
    {
      // Start runs after this object's Awake, so the cached references are ready. Spell buttons
      // are not laid out here; that happens in UpdateUI or SetActionsEnabled(true).
      UpdateInventoryCounters();
      UpdatedLevelUp();
      EnableUI();
    }

    private void EnableUI()
    {
    // In the tutorial the hero-management and roll buttons are hidden. SetActionsEnabled also
    // keeps roll hidden there.
    if (XQContext.IsTutorial)
    {
        btnHeroManagement.gameObject.SetActive(false);
        btnRoll.gameObject.SetActive(false);
    }
    }

    /// <summary>
    /// Clears Instance, so no one reaches a destroyed panel after the scene ends.
    /// </summary>
    private void OnDestroy()
    {
      Instance = null;
    }

    #endregion

    /// <summary>
    /// Shows or hides the core action buttons; the pause and hero-management buttons are not
    /// touched. Roll stays hidden during the tutorial whatever the flag.
    /// </summary>
    public void SetActionsEnabled(bool enabled)
    {
      btnAttack.gameObject.SetActive(enabled);
      btnInventory.gameObject.SetActive(enabled);
      btnPotionHP.gameObject.SetActive(enabled);
      btnPotionMP.gameObject.SetActive(enabled);
      btnRoll.gameObject.SetActive(enabled && !XQContext.IsTutorial);
      // The else pairs with if (!enabled). Disabling hides every spell button, enabling rebuilds
      // them through InitSpellButtons, and spell buttons are left alone when SpellButtons is null.
      if (SpellButtons != null)
        if (!enabled) 
        {
          foreach (var button in SpellButtons)
          {
            button.gameObject.SetActive(enabled);
          }
      }
      else
      {
        InitSpellButtons();
      }
    }
    

    #region InitGUI

    /// <summary>
    /// Finds children by name. If a lookup throws, the exception is logged and every field after
    /// that point stays unset.
    /// </summary>
    private void InitGUI()
    {
      try
      {
        rig = GetComponentInChildren<InputRig>(true);
        rigCanvas = rig.gameObject.GetComponentInChildren<Canvas>(true);
        eventSystem = GetComponentInChildren<EventSystem>(true);
        padManager = GetComponentInChildren<GamepadManager>(true);
        btnAttack = gameObject.FindByName("BtnAttack").GetComponent<TouchButton>();
        btnRoll = gameObject.FindByName("BtnRoll").GetComponent<TouchButton>();
        btnPause = gameObject.FindByName("BtnPause").GetComponent<TouchButton>();
        btnInventory = gameObject.FindByName("BtnInventory").GetComponent<TouchButton>();
        btnHeroManagement = gameObject.FindByName("BtnHeroManagement").GetComponent<TouchButton>();

        btnPotionHP = gameObject.FindByName("BtnPotionHP").GetComponent<TouchButton>();
        btnPotionMP = gameObject.FindByName("BtnPotionMP").GetComponent<TouchButton>();

        txtInventoryCount = gameObject.FindByName("TxtInventoryCount").GetComponent<Text>();
        txtPotionHPCount = gameObject.FindByName("TxtPotionHPCount").GetComponent<Text>();
        txtPotionMPCount = gameObject.FindByName("TxtPotionMPCount").GetComponent<Text>();
        imgLevelUp = gameObject.FindByName("ImgLevelUp").GetComponent<Image>();
        imgLevelUpSkills = gameObject.FindByName("ImgLevelUpSkills").GetComponent<Image>();

        SpellButtons = new List<TouchButton>();
        SpellButtonsAnimators = new List<TouchButtonAnimatorExtended>();
        // Expects cast buttons named BtnCast1 to BtnCast8. Each animator is taken from its own
        // button's children, so the two lists stay index-aligned.
        for (var i = 1; i <= 8; i++)
        {
          var tb = gameObject.FindByName("BtnCast" + i).GetComponent<TouchButton>();
          var tba = tb.gameObject.GetComponentInChildren<TouchButtonAnimatorExtended>();
          SpellButtons.Add(tb);
          SpellButtonsAnimators.Add(tba);
        }


        
      }
      catch (Exception ex)
      {
        ex.LogException();
      }
    }
    #endregion

    public void UpdateUI()
    {
      InitSpellButtons();
      UpdateInventoryCounters();
      UpdatedLevelUp();
    }

    /// <summary>
    /// Hides all cast buttons, reactivates those bound to a castable spell, then places the active
    /// ones on an arc around the attack button. Button size, start angle and step depend on how
    /// many spells there are.
    /// </summary>
    private void InitSpellButtons()
    {
      // Hiding first means a button whose spell is no longer castable stays off.
      foreach (var button in SpellButtons)
      {
        button.gameObject.SetActive(false);
      }

      spells = XQContext.Hero.GetSpellsCastableInGame();
      int buttonsNo = spells.Count;
      if (buttonsNo > 0)
      {
        float initAngle = 0;
        float angleIncrement = 0;
        float btnSize = 0f;
        float spacing = 5f;

        // Layout table by spell count: start angle, step between buttons, button size and spacing.
        // Five or more spells keep the default spacing of 5, and more than eight use the
        // eight-spell values. With three spells the buttons sit at 210, 150 and 90 degrees.
        if (buttonsNo <= 2)
        {
          initAngle = 190;
          angleIncrement = -60;
          btnSize = 82;
          spacing = 16;
        }
        else if (buttonsNo == 3)
        {
          initAngle = 210;
          angleIncrement = -60;
          btnSize = 78;
          spacing = 12;
        }
        else if (buttonsNo == 4)
        {
          initAngle = 220;
          angleIncrement = -50;
          btnSize = 72;
          spacing = 8;
        }
        else if (buttonsNo == 5)
        {
          initAngle = 230;
          angleIncrement = -45;
          btnSize = 66;
        }
        else if (buttonsNo == 6)
        {
          initAngle = 235;
          angleIncrement = -40;
          btnSize = 64;
        }
        else if (buttonsNo == 7)
        {
          initAngle = 240;
          angleIncrement = -35;
          btnSize = 62;
        }
        else if (buttonsNo >= 8)
        {
          initAngle = 255;
          angleIncrement = -34;
          btnSize = 58;
        }

        var canvasScale = rigCanvas.scaleFactor;
        // Gap from the attack button's edge is half the square button's diagonal plus spacing, so
        // its corners clear. For three spells: 78 * 1.4142 / 2 ≈ 55.2, plus 12 gives about 67.2.
        float distance = btnSize * 1.4142f / 2;
        distance += spacing;

        var attackRec = btnAttack.gameObject.GetComponent<RectTransform>();
        // Adding half the attack button's width gives the distance from its centre. The canvas
        // scale factor is applied because positions are set through transform.position, not in
        // canvas units.
        var distFromCenter = attackRec.sizeDelta.x / 2 + distance;
        distFromCenter *= canvasScale;

        for (var i = 0; i < buttonsNo; i++)
        {
          var spell = spells[i];
          var bindingNo = spell.ButtonBinding;
          // ButtonBinding is one-based, so binding 1 uses SpellButtons[0]; bindings below 1 or
          // above the button count get no button. If two spells share a binding, the later one's
          // icon and index win.
          var index = bindingNo - 1;
          if (index >= 0 && index < SpellButtons.Count)
          {
            var button = SpellButtons[index];
            var anim = SpellButtonsAnimators[index];
            button.gameObject.SetActive(true);
            anim.SetImage(LevelPrefabs.GetSpellIcon(spell));
            // Records the spell's position in spells so UpdateSpellButtons can find it from the
            // button.
            anim.CustomIndex = i;
          }
        }

        // Angles are handed out in button-index order among active buttons, so the arc follows
        // binding numbers, not spell-list order. Inactive slots take no angle.
        float currentAngle = initAngle;
        Vector3 center = btnAttack.transform.position;
        for (var i = 0; i < SpellButtons.Count; i++)
        {
          var button = SpellButtons[i];
        if (button.gameObject.activeSelf)
        {
          var rec = button.gameObject.GetComponent<RectTransform>();
          rec.sizeDelta = new Vector2(btnSize, btnSize);


          var newPos = CalculateSpellButtonPosition(center, distFromCenter, currentAngle);
          button.transform.position = newPos;
          button.InvalidateHierarchy();
          currentAngle += angleIncrement;

        }
        }
      }

      // Applies availability and cooldown state at once instead of waiting for the next Update.
      UpdateSpellButtons();
    }

    /// <summary>
    /// Called every frame from Update. For each active button it reads its spell through
    /// CustomIndex and sets the disabled, toggle and cooldown visuals.
    /// </summary>
    private void UpdateSpellButtons()
    {
      for (var i = 0; i < SpellButtons.Count; i++)
      {
        if (SpellButtons[i].gameObject.activeInHierarchy)
        {
          var buttonAnimator = SpellButtonsAnimators[i];
          var index = buttonAnimator.CustomIndex;
          // spells is null until InitSpellButtons has run, so no state is applied before the first
          // layout.
          if (spells != null && index < spells.Count)
          {
            var spell = spells[index];
            var hasMagicToCast = spell.HasMagicToCast(XQContext.Hero);
            buttonAnimator.SetDisabled(!hasMagicToCast);
            buttonAnimator.SetToggleActive(spell.IsToggle && spell.IsToggleActive);

            // During a cooldown the button is disabled even with enough magic. The fill is
            // CurrentCooldown / DisplayCooldownTime, so 3 of 6 seconds left gives 0.5, and the
            // fill is skipped when the display time is zero.
            if (spell.CurrentCooldown > 0)
            {
              if (hasMagicToCast)
              {
                buttonAnimator.SetDisabled(true);
                if (spell.DisplayCooldownTime != 0)
                {
                  var cooldownPct = spell.CurrentCooldown / spell.DisplayCooldownTime;
                  buttonAnimator.SetCooldownPct(cooldownPct);
                }
              }

              // This panel counts the cooldown down by the frame time and clamps it at zero, only
              // for buttons active in the hierarchy.
              spell.CurrentCooldown -= Time.deltaTime;
              if (spell.CurrentCooldown < 0) spell.CurrentCooldown = 0;
            }
          }
        }
      }
    }

    /// <summary>
    /// Converts an angle and radius into a position around center. 0 degrees points right, 90
    /// points straight up and angles grow counter-clockwise; z is always 0. For example, 90 degrees
    /// with radius 100 is 100 units above center.
    /// </summary>
    private Vector3 CalculateSpellButtonPosition(Vector3 center, float distanceFromCenter, float angleDegrees)
    {
      // Calculate the angle in radians
      float angleRadians = (float)(angleDegrees * Math.PI / 180);

      // Calculate the x and y coordinates relative to the center
      float xPos = center.x + Mathf.Cos(angleRadians) * distanceFromCenter;
      float yPos = center.y + Mathf.Sin(angleRadians) * distanceFromCenter;
      return new Vector3(xPos, yPos, 0);
    }

    /// <summary>
    /// Hides or shows the whole touch rig canvas and the gamepad manager object together.
    /// </summary>
    public void SetControlsEnabled(bool isEnabled)
    {
      rigCanvas.gameObject.SetActive(isEnabled);
      padManager.gameObject.SetActive(isEnabled);
    }

    /// <summary>
    /// Polls the rig's named buttons once per frame. Inventory and potion presses are dropped while
    /// their counts are zero; the other presses always raise their event if anyone listens.
    /// </summary>
    private void Update()
    {
      // Check button events
      var isInventoryClicked = CF2Input.GetButtonDown("Inventory");
      if (isInventoryClicked && InventoryEnabled)
      {
        OpenInventoryClicked?.Invoke();
      }

      var isHeroManagementClicked = CF2Input.GetButtonDown("HeroManagement");
      if (isHeroManagementClicked)
      {
        HeroManagementClicked?.Invoke();
      }

      var isPauseClicked = CF2Input.GetButtonDown("PauseGame");
      if (isPauseClicked)
      {
        PauseClicked?.Invoke();
      }

      var isHpPotionClicked = CF2Input.GetButtonDown("QuickHP");
      if (isHpPotionClicked && HPPotionsEnabled)
      {
        QuickHpPotionClicked?.Invoke();
      }

      var isMpPotionClicked = CF2Input.GetButtonDown("QuickMP");
      if (isMpPotionClicked && MPPotionsEnabled)
      {
        QuickMpPotionClicked?.Invoke();
      }

      UpdateSpellButtons();
    }

    public void HeroInventoryUpdated()
    {
      UpdateInventoryCounters();
    }

    public void HeroLevelUpdated()
    {
      UpdatedLevelUp();
    }

    /// <summary>
    /// At most one icon shows. Unspent stat points take priority, and the skills icon appears only
    /// when no stat points remain but spell points do.
    /// </summary>
    private void UpdatedLevelUp()
    {
      try
      {
        imgLevelUp.gameObject.SetActive(XQContext.Hero.AvailableStatsPoints > 0);
        imgLevelUpSkills.gameObject.SetActive(XQContext.Hero.AvailableStatsPoints <= 0 && 
                                              XQContext.Hero.AvailableSpellPoints > 0);
      }
      catch (Exception ex)
      {
        ex.LogException(false);
      }
    }

    private void UpdateInventoryCounters()
    {
      try
      {
        // Shows items carried over inventory size, for example "12/20". Potion counts pass true
        // for HP and false for MP, matching the enabled properties below.
        txtInventoryCount.text = string.Empty + XQContext.Items.Count + "/" +
                                 XQContext.Hero.GetCurrentInventorySize();

        txtPotionHPCount.text = string.Empty + XQContext.Slot.GetPotionsCount(true);
        txtPotionMPCount.text = string.Empty + XQContext.Slot.GetPotionsCount(false);

        var imgAnim = btnInventory.GetComponentInChildren<TouchButtonSpriteAnimator>();
        // Sets the inventory button's Up and Down sprite states to grey, and its Down scale to 1,
        // on every refresh.
        imgAnim.GetStateSpriteConfig(TouchButtonSpriteAnimator.ControlState.Up).color = new Color(0.4f, 0.4f, 0.4f);
        imgAnim.GetStateSpriteConfig(TouchButtonSpriteAnimator.ControlState.Down).scale = 1;
        imgAnim.GetStateSpriteConfig(TouchButtonSpriteAnimator.ControlState.Down).color = new Color(0.4f, 0.4f, 0.4f);

        // Greys out the buttons whose press Update would ignore: an empty inventory, or no potions
        // of that kind.
        UIHelper.SetDisabled(btnInventory, !InventoryEnabled);
        UIHelper.SetDisabled(btnPotionHP, !HPPotionsEnabled);
        UIHelper.SetDisabled(btnPotionMP, !MPPotionsEnabled);
      }
      catch (Exception ex)
      {
        ex.LogException(false);
      }
    }

    /// <summary>
    /// These gates are read live on each call, so Update and the counters use the same current
    /// context values.
    /// </summary>
    public bool InventoryEnabled => XQContext.Items.Count > 0;
    public bool HPPotionsEnabled => XQContext.Slot.GetPotionsCount(true) > 0;
    public bool MPPotionsEnabled => XQContext.Slot.GetPotionsCount(false) > 0;
  }
}
