using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class animationsMaze : MonoBehaviour {

	public Animation anim2;
	public AnimationClip run;
	public AnimationClip idle;
	public AnimationClip jump;

	bool isOffGround; // is in air or can jump
	int hitMazeNumber; // hits taken since the start or the last continue; the sixth is the death

	// States of animations

	public UltimateController CRC;

	void Start () {
		anim2 = GetComponent <Animation> ();

		// idle on start
		anim2.Play ("idle", PlayMode.StopAll);
	}

	public void Move_Stop (){
		//send idle animation notification
		anim2.CrossFade ("idle", 0.2f, PlayMode.StopAll);
	}

	public void Move_Run () {
		// send run animation notification
		anim2.CrossFade ("run", 0.2f, PlayMode.StopAll);
	}

	/// <summary>
	/// A follow-up coroutine starts only if run or idle is playing. While jump is playing nothing
	/// starts, so a second jump press does not stack coroutines.
	/// </summary>
	public void Move_Jump () {

		if (anim2.IsPlaying ("run")) {
			StartCoroutine (Move_Run_AfterJump());
		} else if (anim2.IsPlaying ("idle")) {
			StartCoroutine (Move_Idle_AfterJump());
		}
	}



	public IEnumerator Move_Run_AfterJump() {
		yield return new WaitForSeconds(0.01f); // this little delay so it doesn't go out and back to jump

		// Jump is crossfaded again every frame while airborne, which keeps it playing until the
		// controller reports grounded.
		while (!CRC.character.isGrounded) { // jumping animation if is not grounded
			anim2.CrossFade ("jump", 0.2f, PlayMode.StopAll);
			yield return null;
		}
		// return to run if is grounded
		anim2.CrossFade ("run", 0.2f, PlayMode.StopAll);
	}

	/// <summary>
	/// This is started only when idle was playing at jump time. On landing it returns to idle
	/// unless run is playing by then.
	/// </summary>
	public IEnumerator Move_Idle_AfterJump() {
		yield return new WaitForSeconds(0.01f); // this little delay so it doesn't go out and back to jump

		while (!CRC.character.isGrounded) {
			//jumping animation if is not grounded
			anim2.CrossFade ("jump", 0.2f, PlayMode.StopAll);

			yield return null;
		}
		// return to run animation if is grounded
		if (anim2.IsPlaying ("run")) {
			anim2.CrossFade ("run", 0.2f, PlayMode.StopAll);
		}
		// return to idle if is grounded
		else {
			anim2.CrossFade ("idle", 0.2f, PlayMode.StopAll);

		}

	}

	// An enemy's shot or melee blow: one more hit, shown on the health bar.
	public void Maze_Hit () {
		if (hitMazeNumber >= 6) {
			return;	// dead already: later hits count nothing until Maze_Continue_After_Death
		}
		hitMazeNumber++;
		GUIscript2.Instance.Healthbar (hitMazeNumber);
	}

	public void Maze_Hit_Melee () {
		Maze_Hit ();
	}

	public void Maze_Hit_Ground () {
		anim2.CrossFade ("fall", 0.2f, PlayMode.StopAll);
	}

	public void Maze_Continue_After_Death () {
		hitMazeNumber = 0;
		anim2.CrossFade ("idle", 0.2f, PlayMode.StopAll);
	}
}
