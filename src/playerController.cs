/*
 * Drives one of four player characters, chosen by the object's name Player1 to Player4, which
 * picks its input axes, fire buttons, bullet prefab and its slot in Info.current. Start reads that
 * player's colour index from Info.current, sets the matching animator controller and maps the
 * object's AudioSources to bullet sounds. Each frame Update moves the sprite, counts down the
 * colour-swap cooldown, handles death, stores health in Info.current.playerHP and then checks for
 * a shot. Only the white player takes damage, and destroying it loads the GameOver scene. A
 * coloured player touching the white one asks gameController to swap colours.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class playerController : MonoBehaviour
{
    // --- OBJETOS ---
    public gameController.colour myColour;

    // --- VARIABLES DEL JUGADOR ---
    private float Xaxis;
    private float Yaxis;
    private float idleX;
    private float idleY;
    public float velocity;
    public bool isMoving;

    /// <summary>
    /// True while this player is white; it gates damage in damageControl, the swap check in
    /// OnCollisionEnter2D and the scene change in OnDestroy.
    /// </summary>
    public bool isInfrecuent;
    public int health;

    /// <summary>
    /// Seconds before this player can be used as the white partner of another swap; a player sets
    /// its own value to 1 when it triggers a swap, and Update counts it down.
    /// </summary>
    public float changeColorCDT;
    /// <summary>
    /// Index 0 to 3 taken from the object name in Start, used to index Info.current.playerHP.
    /// </summary>
    public int myPN;

    // --- COMPONENTE ANIMACIÓN ---
    private Animator myAnimator;

    // --- COMPONENTE GRAFICO ---
    private SpriteRenderer mySprite;

    // --- EMPTYS ---
    public gameController gameController;
    public GameObject gunTemp;
    public GameObject gunPrefab1;
    public GameObject gunPrefab2;
    public GameObject gunPrefab3;
    public GameObject gunPrefab4;

    // --- SCRIPTS ---
    private gameController gameScript;

    // --- OBJETOS GENERAL ---
    public AudioSource[] bullets;
    public AudioSource redbullet;
    public AudioSource greenbullet;
    public AudioSource bluebullet;
    public AudioSource yellowbullet;

    // --- ANIMATOR CONTROLES ---
    public RuntimeAnimatorController aControllerW;
    public RuntimeAnimatorController aControllerB;
    public RuntimeAnimatorController aControllerG;
    public RuntimeAnimatorController aControllerR;
    public RuntimeAnimatorController aControllerY;

    /***************************************************************/
    // Start is called before the first frame update
    void Start()
    {
        // REFERENCIAS A SCRIPTS
        gameScript = GameObject.FindWithTag("GameController").GetComponent<gameController>();

        // COMPONENTE ANIMATIONS
        myAnimator = GetComponent<Animator>();
        mySprite = GetComponent<SpriteRenderer>();

        // A name other than Player1 to Player4 leaves myPN at 0 and myColour at its default.
        switch (name)
        {
            case "Player1":
                myPN = 0;
                asignColour(Info.current.p1Color);
                break;
            case "Player2":
                myPN = 1;
                asignColour(Info.current.p2Color);
                break;
            case "Player3":
                myPN = 2;
                asignColour(Info.current.p3Color);
                break;
            case "Player4":
                myPN = 3;
                asignColour(Info.current.p4Color);
                break;
        }
        // Runs after asignColour, so the animator shows the chosen colour from the first frame.
        changeColour();

        // The order of the AudioSource components decides the sounds: index 0 blue, 1 green, 2
        // red, 3 yellow; with fewer than four components, the indexing throws.
        bullets = GetComponents<AudioSource>();
        bluebullet = bullets[0];
        greenbullet = bullets[1];
        redbullet = bullets[2];
        yellowbullet = bullets[3];

        // Health is set to 100 at spawn, whatever the Inspector holds.
        health = 100;
    }

    /***************************************************************/
    // Update is called once per frame
    void Update()
    {
        movement();

        if(changeColorCDT > 0)
        {
            changeColorCDT -= Time.deltaTime;
        }

        // Destroy takes effect after the current frame, so the rest of this Update still runs: it
        // writes 0 to playerHP and can still fire once.
        if (health <= 0)
        {
            health = 0;
            gameScript.updateScorePlayerDie();
            Destroy(gameObject);
            
        }
        // Copied every frame, after the death check, so the end screen reads the health each player ended with.
        Info.current.playerHP[myPN] = health;

        fire();       
        
    }

    /***************************************************************/
    private void asignColour(int num)
    {
        // Maps index 0 to 4 to white, blue, green, red and yellow, and only 0 marks the player as
        // white and registers it as gameScript.whitePlayer; other values leave the colour
        // unchanged.
        switch (num)
        {
            case 0: myColour = gameController.colour.white; isInfrecuent = true; gameScript.whitePlayer = gameObject; break;
            case 1: myColour = gameController.colour.blue; break;
            case 2: myColour = gameController.colour.green; break;
            case 3: myColour = gameController.colour.red; break;
            case 4: myColour = gameController.colour.yellow; break;
        }
    }

    /***************************************************************/
    public void movement()
    {
        captureMovement();

        // axisX and axisY change only while moving, so when idle they keep the last facing
        // direction, which instantFire reads as the shot direction.
        if (Xaxis != 0 || Yaxis != 0)
        {
            isMoving = true;
            myAnimator.SetFloat("axisX", Xaxis);
            myAnimator.SetFloat("axisY", Yaxis);
        }
        else
        {
            isMoving = false;
        }

        myAnimator.SetBool("moving", isMoving);

        // Both axes apply at full speed, so diagonals are faster: with X = 1, Y = 1 and velocity
        // 5, each axis moves 5 units per second, about 7.07 combined.
        transform.Translate(Vector3.right * Xaxis * velocity * Time.deltaTime);
        transform.Translate(Vector3.up * Yaxis * velocity * Time.deltaTime);

        refreshZindex();
    }

    /***************************************************************/
    private void captureMovement()
    {
        // Each name reads its own pair of axes; GetAxisRaw returns unsmoothed values.
        if (name == "Player1")
        {
            Xaxis = Input.GetAxisRaw("HorizontalP1");
            Yaxis = Input.GetAxisRaw("VerticalP1");
        }
        else if (name == "Player2")
        {
            Xaxis = Input.GetAxisRaw("HorizontalP2");
            Yaxis = Input.GetAxisRaw("VerticalP2");
        }
        else if (name == "Player3")
        {
            Xaxis = Input.GetAxisRaw("HorizontalP3");
            Yaxis = Input.GetAxisRaw("VerticalP3");
        }
        else if (name == "Player4")
        {
            Xaxis = Input.GetAxisRaw("HorizontalP4");
            Yaxis = Input.GetAxisRaw("VerticalP4");
        }
    }

   /***************************************************************/
    private void fire()
    {
        // Each colour fires on its own button family (green Ap, blue Xp, red Bp, yellow Yp),
        // matched to the player number through the name; white matches no branch, so a white
        // player cannot shoot.
        if (myColour == gameController.colour.green)
        {
            if ((Input.GetButtonDown("Ap1") && name == "Player1") || (Input.GetButtonDown("Ap2") && name == "Player2") || (Input.GetButtonDown("Ap3") && name == "Player3") || (Input.GetButtonDown("Ap4") && name == "Player4"))
            {
                greenbullet.mute = false;
                greenbullet.Play();
                instantFire();
            }
        }

        if (myColour == gameController.colour.blue)
        {
            if ((Input.GetButtonDown("Xp1") && name == "Player1") || (Input.GetButtonDown("Xp2") && name == "Player2") || (Input.GetButtonDown("Xp3") && name == "Player3") || (Input.GetButtonDown("Xp4") && name == "Player4"))
            {
                bluebullet.mute = false;
                bluebullet.Play();
                instantFire();
            }
        }
        
        if (myColour == gameController.colour.red)
        {
            if ((Input.GetButtonDown("Bp1") && name == "Player1") || (Input.GetButtonDown("Bp2") && name == "Player2") || (Input.GetButtonDown("Bp3") && name == "Player3") || (Input.GetButtonDown("Bp4") && name == "Player4"))
            {
                redbullet.mute = false;
                redbullet.Play();
                instantFire();
            }
        }
        if (myColour == gameController.colour.yellow)
        {
            if ((Input.GetButtonDown("Yp1") && name == "Player1") || (Input.GetButtonDown("Yp2") && name == "Player2") || (Input.GetButtonDown("Yp3") && name == "Player3") || (Input.GetButtonDown("Yp4") && name == "Player4"))
            {
                yellowbullet.mute = false;
                yellowbullet.Play();
                instantFire();
            }
        }

    }

    /***************************************************************/
    private void instantFire()
    {
        // Each player spawns its own projectile prefab at its current position.
        switch (name)
        {
            case "Player1":
                gunTemp = Instantiate(gunPrefab1, transform.position, Quaternion.identity);
                
                break;
            case "Player2":
                gunTemp = Instantiate(gunPrefab2, transform.position, Quaternion.identity);
                break;
            case "Player3":
                gunTemp = Instantiate(gunPrefab3, transform.position, Quaternion.identity);
                break;
            case "Player4":
                gunTemp = Instantiate(gunPrefab4, transform.position, Quaternion.identity);
                break;
        }

        // The shot copies the facing direction, a fixed speed of 10 and the shooter's colour into
        // gunController, and is removed after 5 seconds.
        gunTemp.GetComponent<gunController>().direction = new Vector3(myAnimator.GetFloat("axisX"), myAnimator.GetFloat("axisY"), 0);
        gunTemp.GetComponent<gunController>().velocity = 10;
        gunTemp.GetComponent<gunController>().myColour = myColour;
        Destroy(gunTemp, 5);
    }

    /***************************************************************/
    public void getColour()
    {
        // Leaves the white state and takes a new colour from gameScript.moveIndex, then updates
        // the animator to match.
        isInfrecuent = false;
        myColour = gameScript.moveIndex();
        changeColour();
    }

    /***************************************************************/
    public void freeColour()
    {
        // Reverse of getColour: the player becomes white and able to take damage again.
        isInfrecuent = true;
        myColour = gameController.colour.white;
        changeColour();
    }

    /***************************************************************/
    public void changeColour()
    {
        // Swaps the whole animator controller, so each colour has its own set of animations.
        switch (myColour)
        {
            case gameController.colour.white:
                myAnimator.runtimeAnimatorController = aControllerW;
                break;
            case gameController.colour.blue:
                myAnimator.runtimeAnimatorController = aControllerB;
                break;
            case gameController.colour.green:
                myAnimator.runtimeAnimatorController = aControllerG;
                break;
            case gameController.colour.red:
                myAnimator.runtimeAnimatorController = aControllerR;
                break;
            case gameController.colour.yellow:
                myAnimator.runtimeAnimatorController = aControllerY;
                break;
        }
    }

    /***************************************************************/
    private void refreshZindex()
    {
        // Lower on screen draws in front: y = 1.234 gives -123.4, rounded to -123, while y = -0.5
        // gives 50, so the lower sprite draws on top.
        float zIndex = transform.position.y * (-100);
        mySprite.sortingOrder = Mathf.RoundToInt(zIndex);
    }

    /***************************************************************/
    public void damageControl(int damage)
    {
        // Damage only lowers health for the white player; coloured players ignore it.
        if (isInfrecuent)
        {
            health = health - damage;
        }
    }

    /***************************************************************/
    void OnDestroy()
    {
        // Runs whenever this object is destroyed, including through the death check in Update, and
        // loads GameOver only if the destroyed player was white.
        if (isInfrecuent)
        {
            SceneManager.LoadScene("GameOver");
        }
    }

    /***************************************************************/
    public void OnCollisionEnter2D(Collision2D other)
    {
        // Only a coloured player starts a swap, and only on hitting a Player-tagged
        // playerController that is white and whose cooldown has run out. The white side skips this
        // check, so one collision makes one changeColours call, with this player's name.
        if (!isInfrecuent)
        {
            playerController otroGO = other.gameObject.GetComponent<playerController>();
            if (otroGO != null && otroGO.tag == "Player" && otroGO.changeColorCDT <= 0)
            {
                if(otroGO.isInfrecuent == true)
                {
                    gameScript.changeColours(name);
                    changeColorCDT = 1;
                }
            }
        }
    }


}
