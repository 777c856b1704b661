using UnityEngine;
using UnityEngine.UI;

namespace Zenvodor.XQuestARPG1.Controls
{
    /// <summary>
    /// A window of the UI kit with the null-safe setters the panels use (as BaseUI has them).
    /// </summary>
    public class BaseUIWindow : UIWindow
    {
        protected void SetText(Text txt, string value)
        {
            if (txt != null)
            {
                txt.text = value;
            }
        }

        protected void SetActive(GameObject go, bool active)
        {
            if (go != null)
            {
                go.SetActive(active);
            }
        }

        protected void SetActive(Component component, bool active)
        {
            if (component != null)
            {
                component.gameObject.SetActive(active);
            }
        }
    }
}
