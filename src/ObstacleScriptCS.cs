/*
 * Makes a powerup act as an obstacle: it reports not being currency, so FixedUpdate does not spin
 * it, and it can show its pickup effect at a bonus object's position.
 */
using UnityEngine;
using Assets.Scripts.Controllers.Characters.Horse.EndlessRunnerKit;

public class ObstacleScriptCS : PowerupScriptCS
{
    override public bool IsCurrency { get { return false; } }

    public ElementsGeneratorCS.ElementType obstacleAreaType;

    public void BonusEffect(GameObject bonusObject)
    {
        if (PickupEffect != null)
        {
            PickupEffect.transform.position = bonusObject.transform.position;
            // pickup effect particle
            PickupEffect.SetActive(true);
        }
    }
}
