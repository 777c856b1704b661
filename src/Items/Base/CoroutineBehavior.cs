using System.Collections;
using UnityEngine;

namespace Zenvodor.XQuestARPG1.Items.Base
{
    /// <summary>
    /// Base of the behaviours whose coroutines stop while the game is paused, and of the pooled
    /// effects that hand themselves back to the pool.
    /// </summary>
    public abstract class CoroutineBehavior : MonoBehaviour
    {
        /// <summary>
        /// The routine advances only while the time scale is above 0, so a paused game also holds
        /// the steps that wait one frame, not only those that wait for seconds.
        /// </summary>
        public Coroutine StartPausableCoroutine(IEnumerator routine)
        {
            return StartCoroutine(Pausable(routine));
        }

        private IEnumerator Pausable(IEnumerator routine)
        {
            while (true)
            {
                while (Time.timeScale <= 0f)
                {
                    yield return null;
                }
                if (!routine.MoveNext())
                {
                    yield break;
                }
                yield return routine.Current;
            }
        }

        /// <summary>
        /// Pooled objects are reused, not destroyed: going back to the pool deactivates the object,
        /// and an inactive pooled object is free for the next spawn.
        /// </summary>
        public void DestroyFromPool()
        {
            gameObject.SetActive(false);
        }

        public void DestroyFromPool(float delay)
        {
            StartPausableCoroutine(DestroyFromPoolDelayed(delay));
        }

        private IEnumerator DestroyFromPoolDelayed(float delay)
        {
            yield return new WaitForSeconds(delay);
            DestroyFromPool();
        }
    }
}
