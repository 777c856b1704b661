/*
 * Pairs an enemy type with an enemy variant so both can be stored and compared together as one
 * value.
 */
using UnityEngine;

using Zenvodor.XQuestARPG1.Common;

namespace Assets.Scripts.Items.Game.Helpers
{
    public class PreLoadEnemy
    {
        public XQConsts.EnemiesTypes EnemyType;
        public XQConsts.EnemiesVariants EnemyVariant;

        public PreLoadEnemy()
        {

        }

        public PreLoadEnemy(XQConsts.EnemiesTypes enemyType, XQConsts.EnemiesVariants enemyVariant)
        {
            EnemyType = enemyType;
            EnemyVariant = enemyVariant;
        }

        /// <summary>
        /// Returns false for null or for any object that is not a PreLoadEnemy. Otherwise it
        /// compares both enum fields, so two separately built pairs with the same type and variant
        /// are equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj != null && obj is PreLoadEnemy) {
                PreLoadEnemy p = (PreLoadEnemy)obj;
                return (p.EnemyType == EnemyType && p.EnemyVariant == EnemyVariant);
            }

            return false;
        }
    }
}
