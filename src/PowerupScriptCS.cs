/*
 * Manages a pooled track item's visibility, colliders and pickup effect relative to the player.
 * InitPowerupScript caches child renderers and colliders and must run before the toggles do
 * anything, since both arrays stay null until then. While the game status is Normal, FixedUpdate
 * hides the item far ahead, shows it when near, and parks and deactivates it once passed.
 */
using UnityEngine;
using Assets.Scripts.Controllers.Characters.Horse.EndlessRunnerKit;
using Zenvodor.XQuestARPG1.Game.Scenes;

public class PowerupScriptCS : MonoBehaviour
{
    public int frequency;
    private Collider[] colliders;
    private Renderer[] rends;
    public GameObject RenderedObject;

    public GameObject PickupEffect;

    virtual public bool IsCurrency { get { return true; } }

    public void InitPowerupScript()
    {
        transform.localScale = new Vector3(1f, 1f, 1f);
        rends = GetComponentsInChildren<Renderer>();
        colliders = GetComponentsInChildren<Collider>();
        if (PickupEffect != null)
        {
            PickupEffect.SetActive(false);
        }
        ToggleMeshRenderer(true);
        SetColliderEnabled(true);
    }

    void FixedUpdate()
    {
        if (HorseGameScene.Instance.GameStatus != HorseGameScene.GameStatuses.Normal)
        {
            return;
        }
        Transform playerTransform = HorseGameScene.Instance.playerController.transform;
        // Distance ahead of the player along z: an item at 520 with the player at 200 gives 320,
        // which is above 300, so it stays hidden.
        float relativeZ = transform.position.z - playerTransform.position.z;
        if (relativeZ > 300f)
        {
            ToggleMeshRenderer(false);
        }
        else
        {
            if (relativeZ < -10f)
            {
                // Reached when the item is more than 10 units behind the player, e.g. -15; it is
                // parked far off and switched off.
                transform.position = new Vector3(-1000f, 0f, 10000f);
                gameObject.SetActive(false);
            }
            else
            {
                ToggleMeshRenderer(true);
            }
        }
        if (IsCurrency)
        {
            // Spins at 160 degrees per second of game time, for currency items only.
            transform.Rotate(0, Time.deltaTime * 160, 0);
        }
    }

    private void ToggleMeshRenderer(bool enabled)
    {
        if (rends != null)
        {
            foreach (Renderer r in rends)
            {
                r.enabled = enabled;
            }
        }
        if (RenderedObject != null)
        {
            RenderedObject.SetActive(enabled);
        }
    }

    public void SetColliderEnabled(bool enabled)
    {
        if (colliders != null)
        {
            foreach (Collider c in colliders)
            {
                c.enabled = enabled;
            }
        }
    }

    public void PickedUpEffect()
    {
        if (PickupEffect != null)
        {
            PickupEffect.SetActive(true);
        }
        ToggleMeshRenderer(false);
    }
}
