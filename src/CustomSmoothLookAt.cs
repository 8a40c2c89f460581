using UnityEngine;

public class CustomSmoothLookAt : MonoBehaviour
{
    public Transform target;
    public float damping = 6.0f;
    public bool smooth = true;

    void LateUpdate()
    {
        // Turns only when GroundController's action exceeds 2 and AnimationScreen is away from
        // local x 0.
        if ((target != null) && GroundController.instance.action > 2)
        {
            if (AnimationScreen.instance.gameObject.transform.localPosition.x != 0)
            {
                if (smooth)
                {
                    // Look at and dampen the rotation
                    Vector3 relativePos = (target.position - transform.position);
                    Quaternion rotation = Quaternion.LookRotation(relativePos);
                    // Fraction per frame is deltaTime × damping. At 60 fps with damping 6 it turns
                    // 0.1 of the remaining angle, and it snaps once that reaches 1.
                    transform.rotation = Quaternion.Slerp(transform.rotation, rotation, Time.deltaTime * damping);
                }
                else
                {
                    // Just lookat
                    transform.LookAt(target);
                }
            }
        }
    }

    void Start()
    {
        // Not necessary to create a rigidbody.  If you don't the rotation is still saved.  But if you make a put it on a rigidbody make sure you freeze its rotation
        if (GetComponent<Rigidbody>())
        {
            GetComponent<Rigidbody>().freezeRotation = true;
        }
    }
}
