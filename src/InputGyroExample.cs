/*
 * Tilts this object by at most five degrees on x and y away from its starting rotation, following
 * the gyroscope's attitude every frame.
 */
using UnityEngine;

public class InputGyroExample : MonoBehaviour
{
    private Gyroscope m_Gyro;

    private Quaternion m_OriginRotation;

    private void Start()
    {
        m_Gyro = Input.gyro;
        m_Gyro.enabled = true;
        m_OriginRotation = transform.localRotation;
    }

    private void Update()
    {
        var eulerAngles = m_Gyro.attitude.eulerAngles;

        var x = eulerAngles.x > 180f ? eulerAngles.x - 360f : eulerAngles.x;
        var y = eulerAngles.y > 180f ? eulerAngles.y - 360f : eulerAngles.y;

        // Signed angles in -180..180 become -1..1. For example, an attitude x of 350 becomes -10,
        // then about -0.056, and finally a tilt of about -0.28 degrees.
        x /= 180f;
        y /= 180f;

        transform.localRotation = m_OriginRotation * Quaternion.Euler(x * 5f, y * 5f, 0f);
    }
}
