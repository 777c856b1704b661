/*
 * Routes trigger contacts from a player collider to subscribers. Each entering collider is
 * resolved to an obstacle or powerup component on itself or a parent. That object's colliders are
 * then turned off and the matching event fires. Obstacles are tested first because
 * ObstacleScriptCS derives from PowerupScriptCS, so a powerup lookup would also match them.
 */
using UnityEngine;

namespace Assets.Scripts.Controllers.Characters.Horse.EndlessRunnerKit
{
    public class HorsePlayerCollider : MonoBehaviour
    {
        public enum HorsePlayerColliderTypes { Front, Side };

        public delegate void OnPowerupCollisionDelegate(PowerupScriptCS powerup, GameObject collisionObject);
        public delegate void OnObstacleCollisionDelegate(ObstacleScriptCS obstacle, GameObject collisionObject, bool isBonus);

        public event OnPowerupCollisionDelegate OnPowerupCollision;
        public event OnObstacleCollisionDelegate OnObstacleCollision;

        /// <summary>
        /// Only stored by Init; OnTriggerEnter never reads it.
        /// </summary>
        public HorsePlayerColliderTypes ColliderType;

        public void Init(HorsePlayerColliderTypes colliderType)
        {
            ColliderType = colliderType;
        }

        void OnTriggerEnter(Collider other)
        {
            ObstacleScriptCS obstacle = other.GetComponent<ObstacleScriptCS>();
            if (obstacle == null)
            {
                obstacle = other.GetComponentInParent<ObstacleScriptCS>();
            }
            if (obstacle != null)
            {
                // Disabling before raising the event stops the same object from firing further
                // triggers while listeners handle it.
                obstacle.SetColliderEnabled(false);
                // Case-insensitive prefix test on the struck object's own name, e.g. "Bonus_Gate"
                // gives true and "Gate" gives false.
                bool isBonus = other.gameObject.name.ToLower().StartsWith("bonus");
                if (OnObstacleCollision != null)
                {
                    OnObstacleCollision.Invoke(obstacle, other.gameObject, isBonus);
                }
            }
            else
            {
                PowerupScriptCS powerup = other.GetComponent<PowerupScriptCS>();
                if (powerup == null)
                {
                    powerup = other.GetComponentInParent<PowerupScriptCS>();
                }
                if (powerup != null)
                {
                    powerup.SetColliderEnabled(false);
                    if (OnPowerupCollision != null)
                    {
                        OnPowerupCollision.Invoke(powerup, other.gameObject);
                    }
                }
            }
        }

    }
}
