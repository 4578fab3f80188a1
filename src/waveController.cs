/*
 * Bobs the object up and down: it starts in a random direction, moves 0.002 units each frame for
 * half a second, then reverses.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class waveController : MonoBehaviour
{

    /// <summary>
    /// True means upward movement.
    /// </summary>
    private bool wavingSense;
    private float movingSenseCDT = 0.5f;

    /*********************************/
    // Start is called before the first frame update
    void Start()
    {
        if (Random.Range(0.0f, 1.0f) >= 0.5f)
        {
            wavingSense = true;
        }
        else
        {
            wavingSense = false;
        }
    }

    /*********************************/
    // Update is called once per frame
    void Update()
    {
        waving();        

        if (movingSenseCDT > 0)
        {
            movingSenseCDT -= Time.deltaTime;
        }
        else
        {
            movingSenseCDT = 0.5f;
            // The frame that resets the timer moves nothing, because waving already ran. Steps
            // aren't scaled by time, so at 60 fps each half-cycle covers about 0.06 units.
            wavingSense = !wavingSense;
        }
    }

    /*********************************/
    private void waving()
    {
        if (wavingSense && movingSenseCDT > 0f)
        {
            this.transform.position += new Vector3(0, 0.002f, 0);
        }
        else if (!wavingSense && movingSenseCDT > 0f)
        {
            this.transform.position -= new Vector3(0, 0.002f, 0);
        }
    }
    
}
