using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Drives one enemy's animation, shooting, melee, hit and death states. The enemy type comes from
/// the flags on _EnemySight. Several coroutines loop by restarting themselves and stop once their
/// guard conditions fail.
/// </summary>
public class animEnemy : MonoBehaviour {

	private Animation anim;
	public Rigidbody rb; // RigidBody to remove from tag Enemy in manual ragdoll

	public int randomNumber; // random hit animation
	public int randomNumberIdle; // random idle animation

	public bool startFallAnim; // fall animation for enemy
	public bool startHitAnim; // getting hit animation when shot - for arkhan and tuls
	public bool enemyDead; // enemy has been killed
	public bool enemyHitted; // enemy hitted and other related animations
	public bool isEnemyShooting; // is enemy firing - state
	public bool isDodgedRight; // enemy has dodged to the right
	public bool isClimbing; // using climb mechanics - state
	public bool isOnFloor; // getting hit and lying on the ground
	private bool arkhanMeleeIsRunning; // fight with staffs is happening on the moment - state

	public GameObject MazeCharacter;
	public Transform MazePlayer;
	public Transform EnemyTargetPosition; // enemies are walking after dodge to this point

	public GameObject enemyMuzzle; // flash in the weapon 
	public GameObject bloodAfterDeath; // particle effect of puddle of blood

	/// <summary>
	/// Grows by one per Tulsgorn_Change_Healthbar call and is never reset here.
	/// </summary>
	private int HitEnemyNumber; // amount of enemy hit to check if he ded

	public Rigidbody projectileBoss;
	public Transform shotPosBoss;
	public float shotForceBoss = 1000f;
	private Vector3 dirBoss;
	private Rigidbody shotBoss;
	public Transform projectileTargetBoss;

	public GUIscript2 _GUIscript2;
	public EnemySight _EnemySight;
	public GUI_healthbar_tulsgorn _GUI_healthbar_tulsgorn; // healthbar for tuls
	public GUI_healthbar_arkhan _GUI_healthbar_arkhan; // healthbar for arkhan
	public GUI_healthbar_pirateboss _GUI_healthbar_pirateboss; // healthbar for pirate
	public GUI_healthbar_pirate _GUI_healthbar_pirate; // healthbar for pirate
	public GUI_healthbar_boss _GUI_healthbar_boss; // healthbar for boss
	public CameraRelativeControl _CRC;
	public musicSwitcher _musicSwitcher2;
	public animationsMaze _animationsMaze;

	public string LevelNameAnim;


	//Arrays of animation clips
	string[] animationList_Hit = new string[] { "getHitHeavyLeft", "getHitHeavyRight",  "hitTheFloorFront", "standAimingGetHitLightFront", "getHitHeavyFront", "getHitHeavyFront"};

	string[] animationList_Hit_PIRATEBOSS = new string[] { "getHitHeavyLeft", "getHitHeavyRight", "getHitHeavyFront"};


	/// <summary>
	/// idleStandAiming fills three of five slots, so it is picked 3 times in 5 on average.
	/// </summary>
	string[] animationList_Idle = new string[] { "idleStandAiming", "standReload", "idleStandAiming", "idleStandAiming", "idleStandNoAim"};

	string[] animationList_ArkhanMelee = new string[] { "standShoot", "standShootA", "standShootB", "meleeAttack"};


	/// <summary>
	/// In units per second: at 60 fps the step is about 0.083 units per frame.
	/// </summary>
	private float speedEnemy = 5f; // walking speed right after being dodged
	private float speedEnemyClimb = 100f; // walking speed climbing


	void Start () {
		anim = GetComponent <Animation> ();

		//enemy idle on start
		StartCoroutine (StartEnemyAnim_Idle ());

		// The scene name is compared with "level3" in DodgeRight.
		LevelNameAnim = Application.loadedLevelName;
	}

	void Update () {

		// The grounded test reads _CRC.character, not this enemy.
		if (anim.isPlaying && _CRC.character.isGrounded) {
			// enemies are always facing maze position except when climbing or hit animations
			transform.LookAt (MazePlayer);
		}

		// after enemy went away if he is still visible to maze - he is aggressive and looking for player!
		if (!anim.isPlaying && !enemyDead && _EnemySight.isMazeVisible && _EnemySight.isARKHAN) {
			// run towards player
			Run_Arkhan ();

			// stop running state for arkhans in enemy sight script
			// because this script is more aggressive
			_EnemySight.runStart = false;
			// Run_Arkhan starts a clip, so anim.isPlaying turns true and this block fires once
			// each time the enemy falls still, not every frame.
			_EnemySight.SendMessage ("ArkhanRunTowardsMaze");
		}

		// enemy after dodging right is walking to the point of space and looking always at MazePlayer
		if (isDodgedRight) {
			//moving towards target
			float stepEnemy = speedEnemy * Time.deltaTime;
			// MoveTowards never overshoots the target. Movement lasts only while isDodgedRight is
			// set, which is the dodge clip's length.
			transform.position = Vector3.MoveTowards (transform.position, EnemyTargetPosition.position, stepEnemy);
		}
	}
		


	/// <summary>
	/// enemyHitted blocks the shoot and melee loops for one hit-clip length. The pirates and the
	/// boss read the three-clip list and the other types read the six-clip list, matching how
	/// Enemy_Hitted picks randomNumber.
	/// </summary>
	IEnumerator enemyDelayHit() {
		// time waiting until getting the hit animation ends
		enemyHitted = true;

		//delay for some animations to be played compelte before follow up a new animation
		if (_EnemySight.isPIRATE_BOSS || _EnemySight.isPIRATE_SMALL || _EnemySight.isBOSS) {
			yield return new WaitForSeconds (anim [animationList_Hit_PIRATEBOSS [randomNumber]].length);
		} else {
			yield return new WaitForSeconds (anim [animationList_Hit [randomNumber]].length);
		}

		enemyHitted = false;

		//return back to combat or melee attack after animation time

		if (!isEnemyShooting && !isOnFloor && !_EnemySight.isMeleeAttack && !_EnemySight.isARKHAN) {
			// Nothing resumes while shooting or on the floor. An Arkhan outside melee falls
			// through with nothing restarted here.
			StartCoroutine (EnemyStandShootSecondary ()); // resume combat for tuls and pirates only - just for safety state only
		} else if (!isEnemyShooting && !isOnFloor && _EnemySight.isMeleeAttack && !_EnemySight.isARKHAN) {
			MeleeAttack (); // resume melee attack for tuls and pirates only
		} else if (!isEnemyShooting && !isOnFloor && _EnemySight.isMeleeAttack && _EnemySight.isARKHAN) {
			Arkhan_MeleeAttack (); // resume melee attack for arkhan only
		}

	}

	/// <summary>
	/// Disabling the Animation component stops it posing the bones.
	/// </summary>
	void EnableRagdoll() {
		// turn off animations - being a ragdoll
		anim.enabled = false;
	}
		
	void FallAnimation() {
	}

	void DodgeForward() {	
		// dodge to the front in this level
		anim.CrossFade ("dodgeForward", 0.3f, PlayMode.StopAll);
	}

	/// <summary>
	/// In "level3" the left dodge clip plays instead, but isDodgedRight is still set, so the drift
	/// toward EnemyTargetPosition happens either way.
	/// </summary>
	IEnumerator DodgeRight() {	
		// dodge to the right or left
		isDodgedRight = true;

		//once maze dodge to one side dodge to the opposite side not to crash!
		if (LevelNameAnim != "level3") {
			anim.CrossFade ("dodgeRight", 0.3f, PlayMode.StopAll);
			yield return new WaitForSeconds (anim ["dodgeRight"].length);
		} else {
			anim.CrossFade ("dodgeLeft", 0.3f, PlayMode.StopAll);
			yield return new WaitForSeconds (anim ["dodgeLeft"].length);
		}

		// Cleared before the shoot loop restarts, so Update stops drifting the enemy.
		isDodgedRight = false;

		//return back to combat state after dodge
		_EnemySight.isDodgeRight = false;
		StartCoroutine (EnemyStandShootSecondary ());
	}

	IEnumerator ClimbPullUp() {	
		// enemy pull up animation when climbing a ledge
		anim.CrossFade("climbPullUp", 0.3f, PlayMode.StopAll);

		// wait before enemy has climbed
		yield return new WaitForSeconds (anim ["climbPullUp"].length);

		// update movespeed value before moving via climb mechanics
		_EnemySight.UpdateMoveForClimb ();

		// start climbing
		isClimbing = true;

		// enemy is no longer hiding once he has climbed
		_EnemySight.isHiding = false;
	}


	IEnumerator waitRecoverFront() {
		// falling animation to the ground from fall animation
		yield return new WaitForSeconds (anim ["recoverFront"].length);
		// After clearing the floor state, enemyDelayHit adds a further hit-clip wait before combat
		// resumes.
		isOnFloor = false;

		// delay before getting hit again
		StartCoroutine (enemyDelayHit ());
	}

	void Enemy_Hitted() {
		//enemy hit animations from the front takes him to his knees and then to the ground

		//look at enemy (Maze looking at enemy - obselate)
		_CRC.SendMessage ("LookAtEnemyMaze", EnemyTargetPosition); // obselate - way to look at was changed.

		// Arkhan and Tulsgorn use the six-clip list and can end up on the floor. All other types
		// use the three-clip list and never set isOnFloor.
		if (_EnemySight.isARKHAN || _EnemySight.isTULSGORN) {
			// enemies don;t play random falling animations if they are on the floor
			if (!isOnFloor) {
				// random hit animation, picked first so enemyDelayHit waits for its length
				randomNumber = Random.Range (0, animationList_Hit.Length);

				//delay in firing from an enemy until hit animation has come to an end
				StartCoroutine (enemyDelayHit ());

				// A crossfade enables the clip at once, so the check below sees hitTheFloorFront
				// in this same call when it was just picked.
				anim.CrossFade (animationList_Hit [randomNumber], 0.2f, PlayMode.StopAll);
			}

			// falling animations to the ground for enemies
			// ground falling animation when is hit
			if (anim.IsPlaying ("hitTheFloorFront")) {
				isOnFloor = true;
				// CompleteOthers makes recoverFront start only after hitTheFloorFront finishes.
				anim.CrossFadeQueued ("recoverFront", 0.2f, QueueMode.CompleteOthers);

				// check if the play is on the floor
				StartCoroutine (waitRecoverFront ());
			}
			// there is a way out of the ground animation when pressed 4 - if is still on the floor and pressed 4
			else if (!anim.IsPlaying ("hitTheFloorFront")) {
				// Any other clip playing means the enemy is standing.
				isOnFloor = false; 
			}

		} 
		// boss and pirates - the ground animation for boss and pirates no time to develop. they just stop and nothing happens
		else {

			// random hit animation for pirates and boss
			randomNumber = Random.Range (0, animationList_Hit_PIRATEBOSS.Length);

			//delay in firing from an enemy if enemy is not boss
			if (!_EnemySight.isBOSS) {
				// The boss never runs enemyDelayHit, so enemyHitted stays false for it and its
				// shoot loop is never restarted from here.
				StartCoroutine (enemyDelayHit ());
			}

			// randomNumber now indexes the three-clip list, which is the list enemyDelayHit reads
			// for these types.
			anim.CrossFade (animationList_Hit_PIRATEBOSS [randomNumber], 0.3f, PlayMode.StopAll);
		}

		//sfx for pirates, boss and enemies - grunts and moans

		AudioEnemyHit ();

	}

	IEnumerator Enemy_Hit_Ground() {
		// Get hit in the ground animation - lying dead

		//look at enemy
		_CRC.SendMessage ("LookAtEnemyMaze", EnemyTargetPosition); // obselate - way to look at was changed.

		//sfx for bumping and screaming

		AudioEnemyHit_Ground ();

		//delay for some animations to be played complete before they go to next animation in ground killed mode
		if (_EnemySight.isARKHAN || _EnemySight.isTULSGORN) {
			// Set before any wait, so every loop and idle guard fails from here on.
			enemyDead = true;

			// play ground animation for enemies
			enemyMuzzle.SetActive (false);
			anim.CrossFade ("hitTheFloorFront", 0.3f, PlayMode.StopAll);
			_EnemySight.isMazeVisible = false;

			// effect only for enemies as pirates and boss go into rag doll with no walk
			yield return new WaitForSeconds (1f);
			// Blood appears 1 s after the floor clip starts. The object is destroyed 3 s later, 4
			// s in all, which also ends its coroutines.
			bloodAfterDeath.SetActive (true);
			_EnemySight.isMazeVisible = false;

			// remove enemy objects - only enemies
			yield return new WaitForSeconds (3f);
			Destroy (gameObject);
		} 
		// for pirates boss
		else {
			enemyDead = true;

			// rag doll for pirates
			anim.Stop ();
			// Animation is stopped and disabled so it no longer poses the body.
			EnableRagdoll ();
			enemyMuzzle.SetActive (false);
			_EnemySight.isMazeVisible = false;

			// remove enemy object - for pirates
			yield return new WaitForSeconds (3f);
			Destroy (gameObject);
		}
	}

	void StartEnemyAnim () {
		// run towards maze
		anim.CrossFade ("runAimingForward", 0.3f, PlayMode.StopAll);
	}

	void Run_Arkhan () {
		// run towards maze for arkhans
		anim.CrossFade ("standRunNoAim", 0.3f, PlayMode.StopAll);
	}

	/// <summary>
	/// Loops by restarting after each clip, drawing a new clip each pass. It stops once the enemy
	/// is dead, sees the maze, or is an Arkhan or the boss.
	/// </summary>
	IEnumerator StartEnemyAnim_Idle () {
		
		//don't play idle animation after tulsgorn is already dead, once he is getting cover or arkhans

		if (!enemyDead && !_EnemySight.isMazeVisible && !_EnemySight.isARKHAN && !_EnemySight.isBOSS){
			//random idle animation for keeping enemies busy to be alive and moving while investigating.
			randomNumberIdle = Random.Range (0, animationList_Idle.Length);
			anim.CrossFade (animationList_Idle [randomNumberIdle], 0.4f, PlayMode.StopAll);

			// no weapon flash while idle animations
			enemyMuzzle.SetActive (false);
			// Waits the full clip length before the next pick; the 0.4 s fade is not added.
			yield return new WaitForSeconds (anim [animationList_Idle [randomNumberIdle]].length);

			StartCoroutine (StartEnemyAnim_Idle ());
		}
	}

	/// <summary>
	/// Runs one cycle per call and restarts itself while its guards hold. Cycle lengths and hits
	/// per cycle: Tulsgorn 0.8 s with one hit; pirate boss 3.52 s with two; small pirate 3.72 s
	/// with three; boss 1.6 s with one projectile.
	/// </summary>
	IEnumerator EnemyStandShootSecondary () {

		//shot animation for each enemy
		if (_EnemySight.isTULSGORN) {
			// standing shoot and other animations for tuls

			if (!enemyDead && !enemyHitted && _EnemySight.isMazeVisible && !_EnemySight.isMeleeAttack) {
				enemyMuzzle.SetActive (true);
				ShootMaze ();
				isEnemyShooting = true;
				anim.CrossFade ("standShootSecondary", 0.2f, PlayMode.StopAll);

				// time for flash of weapon when is firing
				yield return new WaitForSeconds (0.16f);
				enemyMuzzle.SetActive (false);
				yield return new WaitForSeconds (0.64f);
				isEnemyShooting = false;

				// on loop if enemy is standing still not moving in any way
				StartCoroutine (EnemyStandShootSecondary ());
			}
		}
		else if (_EnemySight.isPIRATE_BOSS) { 
			// standing shoot and other animations for boss

			if (!enemyDead && !enemyHitted && _EnemySight.isMazeVisible && !_EnemySight.isMeleeAttack && !isEnemyShooting) {
				enemyMuzzle.SetActive (true);
				StartCoroutine (ShootMazePirateBoss ());
				// While set, the pirate and boss guards refuse to start another cycle.
				isEnemyShooting = true;
				anim.CrossFade ("standShoot", 0.25f, PlayMode.StopAll);

				// time for flash of weapon when is firing
				yield return new WaitForSeconds (1.4f);
				enemyMuzzle.SetActive (false);
				isEnemyShooting = false;

				// reload animation for boss before cycle begins again
				anim.CrossFade ("standReload", 0.3f, PlayMode.StopAll);

				// on loop if enemy is standing still not moving in any way
				yield return new WaitForSeconds (2.12f);

				// on loop if enemy is standing still not moving in any way
				StartCoroutine (EnemyStandShootSecondary ());
			}
		}
		else if (_EnemySight.isPIRATE_SMALL) { 
			// standing shoot and other animations for boss

			if (!enemyDead && !enemyHitted && _EnemySight.isMazeVisible && !_EnemySight.isMeleeAttack && !isEnemyShooting) {
				enemyMuzzle.SetActive (true);
				StartCoroutine (ShootMazePirate ());
				isEnemyShooting = true;
				anim.CrossFade ("standShoot", 0.25f, PlayMode.StopAll);

				// time for flash of weapon when is firing
				yield return new WaitForSeconds (1.6f);
				enemyMuzzle.SetActive (false);
				isEnemyShooting = false;

				// reload animation for boss before cycle begins again
				anim.CrossFade ("standReload", 0.3f, PlayMode.StopAll);

				// on loop if enemy is standing still not moving in any way
				yield return new WaitForSeconds (2.12f);

				// on loop if enemy is standing still not moving in any way
				StartCoroutine (EnemyStandShootSecondary ());
			}
		}
		else if (_EnemySight.isBOSS) {
			// repeating shoot and other animations for boss

			if (!enemyDead && !enemyHitted && _EnemySight.isMazeVisible && !_EnemySight.isMeleeAttack && !isEnemyShooting) {
				// The boss fires a physics projectile instead of calling Maze_Hit.
				StartCoroutine (ShootMazeBoss ());
				isEnemyShooting = true;
				anim.CrossFade ("standShoot", 0.25f, PlayMode.StopAll);
				// idleStandAiming is queued to play once standShoot finishes.
				anim.CrossFadeQueued ("idleStandAiming", 0.2f, QueueMode.CompleteOthers);

				// wait for time of shot animation
				yield return new WaitForSeconds (1.6f);

				//stop shooting for checks update  
				isEnemyShooting = false;

				// on loop if not dead is being visible all the time from maze
				StartCoroutine (EnemyStandShootSecondary ());
			}
		}
	}

	void AnimationAfterTargetReach () {
		// start idle animation as soon as enemy reaches the target
		StartCoroutine (StartEnemyAnim_Idle ());
	}

	void MeleeAttack () {
		// melee attack for tuls or pirates against maze
		if (_EnemySight.isTULSGORN) {
			StartCoroutine (MeleeAttackOnMaze ());
		} else {
			PirateBoss_MeleeAttack ();
		}
	}

	void Arkhan_MeleeAttack () {
		//melee attack and all the action associated depending if maze is visible or not for ARKHAN
		StartCoroutine (ArkhanMeleeAttackOnMaze ());
	}

	void PirateBoss_MeleeAttack () {
		//melee attack and all the action associated depending if maze is visible or not for PIRATE-BOSS
		StartCoroutine (PirateBossMeleeAttackOnMaze ());
	}
		
	/// <summary>
	/// BroadcastMessage reaches MazeCharacter and all of its children. It logs an error if none of
	/// them has Maze_Hit.
	/// </summary>
	void ShootMaze () {
		// shooting maze with hit raycasting
		MazeCharacter.BroadcastMessage ("Maze_Hit");
		if (_EnemySight.isTULSGORN) {
			_musicSwitcher2.SendMessage ("AudioShotgunShot_Tulsgorn");
		}
	}

	/// <summary>
	/// Two hits 0.2 s apart per volley.
	/// </summary>
	IEnumerator ShootMazePirateBoss () {
		// shooting maze with hit raycasting
		_musicSwitcher2.SendMessage ("AudioShotgunShot_PirateBoss");
		MazeCharacter.BroadcastMessage ("Maze_Hit");
		yield return new WaitForSeconds (0.2f);
		MazeCharacter.BroadcastMessage ("Maze_Hit");
	}

	/// <summary>
	/// Three hits 0.2 s apart, spanning 0.4 s.
	/// </summary>
	IEnumerator ShootMazePirate () {
		// shooting maze with hit raycasting
		_musicSwitcher2.SendMessage ("AudioShotgunShot_Pirate");
		MazeCharacter.BroadcastMessage ("Maze_Hit");
		yield return new WaitForSeconds (0.2f);
		MazeCharacter.BroadcastMessage ("Maze_Hit");
		yield return new WaitForSeconds (0.2f);
		MazeCharacter.BroadcastMessage ("Maze_Hit");
	}

	IEnumerator ShootMazeBoss () {
		// shooting maze with howitzers and asking to use timed shot to DestroyProjectileObstacle
		_musicSwitcher2.SendMessage ("AudioHowitzerStart");
		dirBoss = projectileTargetBoss.transform.position - shotPosBoss.position;
		// Normalizing makes the push depend only on shotForceBoss, not on the distance to the
		// target.
		dirBoss = dirBoss.normalized;
		// Only the latest projectile is kept; DestroyProjectileObstacle removes that one.
		shotBoss = Instantiate (projectileBoss, shotPosBoss.position, shotPosBoss.rotation);
		shotBoss.AddForce (dirBoss * shotForceBoss);
		yield return new WaitForSeconds (2.6f);
	}

	void DestroyProjectileObstacle() {
		Destroy (shotBoss.gameObject);
	}

	/// <summary>
	/// One melee hit every 0.533 s while the guards hold.
	/// </summary>
	IEnumerator MeleeAttackOnMaze () {

		if (!enemyDead && !enemyHitted && _EnemySight.isMazeVisible && _EnemySight.isMeleeAttack) {
			anim.CrossFade ("meleeAttack", 0.3f, PlayMode.StopAll);
			MazeCharacter.BroadcastMessage ("Maze_Hit_Melee");
			_musicSwitcher2.SendMessage ("AudioMelee_Tulsgorn");
			isEnemyShooting = true;

			yield return new WaitForSeconds (0.533f);
			isEnemyShooting = false;

			// on loop if not dead is being visible all the time from maze
			StartCoroutine (MeleeAttackOnMaze ());
		}
	}

	/// <summary>
	/// Unlike the other melee loops, this one does not check isMazeVisible. Every pass deals a
	/// melee hit; meleeAttack is picked 1 time in 4 and holds 0.53 s, while the other clips hold
	/// 0.32 s.
	/// </summary>
	IEnumerator ArkhanMeleeAttackOnMaze () {
		// melee attack with delays depending on the type of attack for smaller animations
		while (!enemyDead && !enemyHitted && _EnemySight.isMeleeAttack) {
			
			arkhanMeleeIsRunning = true;

			randomNumber = Random.Range (0, animationList_ArkhanMelee.Length);
			anim.CrossFade (animationList_ArkhanMelee[randomNumber], 0.4f, PlayMode.StopAll);

			// The crossfade enables the picked clip immediately, so this tests which clip was just
			// chosen.
			if (anim.IsPlaying ("meleeAttack")) {
				MazeCharacter.BroadcastMessage ("Maze_Hit_Melee");
				_musicSwitcher2.SendMessage ("AudioMelee_Tulsgorn");
				yield return new WaitForSeconds (0.53f);
			} else {
				MazeCharacter.BroadcastMessage ("Maze_Hit_Melee");
				_musicSwitcher2.SendMessage ("AudioMelee_Tulsgorn");
				yield return new WaitForSeconds (0.32f);
			}
		}
	}

	/// <summary>
	/// One melee hit every 0.9 s while the guards hold.
	/// </summary>
	IEnumerator PirateBossMeleeAttackOnMaze () {

		if (!enemyDead && !enemyHitted && _EnemySight.isMazeVisible && _EnemySight.isMeleeAttack) {
			anim.CrossFade ("meleeAttack", 0.3f, PlayMode.StopAll);
			MazeCharacter.BroadcastMessage ("Maze_Hit_Melee");
			_musicSwitcher2.SendMessage ("AudioMelee_Tulsgorn");
			isEnemyShooting = true;

			yield return new WaitForSeconds (0.9f);
			isEnemyShooting = false;

			StartCoroutine (PirateBossMeleeAttackOnMaze ());
		}
	}

	/// <summary>
	/// Each call adds one hit and sends the running total (1, 2, 3 ...) to the health bar for this
	/// type.
	/// </summary>
	void Tulsgorn_Change_Healthbar() {
		// health bar tulsgorn
		if (_EnemySight.isTULSGORN) {
			HitEnemyNumber = HitEnemyNumber + 1;
			_GUI_healthbar_tulsgorn.SendMessage ("Healthbar_Tulsgorn", HitEnemyNumber);
		} 
		// health bar arkhan
		if (_EnemySight.isARKHAN) {
			HitEnemyNumber = HitEnemyNumber + 1;
			_GUI_healthbar_arkhan.SendMessage ("Healthbar_Arkhan", HitEnemyNumber);
		}
		// health bar pirate boss
		if (_EnemySight.isPIRATE_BOSS) {
			HitEnemyNumber = HitEnemyNumber + 1;
			_GUI_healthbar_pirateboss.SendMessage ("Healthbar_PirateBoss", HitEnemyNumber);
		}
		// health bar pirate
		if (_EnemySight.isPIRATE_SMALL) {
			HitEnemyNumber = HitEnemyNumber + 1;
			_GUI_healthbar_pirate.SendMessage ("Healthbar_Pirate", HitEnemyNumber);
		}
		// health bar maze boss
		if (_EnemySight.isBOSS) {
			HitEnemyNumber = HitEnemyNumber + 1;
			_GUI_healthbar_boss.SendMessage ("Healthbar_Boss", HitEnemyNumber);
		}
	}

	/// <summary>
	/// Arkhans and small pirates also stop running toward the maze when hit. The boss and the
	/// pirate boss share one scream.
	/// </summary>
	void AudioEnemyHit() {
			//sfx for pirates, boss and enemies - grunts and moans

		if (_EnemySight.isARKHAN) {
			_EnemySight.runTowardsMaze = false;
			_musicSwitcher2.SendMessage ("AudioHitScream_Enemy");
		}
		if (_EnemySight.isTULSGORN) {
			_musicSwitcher2.SendMessage ("AudioHitScream_EnemyTulsgorn");
		}
		if (_EnemySight.isPIRATE_SMALL) {
			_EnemySight.runTowardsMaze = false;
			_musicSwitcher2.SendMessage ("AudioHitScream_EnemyPirate");
		}
		if (_EnemySight.isPIRATE_BOSS) {
			_musicSwitcher2.SendMessage ("AudioHitScream_EnemyPirateBoss");
		}
		if (_EnemySight.isBOSS) {
			_musicSwitcher2.SendMessage ("AudioHitScream_EnemyPirateBoss");
		}
	}

	/// <summary>
	/// Called once on death, with the same sounds and run stop as a normal hit.
	/// </summary>
	void AudioEnemyHit_Ground () {
		// sfx for bumping and screaming when killed
		if (_EnemySight.isARKHAN) {
			_EnemySight.runTowardsMaze = false;
			_musicSwitcher2.SendMessage ("AudioHitScream_Enemy");
		}
		if (_EnemySight.isTULSGORN) {
			_musicSwitcher2.SendMessage ("AudioHitScream_EnemyTulsgorn");
		}
		if (_EnemySight.isPIRATE_SMALL) {
			_EnemySight.runTowardsMaze = false;
			_musicSwitcher2.SendMessage ("AudioHitScream_EnemyPirate");
		}
		if (_EnemySight.isPIRATE_BOSS) {
			_musicSwitcher2.SendMessage ("AudioHitScream_EnemyPirateBoss");
		}
		if (_EnemySight.isBOSS) {
			_musicSwitcher2.SendMessage ("AudioHitScream_EnemyPirateBoss");
		}
	}
}
