/*
 * Moves a CharacterController forward along its facing direction, with gravity and jumping, driven
 * by public Move methods that set flags or velocity for Update to use. Each Update builds one
 * frame's displacement from forward speed plus the accumulated vertical velocity and passes it to
 * Move. Turn flags give a single frame of rotation and are then cleared. Footstep audio is started
 * and stopped through SendMessage to the audioFootsteps component, and animations are triggered by
 * broadcasting Move_Run, Move_Stop or Move_Jump. Start places the player at the PlayerSpawn object
 * when one exists.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class CameraRelativeControl : MonoBehaviour 
{
	public audioFootsteps _musicSwitcherWalk;
	public float speed = 4.5f;
	public float jumpSpeed = 8.0f;
	public float duration = 100.0f;
	private Transform thisTransform;
	public CharacterController character;
    public Vector3 velocity;
    private Vector3 movement2;
    public bool moveForward;
	private bool sidewalkSound;
	private Rect touchZone;
	private bool isMovementEnabled;
    private bool canJump;
	private float startTime;
	private float t;
	private bool go_right;
	private bool go_left;
	private bool run_anim;
	private float elapsedTime;
	void Start() 
	{
		startTime = Time.time;
		isMovementEnabled = true;
		thisTransform = GetComponent<Transform>();
		character = GetComponent<CharacterController>();
		touchZone = new Rect(0, 0, Screen.width, Screen.height);
		GameObject playerSpawn = GameObject.Find("PlayerSpawn");
		if (playerSpawn)
		{
			thisTransform.position = playerSpawn.transform.position;
		}
	}
	void Update () 
	{
		t = (Time.time - startTime) / duration;
		movement2 = Vector3.zero;
		movement2.y = 0.0f;
		movement2.Normalize();
		if (moveForward && isMovementEnabled) 
        {
			movement2 += speed * thisTransform.forward;
		}
		// Gravity builds up in velocity.y over every airborne frame, and the grounded reset below
		// clears it again.
		velocity.y += Physics.gravity.y * Time.deltaTime;
        movement2 += velocity;
        // This adds a constant downward push, so each Move touches the floor and isGrounded stays
        // true while standing. It is left out while a jump rises, which it would outweigh.
        if (velocity.y <= 0) movement2 += Physics.gravity;
        // This turns per-second rates into this frame's step. At 60 fps a speed of 4.5 moves the
        // player 0.075 units.
        movement2 *= Time.deltaTime;
        character.Move(movement2);
        if (character.isGrounded) 
        {
        	velocity = Vector3.zero;
		}
		if(go_right){
			// At 60 fps one call turns the player 3 degrees, so turning continues only while
			// MoveRight keeps being called each frame.
			thisTransform.Rotate(0, Time.deltaTime * 180.0f, 0, Space.World);
			go_right = false;
		}
		if(go_left){
			thisTransform.Rotate(0, -(Time.deltaTime * 180.0f), 0, Space.World);
			go_left = false;
		}
	}
	public void MoveUp()
	{
		if (character.isGrounded)
		{
			_musicSwitcherWalk.SendMessage("AudioFootsteps");
			moveForward = true;
			BroadcastMessage("Move_Run");
		}
		
	}
	public void MoveLeft()
	{
		if(character.isGrounded){
			go_left = true;
			// The run animation is broadcast only once per run. MoveStop clears run_anim, so the
			// next turn during a run sends it again.
			if(!run_anim && moveForward)
			{
				run_anim = true;
				BroadcastMessage("Move_Run");
				moveForward = true;
			}
		}
	}
	public void MoveRight()
	{
		if(character.isGrounded)
		{
			go_right = true;
			if(!run_anim && moveForward)
			{
				run_anim = true;
				BroadcastMessage("Move_Run");
				moveForward = true;
			}
		}
	}
	public void MoveDown()
	{
		if(character.isGrounded){
			_musicSwitcherWalk.SendMessage("AudioFootsteps");
			// This turns the player around instantly, not over several frames like the left and
			// right turns.
			thisTransform.Rotate(0, 180.0f, 0, Space.World);
			BroadcastMessage("Move_Run");
			moveForward = true;
		}
	}
	public void MoveStop()
	{
		if(character.isGrounded){
		_musicSwitcherWalk.SendMessage("AudioFootstepsStop");
		BroadcastMessage("Move_Stop");
		moveForward = false;
		run_anim = false;
		go_left = false;
		go_right = false;
		}
	}
	public void MoveJump()
	{
		if (character.isGrounded){
			_musicSwitcherWalk.SendMessage("AudioFootstepsStop");
		BroadcastMessage("Move_Jump");
        // The controller's current horizontal velocity is kept, so Update carries the jump along
        // in the direction of travel.
        velocity = character.velocity;
      	velocity.y = jumpSpeed;
		}
		
	}
	/// <summary>
	/// Turns the player to face the target over 0.5 seconds. The target's height is replaced with
	/// the player's own, so only yaw changes, and the Slerp fraction reaches 1 at the end.
	/// </summary>
	IEnumerator LookAtEnemyMaze(Transform enemyToLook){
		elapsedTime = 0;
		float time = 0.5f;   
		while (elapsedTime < time){  
		   	elapsedTime += Time.deltaTime;
          	Vector3 targetPos = enemyToLook.position;
          	targetPos.y = transform.position.y;
           	Quaternion targetDir = Quaternion.LookRotation(targetPos - transform.position);
           	transform.rotation = Quaternion.Slerp(transform.rotation, targetDir, elapsedTime/time);
           	yield return new WaitForEndOfFrame();
		}
	}
}
