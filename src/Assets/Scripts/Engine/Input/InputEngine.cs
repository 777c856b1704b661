using ControlFreak2;
using UnityEngine;

namespace Assets.Scripts.Engine.Input
{
    /// <summary>
    /// The hero's controls for one frame, read from the touch rig: the joystick axes, the attack
    /// button (held), the roll button and the spell buttons "Cast1".."Cast8" (pressed this frame).
    /// CastOption is the number of the spell button, which is the spell's ButtonBinding.
    /// </summary>
    public class InputEngine
    {
        public const int SPELL_BUTTONS = 8;

        public Vector2 Movement;
        public bool InputAttack;
        public bool InputRoll;
        public bool InputCast;
        public int CastOption;

        public void Update()
        {
            Movement = new Vector2(CF2Input.GetAxis("Horizontal"), CF2Input.GetAxis("Vertical"));
            InputAttack = CF2Input.GetButton("Attack");
            InputRoll = CF2Input.GetButtonDown("Roll");

            InputCast = false;
            CastOption = 0;
            for (int i = 1; i <= SPELL_BUTTONS; i++)
            {
                if (CF2Input.GetButtonDown("Cast" + i))
                {
                    InputCast = true;
                    CastOption = i;
                    break;
                }
            }
        }
    }
}
