/*
 * A fill bar with an optional value label, used for HP, MP and XP. SetValue sets the fill and
 * label, and SetAlternateBg swaps between two backgrounds.
 */
using System;
using Zenvodor.XQuestARPG1.Utilities;
using UnityEngine;
using UnityEngine.UI;

namespace Zenvodor.XQuestARPG1.Panels
{
  public class GameFillableBar : MonoBehaviour
  {
    private Text txtValue;
    public Image barBg;
    public Image barBg2;
    private Image barFill;

    /// <summary>
    /// These child lookups overwrite any inspector value in barBg and barBg2. A missing Bg or Bg2
    /// child leaves that field null.
    /// </summary>
    private void Awake()
    {
      txtValue = GetComponentInChildren<Text>();
      barFill = gameObject.FindByName("Fill").GetComponentInChildren<Image>();
      var bg1 = gameObject.FindByName("Bg");
      barBg = bg1 != null ? bg1.GetComponentInChildren<Image>() : null;
      var bg2 = gameObject.FindByName("Bg2");
      barBg2 = bg2 != null ? bg2.GetComponentInChildren<Image>() : null;
    }

    public void SetAlternateBg(bool visible)
    {
      try
      {
        // Swaps only when both backgrounds exist.
        if (barBg2 != null && barBg != null)
        {
          barBg2.gameObject.SetActive(visible);
          barBg.gameObject.SetActive(!visible);
        }
      }
      catch (Exception ex)
      {
        LogHelper.LogDebug("Error: " + ex);
      }
    }

    public void SetValue(int value, int max)
    {
      try
      {
        // A max of zero or less hides the bar. Otherwise the fill is value / max, so 30 of 120
        // gives 0.25 and the label "30/120".
        if (max > 0)
        {
          gameObject.SetActive(true);
          var percent = max > 0 ? (float) value / (float) max : 0;

          if (txtValue != null)
          {
            txtValue.text = value + "/" + max;
          }
          barFill.fillAmount = percent;
        }
        else
        {
          gameObject.SetActive(false);
        }
      }
      catch (Exception ex)
      {
        LogHelper.LogDebug("Error updating HP/MP bar: " + ex);
      }
    }
  }
}
