using UnityEngine;

namespace Zenvodor.XQuestARPG1.AI
{
    /// <summary>
    /// Movement and attack figures of one AI character, read by the AI actions. The owner fills
    /// them from its character's stats and refreshes SpeedFactor when slows or hastes change.
    /// </summary>
    public class AIStats
    {
        public float MovementSpeed;
        public float SpeedFactor = 1f;
        public float AngularSpeed;
        public float WanderSpeed;
        public float WanderDistance;
        public float FallbackSpeed;
        public float FleeSpeed;
        public float CooldownTime;
        public float ColliderRadius;

        public bool IsAttackRanged;
        public float MeleeAttackDistance;
        public float RangedAttackDistance;
        public float RangedAttackAngle;
        public Vector3 AttackPivotOffset;
        public LayerMask AttackTargetMask;
        public LayerMask AttackIgnoreMask;
    }
}
