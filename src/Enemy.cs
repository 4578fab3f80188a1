/*
 * Drives one enemy: it walks straight at the white player each frame, picks a facing animation,
 * and dies after three matching-colour hits or on touching a player whose isInfrecuent flag is
 * set. Death runs once, updating the shared stats in Info, the game controller's score and the
 * enemy manager's count before the die animation plays.
 */
using UnityEngine;

public class Enemy : MonoBehaviour {
    private static int MAX_HEALTH = 3;
    public float speed = 1.0f;

    private int currentHealth;

    private Transform whitePlayer;
    private Vector3 movement;
    private Animator animator;

    public gameController gameController;
    public EnemyManager enemyManager;

    public gameController.colour colour;

    private bool isDead;

	/// <summary>
	/// Looks up the game controller by tag and the manager by name, so both objects must exist when
	/// this enemy starts.
	/// </summary>
	void Start () {
        isDead = false;
        currentHealth = MAX_HEALTH;
        animator = GetComponent<Animator>();
        mySprite = GetComponent<SpriteRenderer>();
        gameController = GameObject.FindWithTag("GameController").GetComponent<gameController>();        
        enemyManager = GameObject.Find("EnemyManager").GetComponent<EnemyManager>();
    }

    private SpriteRenderer mySprite;
	
	// Update is called once per frame
	void Update () {

        if(isDead)
        {
            return;
        }

        // The target is reread every frame, so a change of white player on the controller
        // redirects the enemy at once.
        whitePlayer = gameController.whitePlayer.transform;

        float step = speed * Time.deltaTime;
        Vector3 direction = (whitePlayer.position - transform.position).normalized;
        transform.position = Vector3.MoveTowards(transform.position, whitePlayer.position, step);
        // The larger axis of the direction wins: Direction 3 for right, 1 for left, 2 for up, 0
        // for down; a tie between the axes falls to the vertical branch.
        if (Mathf.Abs(direction.x) > Mathf.Abs(direction.y))
        {
            if(direction.x > 0)
            {
                animator.SetInteger("Direction",3);
            }
            else
            {
                animator.SetInteger("Direction", 1);
            }
        }
        else
        {
            if(direction.y>0)
            {
                animator.SetInteger("Direction", 2);
            }
            else
            {
                animator.SetInteger("Direction", 0);
            }
        }

        // Lower enemies draw on top: y 1.5 gives order -150, y -1 gives 100.
        mySprite.sortingOrder = Mathf.RoundToInt(-100 * transform.position.y);
    }

    private void Death()
    {

        // The isDead guard keeps the counters and the die trigger from firing twice if several
        // hits land.
        if(!isDead)
        {
            Info.current.deadEnemies ++;
            gameController.updateScoreEnemyDie();
            enemyManager.enemyDies();
            animator.SetTrigger("Die");
        }
        isDead = true;
    }

    private void DieFinished()
    {
        Destroy(gameObject);
    }

    void OnTriggerEnter2D (Collider2D other)
    {
        if(other.gameObject.tag == "Player" && !isDead){
            other.gameObject.GetComponent<playerController>().damageControl(20);

            // Contact with a living enemy hurts the player, but the enemy dies only when the
            // player's isInfrecuent flag is set.
            if(other.gameObject.GetComponent<playerController>().isInfrecuent){
                Death();
            }

        }else if(other.gameObject.tag == "Gun"){
            // A projectile of another colour is only logged and left in place, so only a matching
            // colour costs health and removes the projectile.
            Debug.Log("Gun trigger... "+other.gameObject.GetComponent<gunController>().myColour);
            gameController.colour colour = other.gameObject.GetComponent<gunController>().myColour;
            if(colour == this.colour){                
                TakeDamage();
                Destroy(other.gameObject);
                Debug.Log("Enemy take damage with color "+colour);
            } else{
                Debug.Log("Fire ignored with color "+colour);
            }
        }
    }

    public void TakeDamage()
    {
        if(isDead)
        {
            return;
        }
        // Starting from MAX_HEALTH of 3, the third accepted hit brings health to 0 and calls
        // Death.
        currentHealth--;

        Debug.Log("Enemy currentHealth "+currentHealth);
        if (currentHealth <= 0)
        {
            Death();
        }
    }

    public void increaseSpeed()
    {
        // Compounds each call: 1.25 becomes 1.5625, then about 1.95.
        speed*=1.25f;
    }

    public void resetSpeed()
    {
        speed = 1.25f;
    }

}
