/*
 * Drives the climbing character. It rises at a speed that grows over time, and each touch in the
 * middle of the screen jumps it sideways and flips its sprite and direction. Triggers add score
 * or, unless the player is immortal or shielded, tell Game on the main camera that the round is
 * over. A shield button gives one second of protection and then a cooldown.
 */
using UnityEngine;
using UnityEngine.UI;

public class Player : MonoBehaviour {

    public Sprite[] sprite, skins;
    /// <summary>
    /// Maps a skin number to the index of its first sprite in skins; the next index holds the
    /// flipped sprite.
    /// </summary>
    public int[] alias;
    public float speed = 3;
	public float maxSpeed = 10;
	bool canJump = true;

	Animator animator;
	Rigidbody2D rb;

	public LayerMask wallLayer;
	bool onWall;

	public int direction;

	public bool canMove = true;
	public bool scorePoints = true;
	private float cooldown = 0;
	/// <summary>
	/// Time until which the player cannot die. Zero means vulnerable, and the trigger checks test
	/// for exactly 0.
	/// </summary>
	private float immortal = 0;

	Game game;
	Rect touchArea;

	GameObject shield;
	bool shieldIsActive;
	public GameObject shieldBtn;
	bool cantUseShield;

    AudioSource jumpSound;

	// Use this for initialization
	void Start () {
		int selected = PlayerPrefs.GetInt("SelectedSkin", 0);
        Debug.Log(selected);

		// Screen coordinates start at the bottom, so touches count only between 15% and 85% of the
		// screen height.
		touchArea = new Rect(0, Screen.height * 0.15f, Screen.width, Screen.height * 0.7f);
        if (PlayerPrefs.HasKey("SoundMuted")) {
            GetComponent<AudioSource>().mute = true;
        } else {
            GetComponent<AudioSource>().mute = false;
        }
        jumpSound = GetComponent<AudioSource>();

        sprite[0] = skins[alias[selected]];
        sprite[1] = skins[alias[selected]+1];
		game = Camera.main.GetComponent<Game>();
		animator = GetComponent<Animator>();
		rb = GetComponent<Rigidbody2D>();
		shieldBtn = GameObject.FindGameObjectWithTag("ShieldBtn");

		animator.speed = 1.5f;
		// Integer Random.Range(-1,1) returns -1 or 0, so the start direction is 1 or -1 with equal
		// odds. The opening jump then uses it, and Flip inverts it.
		if (Mathf.FloorToInt(Random.Range(-1,1)) == 0){
			direction = 1;
		} else {
			direction = -1;
		}

        InvokeRepeating("Acc", 0.5f, 0.5f);
        Jump(10);
        Flip();
        

    }

    void FixedUpdate() {
		// While touching a wall with jumping allowed, horizontal velocity is zeroed so the player
		// goes straight up.
		onWall = Physics2D.OverlapCircle(transform.position, 0.3f, wallLayer);
		if (onWall && canJump && canMove){
			rb.velocity = new Vector2(0, speed);
		}
	}
	
	// Update is called once per frame
	void Update () {

		// Only the first touch is read, and only in its Began phase; a 0.05 second cooldown
		// separates jumps.
		if ((Input.anyKeyDown || Input.touchCount > 0) && Input.touchCount > 0) {
			var touch = Input.touches[0];
			if (touch.phase == TouchPhase.Began) {
				if (touchArea.Contains(touch.position)) {
					if (canJump && Time.time > cooldown && !game.pause) {
                        jumpSound.Play();
                        cooldown = Time.time + 0.05f;
						Jump(20);
						Flip();
					}
				}
				
			}
		}

		// Clears immortality once it expires, and plays the Move animation every frame while the
		// player is vulnerable.
		if (Time.time >= immortal) {
			immortal = 0;
			animator.Play("Move");
		}

	}

	/// <summary>
	/// Raises speed by 0.25 every half second until maxSpeed, then cancels the repeat. With the
	/// defaults 3 and 10, that takes 28 steps, about 14 seconds.
	/// </summary>
	void Acc() {
		if (speed < maxSpeed) {
			speed += 0.25f;
		} else {
			CancelInvoke("Acc");
		}
		if (canMove) {
			rb.velocity = new Vector2(rb.velocity.x, speed);
		}
	}

	void Jump(int strength) {
		canJump = false;
		rb.velocity = new Vector2(15 * direction, speed);
	}

	void OnCollisionStay2D(Collision2D collision) {
		// Touching any collider allows jumping again; Jump clears it.
		canJump = true;
	}

	void OnTriggerEnter2D(Collider2D collider) {
		if (!game.gameOver) {
			if (collider.tag == "Count Points" && scorePoints) {
				game.score++;
			}
			if (collider.tag == "Obstacle" && immortal == 0) {
				Camera.main.SendMessage("Over");
			}
			if (collider.tag == "Meteor" && immortal == 0 && !shieldIsActive) {
				Camera.main.SendMessage("Over");
			}
		} 
	}

	void Flip() {
		if (direction == 1) {
			GetComponent<SpriteRenderer>().sprite = sprite[1];
			direction = -1;
		}else {
			GetComponent<SpriteRenderer>().sprite = sprite[0];
			direction = 1;
		}
		
	}

	void Immortal() {
		immortal = Time.time + 3;
		animator.Play("Immortal");
	}

	public void ActivateShield() {
		if (!cantUseShield) {
			if (Social.localUser.authenticated) {
				GooglePlayGames.PlayGamesPlatform.Instance.IncrementAchievement(GPGSIds.achievement_on_shield, 1, (bool success) => {
	            });
			}
			transform.FindChild("Shield").gameObject.SetActive(true);
			shieldIsActive = true;
			// The shield lasts one second, but the cooldown started below runs four seconds from
			// activation.
			Invoke("DeactivateShield", 1f);
			CooldownShield();
		}
		
	}

	public void DeactivateShield() {
		transform.FindChild("Shield").gameObject.SetActive(false);
		shieldIsActive = false;
	}

	void CooldownShield() {
		shieldBtn.transform.FindChild("Progress").gameObject.SetActive(true);
		cantUseShield = true;
		Invoke("CooldownShieldEnd", 4f);
	}

	void CooldownShieldEnd() {
		shieldBtn.transform.FindChild("Progress").gameObject.SetActive(false);
		cantUseShield = false;
	}
}
