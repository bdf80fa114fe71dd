/*
 * Destroys its game object once its Animation component stops playing.
 */
using UnityEngine;

public class DestroyOnEnd : MonoBehaviour
{
    void Update()
    {
        if (!gameObject.animation.isPlaying)
        {
            Destroy (gameObject);
        }
    }
}
