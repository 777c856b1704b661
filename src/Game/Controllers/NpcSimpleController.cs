using UnityEngine;
using Zenvodor.XQuestARPG1.Game.Controllers.Player;

namespace Zenvodor.XQuestARPG1.Game.Controllers
{
    /// <summary>
    /// Villager standing in a level. It turns toward the hero while the hero is near, and raises
    /// HeroEntered when the hero walks into its trigger (the service NPCs open their windows
    /// from there).
    /// </summary>
    public class NpcSimpleController : MonoBehaviour
    {
        private const float LOOK_AT_DISTANCE = 6f;
        private const float TURN_SPEED = 4f;

        public delegate void HeroEnteredDelegate(NpcSimpleController npc);
        public event HeroEnteredDelegate HeroEntered;

        private HeroController hero;
        private Quaternion startRotation;

        private void Start()
        {
            startRotation = transform.rotation;
            hero = FindObjectOfType<HeroController>();
        }

        private void Update()
        {
            if (hero == null)
            {
                return;
            }
            // Horizontal look only; out of range the NPC turns back to its placed rotation.
            Quaternion wanted = startRotation;
            Vector3 dir = hero.transform.position - transform.position;
            dir.y = 0;
            if (dir.magnitude < LOOK_AT_DISTANCE && dir.magnitude > 0.01f)
            {
                wanted = Quaternion.LookRotation(dir);
            }
            transform.rotation = Quaternion.Slerp(transform.rotation, wanted, Time.deltaTime * TURN_SPEED);
        }

        private void OnTriggerEnter(Collider other)
        {
            if (other != null && other.GetComponent<HeroController>() != null && HeroEntered != null)
            {
                HeroEntered(this);
            }
        }
    }
}
