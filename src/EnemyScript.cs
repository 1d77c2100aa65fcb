using UnityEngine;
using System.Collections;

/// <summary>
/// An enemy: faces the player, runs at it, and attacks when the player is on its attack ray.
/// </summary>
public class EnemyScript : AbstractEnemyScript {

	public float moveSpeed;
	public float attackLength;
	public int health;
	public int coin;
	public float MAX_STUN_COOLDOWN;
	/// <summary>
	/// How long an attack lasts before AutoReturnToIdle clears isAttacking.
	/// </summary>
	public float attackTime;
	public string[] attackNames;
	public string currentDirection;
	public string currentSide;
	public bool isStun;
	public float stunCooldown;
	public bool isRunning;
	public bool isAttacking;
	public bool isDie;
	public bool isNearPlayer;

	protected Animator animator;
	protected DetectorCollision detector;
	protected Collider2D boundOfObject;
	protected Rigidbody2D rig2D;
	protected RaycastHit2D[] hits;
	protected bool checkNearPlayer;
	protected IEnumerator autoReturnIdle;

	protected void Awake() {
		animator = GetComponent<Animator>();
		detector = GetComponent<DetectorCollision>();
		boundOfObject = GetComponent<Collider2D>();
		rig2D = GetComponent<Rigidbody2D>();
		isRunning = true;
	}

	void Update() {
		if (isStun) {
			stunCooldown -= Time.deltaTime;
			if (stunCooldown < 0) {
				isStun = false;
			}
		}

		if (isRunning && !isAttacking && !isDie && !isStun) {
			animator.Play("Running");
			Vector2 pos = transform.position;
			pos.x += moveSpeed * GetIntDirection() * Time.deltaTime;
			transform.position = pos;
		}

		// More than one hit: the ray also holds this enemy's own collider.
		hits = detector.DetectedCollision(boundOfObject.bounds.center, GetDirectionVector(), attackLength);
		checkNearPlayer = false;
		if (hits.Length > 1) {
			foreach (RaycastHit2D hit in hits) {
				if (hit.collider.tag == "Player") {
					isRunning = false;
					isNearPlayer = true;
					checkNearPlayer = true;
					break;
				}
			}
		}
		if (!checkNearPlayer) {
			isNearPlayer = false;
			isRunning = true;
		}

		if (isNearPlayer && !isAttacking && !isDie && !isStun) {
			Attack();
		}
	}

	protected virtual void Attack() {
		isAttacking = true;
		animator.Play(attackNames[Random.Range(0, attackNames.Length)]);
		autoReturnIdle = AutoReturnToIdle();
		StartCoroutine(autoReturnIdle);
	}

	protected IEnumerator AutoReturnToIdle() {
		yield return new WaitForSeconds(attackTime);
		isAttacking = false;
	}

	/// <summary>
	/// The attack clip's event: hits the player on the ray.
	/// </summary>
	public virtual void CastAttack() {
		hits = detector.DetectedCollision(boundOfObject.bounds.center, GetDirectionVector(), attackLength);
		if (hits.Length > 1) {
			foreach (RaycastHit2D hit in hits) {
				if (hit.collider.tag == "Player") {
					hit.collider.gameObject.SendMessage("GetHit");
					break;
				}
			}
		}
	}

	public override void Die(int damage) {
		if (isDie) {
			return;
		}
		health -= damage;
		if (health > 0) {
			// Survived: stunned and pulled back.
			isStun = true;
			isRunning = false;
			StopAllCoroutines();
			isAttacking = false;
			animator.Play("GetHit");
			stunCooldown = MAX_STUN_COOLDOWN;
			StartCoroutine("PullBack");
		} else {
			rig2D.isKinematic = false;
			StopAllCoroutines();
			isDie = true;
			gameObject.tag = "Enemy_Die";
			// Knocked away from the player, 220 sideways and 300 upward.
			float xForce = 220f;
			float yForce = 300f;
			if (currentSide == "right") {
				ChangeDirection("left");
				rig2D.AddForce(new Vector2(xForce, yForce));
			} else {
				ChangeDirection("right");
				rig2D.AddForce(new Vector2(-xForce, yForce));
			}
			animator.Play("Dying");

			Spawner.instance.KillEnemy();
			GameController.Instance.AddCoinWhenKillEnemy(coin);
			DataScript.Instance.score++;
			ScorePanel.instance.SetScore(DataScript.Instance.score);
			Destroy(gameObject, 1f);
		}
	}

	public override void DieBySkill() {
		Die(health);
	}

	/// <summary>
	/// Moves it back, away from its facing, while the stun lasts.
	/// </summary>
	protected IEnumerator PullBack() {
		while (isStun) {
			Vector2 pos = transform.position;
			pos.x -= moveSpeed * GetIntDirection() * Time.deltaTime;
			transform.position = pos;
			yield return null;
		}
	}

	public int GetIntDirection() {
		return currentDirection == "right" ? 1 : -1;
	}

	Vector2 GetDirectionVector() {
		return currentDirection == "right" ? Vector2.right : Vector2.left;
	}

	public void ChangeDirection(string dir) {
		currentDirection = dir;
		transform.rotation = Quaternion.Euler(0f, dir == "right" ? 0f : -180f, 0f);
	}

	/// <summary>
	/// Sent by the spawners: "right" means it came from the right, so it faces left.
	/// </summary>
	public void SetSide(string side) {
		currentSide = side;
		ChangeDirection(side == "right" ? "left" : "right");
	}

	public void MulSpeed(float f) {
		moveSpeed *= f;
	}

	void OnTriggerEnter2D(Collider2D other) {
		// A box behind the player: it got past, so the spawner replaces it.
		if (!isDie && (other.gameObject.tag == "BoxPointLeft" || other.gameObject.tag == "BoxPointRight")) {
			Spawner.instance.AutoDestroyEnemy();
			Destroy(gameObject);
		}
	}
}
