/*
 * Pitches the object from vertical mouse movement each frame, clamped to 80 degrees either way.
 */
using UnityEngine;

public partial class Cam : MonoBehaviour
{

    // Update is called once per frame
    void Update()
    {
        Vector3 v = transform.eulerAngles;
        float pitchchange = Input.GetAxis("Mouse Y") * speed;
        v.x -= pitchchange;
        // Angles read back in 0–360, so tilt beyond -80 shows as 180–280.
        if (v.x < 280 && v.x > 180)
        {
            v.x = -80;
        } else if (v.x > 80 && v.x < 180)
        {
            v.x = 80;
        }
        transform.eulerAngles = v;

    }
}
