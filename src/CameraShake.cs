using UnityEngine;

/// <summary>
/// Jitters the camera for a time given by Shake, then restores the position saved when the shake
/// began.
/// </summary>
public class CameraShake : MonoBehaviour
{
    private Camera camera;

    private Vector3 cameraPos;
    private Vector3 shakingPos;

    private float shake;
    public float shakeAmount = 0.25f;
    public float decreaseFactor = 1.0f;

    private void Awake()
    {
        camera = GetComponent<Camera>();

        if (camera == null)
        {
            Debug.Log("CameraShake: Unable to find 'Camera' component attached to GameObject.");
        }
    }

    private void Start()
    {
        
    }

    private void Update()
    {
        if (shake > 0)
        {
            // Randomly changing the camera position
            shakingPos = Random.insideUnitCircle * shakeAmount * shake;
            // The jitter is centred on a fixed local offset (y 3.5, z -1), not on cameraPos.
            camera.transform.localPosition = new Vector3(shakingPos.x, shakingPos.y + 3.5f, -1f);
            // Decrease the shake amount to 0
            shake -= Time.deltaTime * decreaseFactor;

            // Set position back to normal at the end of the shake
            if (shake <= 0)
            {
                shake = 0f;
                // Restores a world position captured in Shake as a local position; the two agree
                // only when the camera has no parent.
                camera.transform.localPosition = cameraPos;
            }
        }
    }

    public void Shake(float amount)
    {
        // Saves the rest position only when no shake is running, so a shake called mid-shake does
        // not record a jittered spot.
        if (shake <= 0)
        {
            cameraPos = camera.transform.position;
        }

        // Set the shake amount here
        shake = amount;
    }
}
