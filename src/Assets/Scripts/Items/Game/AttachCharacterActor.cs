using CinemaDirector;
using UnityEngine;
using Zenvodor.XQuestARPG1.Controllers.Enemies;
using Zenvodor.XQuestARPG1.Game.Controllers.Player;

namespace Assets.Scripts.Items.Game
{
    /// <summary>
    /// Sits on an actor group of a cutscene that animates the hero (or, with IsAlly, the ally).
    /// The characters only exist once the level is built, so the scene binds them here.
    /// </summary>
    public class AttachCharacterActor : MonoBehaviour
    {
        public bool IsAlly;

        public void AttachCharacters(HeroController hero, AllyController ally)
        {
            ActorTrackGroup group = GetComponent<ActorTrackGroup>();
            CharBaseController character = IsAlly ? (CharBaseController)ally : hero;
            if (group != null && character != null)
            {
                group.Actor = character.transform;
            }
        }
    }
}
