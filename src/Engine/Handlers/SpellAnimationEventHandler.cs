using UnityEngine;

namespace Zenvodor.XQuestARPG1.Engine.Handlers
{
    /// <summary>
    /// Receiver of the animation events of a character's animator object. Unity sends a clip's
    /// events to the components of the animator's own object, and a clip event without a receiver
    /// logs an error, so every animator of a character carries one. The clips' events are cosmetic
    /// and none needs a handler: casts and hits are timed by the character controllers.
    /// </summary>
    public class SpellAnimationEventHandler : MonoBehaviour
    {
    }
}
