/*
 * Makes a breakable object that opens instead of shattering. The first BreakObject call plays the
 * open animation, removes the minimap icon and starts a timed sequence. That sequence disables the
 * colliders, spawns an opening particle effect, dissolves the model and finally destroys the
 * object. Awake caches the animator and box collider, adds the DissolveEffect the sequence needs
 * later, and creates a chest minimap icon. HasBeenOpened makes every later BreakObject call do
 * nothing.
 */
using UnityEngine;
using System.Collections;
using Zenvodor.XQuestARPG1.Engine;
using Zenvodor.XQuestARPG1.Items.Effects;

using Zenvodor.XQuestARPG1.Common;
using Zenvodor.XQuestARPG1.Utilities;

namespace Zenvodor.XQuestARPG1.Controllers.Enemies
{
    public class OpenableObject : BreakableObject
    {
        /// <summary>
        /// Timeline after a break: particles appear at 0.2 s, the dissolve starts at 2.7 s and the
        /// object is destroyed at 4.7 s.
        /// </summary>
        private const float WAIT_BEFORE_PARTICLES = 0.2f;
        private const float WAIT_BEFORE_FADEOUT = 2.5f;
        private const float FADEOUT_TIME = 2.0f;

        private Animator anim;
        private DissolveEffect dissolver;
        private BoxCollider mainCollider;

        public override bool IsOpenableItem
        {
            get {
                return true;
            }
        }

        protected override void Awake ()
        {
            anim = GetComponentInChildren<Animator>();
            dissolver = gameObject.AddComponent<DissolveEffect>();
            mainCollider = gameObject.GetComponentInChildren<BoxCollider>();

            // A failure while creating the minimap icon is only logged. The components cached
            // above are already in place.
            try {
                LevelHelper.CreateMinimapIcon(gameObject, "chest", false, false, null, null, null);
            } catch (System.Exception exc) {
                LogHelper.LogDebug("Error: " + exc);
            }
        }

        public override void BreakObject ()
        {
            try {
                if (!HasBeenOpened) {
                    // The flag is set before anything else, so a second call during the sequence
                    // is ignored.
                    HasBeenOpened = true;

                    if (anim != null) {
                        anim.SetTrigger("OpenTrigger");
                    }

                    StartCoroutine(DestroySelf());
                    DMM.DMMapIcon micon = GetComponent<DMM.DMMapIcon>();
                    if (micon != null) {
                        Destroy(micon);
                    }
                }
            } catch (System.Exception ex) {
                LogHelper.LogDebug("Error: " + ex);
            }
        }

        private IEnumerator DestroySelf ()
        {
            // The object moves to the opened layer and loses all its colliders before the first
            // wait. It can then no longer be hit or trigger anything while it plays out.
            gameObject.SetLayerRecursively(XQContext.Layers.BreakablesOpened);
            var colliders =  gameObject.GetComponentsInChildren<Collider>();
            foreach (Collider c in colliders) {
                c.enabled = false;
            }

            yield return new WaitForSeconds(WAIT_BEFORE_PARTICLES);
            GameObject effectObject = Resources.Load("Particles/Effects/OpenableOpen") as GameObject;
            if (effectObject != null) {
                // The effect is parented to the object. It sits at the box collider's horizontal
                // centre at ground height, or at the object's origin when there is no box
                // collider.
                GameObject partycleEffect = Instantiate(effectObject, transform);
                partycleEffect.transform.localPosition = Vector3.zero;
                if (mainCollider != null) {
                    partycleEffect.transform.localPosition = new Vector3(mainCollider.center.x, 0.0f, mainCollider.center.z);
                }
            }

            yield return new WaitForSeconds(WAIT_BEFORE_FADEOUT);
            // The dissolve shader is applied just before Dissolve runs.
            gameObject.ApplyMobileDissolveShader();
            dissolver.Dissolve();

            yield return new WaitForSeconds(FADEOUT_TIME);
            Destroy(gameObject);
        }

    }

}
