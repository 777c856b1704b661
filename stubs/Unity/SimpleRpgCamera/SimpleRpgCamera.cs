// Stands in for the Simple RPG Camera component (with the project's spell shakes): orbits its target at a distance.
using UnityEngine;

public class SimpleRpgCamera : MonoBehaviour
{
    public Transform target;
    public Vector3 targetOffset = new Vector3(0f, 1.5f, 0f);
    public float distance = 10f;
    // x = yaw, y = pitch, in degrees.
    public Vector2 originRotation = new Vector2(0f, 40f);
    private float shakeAmount, shakeTimeLeft;

    public void ShakeSpellLarge() { Shake(0.4f, 0.5f); }
    public void ShakeSpellSmall() { Shake(0.15f, 0.3f); }

    private void Shake(float amount, float time)
    {
        shakeAmount = Mathf.Max(amount, shakeTimeLeft > 0f ? shakeAmount : 0f);
        shakeTimeLeft = Mathf.Max(time, shakeTimeLeft);
    }

    private void LateUpdate()
    {
        if (target == null) return;
        var rot = Quaternion.Euler(originRotation.y, originRotation.x, 0f);
        var pos = target.position + targetOffset - rot * Vector3.forward * distance;
        if (shakeTimeLeft > 0f)
        {
            shakeTimeLeft -= Time.deltaTime;
            pos += Random.insideUnitSphere * shakeAmount;
        }
        transform.position = pos;
        transform.rotation = rot;
    }
}
