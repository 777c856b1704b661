using UnityEngine;
using Zenvodor.XQuestARPG1.Game.Controllers.Player;

namespace Zenvodor.XQuestARPG1.Controllers.Enemies
{
    /// <summary>
    /// Save point: once armed with ActivateCheckpoint, the hero walking into its trigger raises
    /// CheckpointActivated a single time and the "active" effect goes off.
    /// </summary>
    public class SaveCheckpoint : MonoBehaviour
    {
        public delegate void CheckpointActivatedDelegate(SaveCheckpoint checkpoint);
        public event CheckpointActivatedDelegate CheckpointActivated;

        public GameObject ActiveEffect;

        [HideInInspector]
        public int CheckpointId;

        private bool isArmed;

        public void ActivateCheckpoint()
        {
            isArmed = true;
            if (ActiveEffect != null)
            {
                ActiveEffect.SetActive(true);
            }
        }

        private void OnTriggerEnter(Collider other)
        {
            if (isArmed && other != null && other.GetComponent<HeroController>() != null)
            {
                isArmed = false;
                if (ActiveEffect != null)
                {
                    ActiveEffect.SetActive(false);
                }
                if (CheckpointActivated != null)
                {
                    CheckpointActivated(this);
                }
            }
        }
    }
}
