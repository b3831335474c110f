/*
 * Runs one enemy's response to the player: a trigger volume plus raycasts toward the Maze
 * transform decide when the enemy starts or stops shooting or begins a melee attack, and the
 * ARKHAN kind instead runs toward MazeForTowards and strikes up close. The kind flags choose the
 * branches. Start sets the shooting range, Update measures distance and moves the
 * CharacterController each frame, and the trigger callbacks flip paired start/stop latches so each
 * transition runs once. The static isSomeTulsgornActive is shared by every instance and is read by
 * the health bar scripts when a bar finishes fading. Camera and animation changes go out by
 * SendMessage to _CameraPivot and _EnemyCharacterAnim.
 */
using UnityEngine;
using System.Collections;

public class EnemySight : MonoBehaviour
	{
   	 public GameObject  _shootmode ;
	 public bool isARKHAN;
	 public bool isTULSGORN;
	 public bool isPIRATE_BOSS;
	 public bool isPIRATE_SMALL;
	 public bool isBOSS;
	 public Transform Maze;
	 public Transform  EnemyTransformParent ;
     public Transform  MazeForTowards ;
     public GameObject  _EnemyCharacterAnim ;
     public float  speedTowardsMaze ;
     /// <summary>
     /// startShoot and stopShoot work as a pair: StartShooting sets one and clears the other, and
     /// StopShooting does the reverse. OnTriggerStay fires every physics step, so without them the
     /// camera switch and animations would repeat each step.
     /// </summary>
     private bool  startShoot ;
     private bool  stopShoot ;
     private bool  startMelee ;
     private bool  stopMelee ;
     /// <summary>
     /// Makes the post-death camera reset run once; StopShooting clears it so a later death can
     /// reset the camera again.
     /// </summary>
     private bool  stopCameraDefaultAfterFight ;
     public bool  runTowardsMaze ;
     public bool  runStart ;
     private float  distanceFromMaze ;
     private float  distFromMaze ;
     private float  stepTowards ;
     public SphereCollider  col ;
     public bool  isMazeVisible ;
     public bool  isMeleeAttack ;
     public bool  isHiding ;
     public bool  isDodgeRight ;
     public static bool  isSomeTulsgornActive ;
     public GUIscript2  _GUIscript2 ;
     public GUI_healthbar_tulsgorn  _GUI_healthbar_tulsgorn ;
     public GUI_healthbar_arkhan  _GUI_healthbar_arkhan ;
     public GUI_healthbar_pirateboss  _GUI_healthbar_pirateboss ;
     public GUI_healthbar_pirate  _GUI_healthbar_pirate ;
     public GUI_healthbar_boss  _GUI_healthbar_boss ;
     public animEnemy  _animEnemy ;
     public CameraRelativeControl  _CRC2 ;
     public GameObject  _CameraPivot ;
     public CharacterController  character ;
     /// <summary>
     /// Largest distance at which StartShooting may begin; Start sets it to 13 or 20 for the ranged
     /// kinds, and ARKHAN keeps the inspector value.
     /// </summary>
     public float  distFromMazeValue ;

	void Start()
	{
		if(isTULSGORN == true || isPIRATE_BOSS == true || isPIRATE_SMALL == true)
		{
			distFromMazeValue = 13f;
		}
		
		// Runs after the first check, so an enemy flagged both isBOSS and another ranged kind ends
		// with 20.
		if(isBOSS == true)
		{
			distFromMazeValue = 20f;
		}
					
	}

	void Update()
	{
        // Full 3D distance including height, unlike the move direction below, which drops y.
        distFromMaze = Vector3.Distance(MazeForTowards.position, EnemyTransformParent.position);

		if(isMazeVisible == true)
		{
			// Re-asserted every frame while this enemy sees the target, so another enemy's
			// death-time camera reset finds the shared flag true and does nothing.
			isSomeTulsgornActive = true;
			_shootmode.SetActive(true);
		}

        if (runTowardsMaze == true && _animEnemy.enemyDead == false)
	    {
	        Vector3 targetPosition = MazeForTowards.position;

	        Vector3 moveDirection = (targetPosition - EnemyTransformParent.position);
	        moveDirection.y = 0;
			moveDirection.Normalize();
	        // Gravity is added after normalizing, so each frame moves one unit of horizontal
	        // direction plus the gravity vector, scaled by the step. Example: speed 4 and
	        // deltaTime 0.02 give step 0.08, which is 0.08 m horizontally and about 0.78 m down
	        // with the default gravity.
	        moveDirection += Physics.gravity;

			stepTowards =  speedTowardsMaze * Time.deltaTime;

			character.Move(moveDirection * stepTowards);
	    }

		if(isARKHAN == true )
		{
			// Inside 3.3 units a melee coroutine starts every frame, but it acts only at 1.8 units
			// or less after its 0.2 s wait. Between 1.8 and 3.3 these coroutines end without
			// effect. Beyond 3.3 the run starts once, guarded by runStart.
			if(distFromMaze <= 3.3f)          
			{
				StartCoroutine(ArkhanMeleeAttack());
			}
			else
			{
				ArkhanRunTowardsMaze();
			}
		}

	}
	
	void OnTriggerStay(Collider other)
	{
		if(other.gameObject.tag == "Player" )
		{
		    RaycastHit hit;
			Vector3 direction = Maze.position - transform.position;//直線の向き

			if(_animEnemy.enemyDead == false) 
			{
				if(isTULSGORN == true || isPIRATE_BOSS == true || isPIRATE_SMALL == true || isBOSS == true)
				{
					// The sight ray is twice the trigger radius long, so it reaches past the
					// sphere's edge. It counts only when the first thing hit is named "Character"
					// and the player is grounded, and it is skipped during melee.
					if(isMeleeAttack == false &&  Physics.Raycast(transform.position, direction, out hit, col.radius*2f) )
					{
	                   	if(hit.collider.gameObject.name == "Character" && _CRC2.character.isGrounded == true)
						{
							StartShooting();
						}
					}
	
					// The 2-unit melee ray can start melee only for TULSGORN, because the other
					// three kinds are excluded. When it hits nothing, isMeleeAttack clears so the
					// sight ray above can restart shooting on a later step.
					if(Physics.Raycast(transform.position,direction, out hit, 2) )
					{
	                   	if(hit.collider.tag == "Player" && _CRC2.character.isGrounded == true && isPIRATE_BOSS == false  && isPIRATE_SMALL == false && isBOSS == false)
						{
							startMeleeAttack();
				   		}
					}
					else
					{
				    	isMeleeAttack = false;
					}
				}

				if(isARKHAN == true)
				{
					// ARKHAN only marks the target visible; Update then sets the shared flag and
					// enables shoot mode.
					isMazeVisible = true;
				}
			}
			else
			{
				// For a dead enemy, its sight and the shared static flag are cleared and the camera
				// reset is delayed 0.2 s. Another enemy can set the flag again in that window.
				isMazeVisible = false;
				isSomeTulsgornActive = false;
				StartCoroutine(CameraDefaultAfterFight());
			}
		}
	}

	void OnTriggerExit(Collider other)
	{
		if(other.gameObject.tag == "Player" )
		{
			// Ranged kinds leave shooting through StopShooting; ARKHAN clears visibility and shoot
			// mode directly.
			if(isTULSGORN == true || isPIRATE_BOSS == true || isPIRATE_SMALL == true || isBOSS == true)
			{
           		StopShooting();
			}
			
			if(isARKHAN == true)
			{
				isMazeVisible = false;
				_shootmode.SetActive(false);
			}
		}
	}

	IEnumerator CameraDefaultAfterFight()
	{
		yield return new WaitForSeconds(0.2f);

		// After 0.2 s the reset happens only if no enemy has set the shared flag again, and only
		// once until StopShooting clears the latch.
		if(isSomeTulsgornActive == false && stopCameraDefaultAfterFight == false)
		{
			_shootmode.SetActive(false);
			stopCameraDefaultAfterFight = true;
			_CameraPivot.SendMessage("SwitchCamerasDefault");
		}
	}

	void StartShooting()
	{
		// Needs the distance check as well as the ray. Example: a TULSGORN 14 units from
		// MazeForTowards does not start even when the ray hits.
		if(!startShoot && distFromMaze <= distFromMazeValue)
		{
			TurnOnHealthbarsEnemySight();
			_CameraPivot.SendMessage("SwitchCameras");
			isMazeVisible = true;
		    isMeleeAttack = false;
			startShoot = true;   
			stopShoot = false;
			startMelee = false; 
			// Both coroutines send their animation message synchronously, before their first
			// yield, so they act in this same call.
			StartCoroutine(EventAnim_Hide());
			StartCoroutine(EventAnim_DodgeLeft());
			// Only the boss lets the player keep moving while it shoots.
			if(isBOSS == false)
			{
				_CRC2.MoveStop();
			}

			if(isHiding == false && isDodgeRight == false)
			{_EnemyCharacterAnim.SendMessage("EnemyStandShootSecondary");}
		}
	}

	void StopShooting()
	{
		// Skipped for a dead enemy, so its camera and bars are left to the death path in
		// OnTriggerStay.
		if(!stopShoot && _animEnemy.enemyDead == false)
		{
			stopCameraDefaultAfterFight = false;
			_CameraPivot.SendMessage("SwitchCamerasDefault");
			TurnOffHealthbarsEnemySight();
			_shootmode.SetActive(false);
			isMazeVisible = false;
		    isMeleeAttack = false;
		    stopShoot = true; 
			startShoot = false;
			startMelee = false;
			if(isBOSS == false)
			{
				_EnemyCharacterAnim.SendMessage("StartEnemyAnim_Idle");
			}
		}
	}

	void startMeleeAttack()
	{
		if(!startMelee)
		{
		    isMeleeAttack = true;
		    startMelee = true;
		    // Clearing startShoot lets StartShooting run again once melee ends.
		    startShoot = false;
			_EnemyCharacterAnim.SendMessage("MeleeAttack");
		}
	}

	IEnumerator EventAnim_Hide()
	{
		if(isHiding == true)
		{  
			_EnemyCharacterAnim.SendMessage("ClimbPullUp");
			yield return null;
		}
	}

	IEnumerator EventAnim_DodgeLeft()
	{
		if(isDodgeRight == true)
		{
			 _EnemyCharacterAnim.SendMessage("DodgeRight");
			yield return null;
		}
	}

	/// <summary>
	/// Moves the parent to this object's current world position and zeroes the local offset. The
	/// object stays where it is in the world while the parent takes up the displacement. It needs a
	/// parent.
	/// </summary>
	public void UpdateMoveForClimb()
	{
		transform.parent.position = transform.position; 
		transform.localPosition = Vector3.zero;
		
	}

	void ArkhanRunTowardsMaze()
	{
		// runStart latches the run so it begins once. Update's movement block then does the
		// moving, because runTowardsMaze is set.
		if(runStart == false && _animEnemy.enemyDead == false)
		{
			_GUI_healthbar_arkhan.TurnOffArkhanHealthbar();
			runTowardsMaze = true;
			isMeleeAttack = false;
			startMelee = false;
			_EnemyCharacterAnim.SendMessage("Run_Arkhan");
			_CameraPivot.SendMessage("SwitchCamerasDefault");
			runStart = true;
		}
	}

	IEnumerator ArkhanMeleeAttack()
	{
		// enemyDead is checked only before the wait, but distance and startMelee are checked again
		// after it. Clearing runStart lets the enemy run again if the target moves beyond 3.3
		// units.
		if(_animEnemy.enemyDead == false)
		{
			yield return new WaitForSeconds(0.2f);
	
			if(!startMelee && distFromMaze <= 1.8f)
			{
				_GUI_healthbar_arkhan.TurnOnArkhanHealthbar();
			    isMeleeAttack = true;
				runStart = false;
				runTowardsMaze = false;
			    _EnemyCharacterAnim.SendMessage("Arkhan_MeleeAttack");
				_CameraPivot.SendMessage("SwitchCameras");
			    startMelee = true;
			}
		}
	}

	void TurnOnHealthbarsEnemySight()
	{
		// Each kind flag turns on its own bar independently, so combined flags would show several
		// bars.
		if(isTULSGORN == true)
		{
			_GUI_healthbar_tulsgorn.TurnOnTulsgornHealthbar();
		}

		if(isPIRATE_BOSS == true)
		{
			_GUI_healthbar_pirateboss.TurnOnPirateBossHealthbar();
		}

		if(isPIRATE_SMALL == true)
		{
			_GUI_healthbar_pirate.TurnOnPirateHealthbar();
		}

		if(isBOSS == true)
		{
			_GUI_healthbar_boss.TurnOnBossHealthbar();
		}
	}

	void TurnOffHealthbarsEnemySight()
	{
		if(isTULSGORN == true)
		{
			_GUI_healthbar_tulsgorn.TurnOffTulsgornHealthbar();
		}
		
		if(isPIRATE_BOSS == true)
		{
			_GUI_healthbar_pirateboss.TurnOffPirateBossHealthbar();
		}

		if(isPIRATE_SMALL == true)
		{
			_GUI_healthbar_pirate.TurnOffPirateHealthbar();
		}

		if(isBOSS == true)
		{
			_GUI_healthbar_boss.TurnOffBossHealthbar();
		}
	}
}
