/*
 * Shared base for blood effects, so callers can start any variant through Initialize with the
 * struck character.
 */
using UnityEngine;

using Zenvodor.XQuestARPG1.Items.Base;

namespace Zenvodor.XQuestARPG1.Items.Game.Effects
{

    public abstract class BloodEffectBase : CoroutineBehavior
    {
        public abstract void Initialize(CharBaseController targetController);

    }
}
