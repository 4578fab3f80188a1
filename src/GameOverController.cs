using UnityEngine;
using UnityEngine.UI; 
using UnityEngine.SceneManagement;


/// <summary>
/// Fades a white image in and then loads the "GameOver" scene once the timer runs out.
/// </summary>
public class GameOverController : MonoBehaviour
{
    
    Image gameOverImage;

    
    Color col;

    
    public float fadeSpeed;

   
    float thisTime;

    
    public float timeToWipe;


    void Start()
    {
        // Get the image from the child game object and make it transparent.
        gameOverImage = transform.Find("Image").GetComponent<Image>();
        // Starts fully transparent; the fade raises only alpha.
        gameOverImage.color = new Color(1f, 1f, 1f, 0f);
        thisTime = 0f;
    }


    void Update()
    {
        
        if(Input.anyKeyDown)
        {
            // A key press sets the timer past its limit, so the scene loads as soon as the fade is
            // complete.
            thisTime = timeToWipe + 1f;
        }

        // Make sure the image color alpha value is under 1.
        if (gameOverImage.color.a < 1f)
        {
            // Change the alpha of the image color to be closer to 1.
            Color paint = new Color(1f, 1f, 1f, gameOverImage.color.a + Time.deltaTime * fadeSpeed);

            // Set the image color to the new color.
            gameOverImage.color = paint;
        }
        else
        {
            // If it's is 1 add to the time variable the amount of time since Update() was last called.
            thisTime += Time.deltaTime;

            // If the time has become more than what it should be then load the game over scene.
            if (thisTime > timeToWipe)
            {
                SceneManager.LoadScene("GameOver");
            }
        }
    }
}
