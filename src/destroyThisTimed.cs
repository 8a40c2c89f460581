/*
 * Destroys its own GameObject destroyTime seconds after the component starts.
 */
using UnityEngine;

public class destroyThisTimed : MonoBehaviour
{
    public float destroyTime = 5.0f;

    void Start()
    {
        Destroy(this.gameObject, destroyTime);
    }

    void Update()
    {

    }
}
