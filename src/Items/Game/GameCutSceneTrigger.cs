/*
 * Announces its Id through OnActivated exactly once, in Start. Only handlers subscribed before
 * Start runs receive it.
 */
using UnityEngine;

using Zenvodor.XQuestARPG1.Common;
using Zenvodor.XQuestARPG1.Utilities;
using Zenvodor.XQuestARPG1.Engine;

namespace Zenvodor.XQuestARPG1.Items.Game
{
    public class GameCutSceneTrigger : MonoBehaviour
    {
        public int Id;

        public delegate void OnActivatedDelegate (int id);
        public event OnActivatedDelegate OnActivated;

        private void Start ()
        {
            if (OnActivated != null) {
                OnActivated(Id);
            }
        }
    }
    
}
