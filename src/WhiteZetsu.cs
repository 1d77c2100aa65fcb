/*
 * An EnemyScript subclass that hunts "Enemy"-tagged targets. While isAppear it runs toward its
 * facing; when the detector ray finds an enemy, it stops and plays a random attack whose
 * CastAttack kills one target. With isAttackWhenDie set, it also kills along a second ray every
 * frame. It takes Die(10) when timeAlive runs out or T is pressed, and it is destroyed at once on
 * reaching a BoxPointLeft or BoxPointRight trigger.
 */
using UnityEngine;

public class WhiteZetsu : EnemyScript {
	public bool isAppear;
	public float percent_skill_attack;
	public float deltaX;
	public bool isAttackWhenDie;
	public Transform rayOrigion;
	public float skillLength;
	public float timeAlive;

	protected new void Awake()
	{
		base.Awake ();
		// Random.value above 0.8 happens for about one spawn in five; a moveSpeed of 3 becomes
		// 3.6.
		if (Random.value > 0.8f) {
			moveSpeed*=1.2f;		
		}
	}

	void Update(){
		if(Input.GetKeyDown(KeyCode.T)){
			ExplosionImmediately();
		}
		detector.DrawRay(boundOfObject.bounds.center,currentDirection=="right"?Vector2.right:Vector2.left,attackLength);
		//check stun
		if(isStun==true){
			
			stunCooldown-=Time.deltaTime;
			
			if(stunCooldown<0){
				isStun=false;
			}
		}
		
		
		
		if(isAppear){
			//move
			Vector2 pos=transform.position;
			
			// Movement happens only while running and not attacking, dead or stunned. At direction
			// 1 each frame adds moveSpeed × deltaTime, e.g. 3 × 0.02 = 0.06 units.
			if(isRunning==true && isAttacking==false && isDie==false && isStun==false){
				animator.Play("Running");
				pos.x+=moveSpeed*GetIntDirection()*Time.deltaTime;
			}
			transform.position=pos;
		}
		
		//process attack
		hits = detector.DetectedCollision(boundOfObject.bounds.center,currentDirection=="right"?Vector2.right:Vector2.left,attackLength);
		// Reset each frame so that, with no enemy on the ray this frame, the unit goes back to
		// running.
		checkNearPlayer=false;
		//Detect to attack player
		if (hits.Length>1 && isAppear==true)
		{
			foreach (RaycastHit2D hit in hits)
			{
				
				if(hit.collider.tag=="Enemy"){
					isRunning=false;
					isNearPlayer=true;
					checkNearPlayer=true;
					
					break;
				}
			}
		}
		if(checkNearPlayer==false){
			isNearPlayer=false;
			isRunning=true;
		}
		
		if(isNearPlayer==true && isAttacking==false && isDie==false){
			Attack ();
		}

		if (isAttackWhenDie==true) {
			Debug.DrawRay(rayOrigion.position,GetRayDirection()*skillLength,Color.red);
			hits = Physics2D.RaycastAll (rayOrigion.position, GetRayDirection(), skillLength);
			if (hits.Length > 1) {
				foreach (RaycastHit2D hit in hits){
					if (hit.collider.tag == "Enemy") {
						SoundManager.Instance.MakeRandomHitSound ();
						SpecialEffectsHelper.Instance.GenRandomSkillEffect (hit.collider.gameObject);
						hit.collider.gameObject.GetComponent<AbstractEnemyScript> ().DieBySkill ();
					}
				}
			}
		}

		if(isDie==false){
			timeAlive-=Time.deltaTime;
			if(timeAlive<0){
				ExplosionImmediately();
			}
		}
	}

	
	protected override void Attack ()
	{
		isAttacking = true;
		
		// Picks uniformly among attackNames, so the array must not be empty: Range(0,0) returns 0
		// and the index then fails.
		int random=Random.Range(0,attackNames.Length);
		animator.Play (attackNames[random]);
	
		autoReturnIdle=AutoReturnToIdle();
		StartCoroutine (autoReturnIdle);
	}
	public override void CastAttack(){
		hits = detector.DetectedCollision(boundOfObject.bounds.center,currentDirection=="right"?Vector2.right:Vector2.left,attackLength);
		
		if(hits.Length>1){
				
				foreach (RaycastHit2D hit in hits)
				{
					
					if(hit.collider.tag=="Enemy"){
						SoundManager.Instance.MakeRandomHitSound ();
						SpecialEffectsHelper.Instance.GenRandomEffect(hit.collider.gameObject);
						hit.collider.gameObject.GetComponent<AbstractEnemyScript>().Die(1);
						// The break limits each cast to the first enemy along the ray, which takes
						// Die(1).
						break;
					}
				}
			}
	}
	public void ExplosionImmediately(){
		// Damage 10 kills when health is 10 or less, e.g. 3 becomes -7; higher health only stuns.
		Die (10);
	}
	/// <summary>
	/// Repeat deaths are ignored. Damage the unit survives stuns it for MAX_STUN_COOLDOWN, cancels
	/// running coroutines including the attack's return to idle, and forces isAppear. Lethal damage
	/// turns physics on, retags the unit "Enemy_Die", faces it away from currentSide and pushes it
	/// 220 sideways and 300 up.
	/// </summary>
	public override void Die (int damage){
		if (isDie==true)
			return;
		health -= damage;	
		if (health > 0) {
			isStun=true;
			isRunning=false;
			StopAllCoroutines();
			isAttacking=false;
			animator.Play("GetHit");
			
			stunCooldown=MAX_STUN_COOLDOWN;
			StartCoroutine("PullBack");
			isAppear=true;
			
			
		} else {
			GetComponent<Rigidbody2D>().isKinematic=false;
			StopAllCoroutines();
			isDie = true;
			gameObject.tag = "Enemy_Die";
			
			float xForce=220f;
			float yForce=300f;

			if(currentSide=="right"){
				ChangeDirection("left");
				animator.Play("Dying");
				rig2D.AddForce(new Vector2(xForce,yForce));

				
				
			}
			else
			{
				ChangeDirection("right");
				animator.Play("Dying");
				rig2D.AddForce(new Vector2(-xForce,yForce));
				
				
			}
			
		}
	}

	public void Appear(){
		if (isDie == false) {
			isAppear=true;
			animator.Play("Running");
			
		} 
	}

	public void OnTriggerEnter2D(Collider2D other)
	{
		
		if (other.gameObject.tag == "BoxPointLeft" || other.gameObject.tag == "BoxPointRight" ) {
			Destroy (gameObject);
		}
		
	}

	public Vector2 GetRayDirection(){
		// Exact test: only a quaternion y of -1 casts left; every other value, +1 included, casts
		// right.
		if(transform.rotation.y==-1){
			return new Vector2(-1,0);
		}
		else{
			return new Vector2(1,0);
		}

	}
}
