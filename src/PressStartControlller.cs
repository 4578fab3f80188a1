/*
 * Runs a two-item start menu: vertical input on P1 moves a red highlight between items 0 and 1
 * with wrap-around, and any key press acts on the highlighted item, loading SelectPlayer for 0 or
 * quitting for 1. Every Select call starts a cooldown, so a held axis steps one item per
 * buttonCooldown instead of racing through them.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class PressStartControlller : MonoBehaviour {
    private int selected;
    public bool active;
    private float waitTime;
    public float buttonCooldown;
    public Image[] button = new Image[2];

	// Use this for initialization
	void Start () {
        // Selecting item 0 here also starts the first cooldown, so navigation waits buttonCooldown
        // seconds after the menu opens.
        Select(selected);
	}
	
	// Update is called once per frame
	void Update () {
        
        if(active)
        {
            if (Input.GetAxisRaw("VerticalP1") < 0)
            {
                Debug.Log("UP");
                Unselect(selected);
                // Going up from 0 wraps to 1, and going down from 1 wraps to 0.
                selected--;
                if (selected < 0)
                {
                    selected = 1;
                }
                Select(selected);
            }
            if (Input.GetAxisRaw("VerticalP1") > 0)
            {
                Debug.Log("DOWN");
                Unselect(selected);
                selected++;
                if (selected > 1)
                {
                    selected = 0;
                }
                Select(selected);
            }
        }
        if (Input.anyKeyDown)
        {
            OnButtonPressed();
        }
        Wait();
    }

    private void Select(int index)
    {
        button[index].color = Color.red;
        active = false;
        waitTime = 0;
    }

    private void Unselect(int index)
    {
        button[index].color = Color.white;        
    }

    private void Wait()
    {
        if(!active)
        {
            // Navigation stays locked until the time since the last Select passes buttonCooldown.
            waitTime += Time.deltaTime;
            if(waitTime > buttonCooldown)
            {
                active = true;
            }
        }
    }

    private void OnButtonPressed()
    {
        if (selected == 0)
        {
            SceneManager.LoadScene("SelectPlayer");
        }

        if (selected == 1)
        {
            Application.Quit();
        }
    }
}
