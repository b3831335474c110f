/*
 * Drives a CharacterController from the on-screen Movement joystick on each physics step, moving
 * relative to the main camera's heading and turning a child model to match the stick. FixedUpdate
 * reads the stick and has MoveUp or MoveStop broadcast Move_Run or Move_Stop. Unless a popup has
 * paused movement, it adds camera-relative movement and pulls a camera dummy back while the stick
 * points backwards. It then adds gravity and any jump, moves the controller, and advances the
 * 180-degree turn and the map-view transition. Buttons only set flags or velocity, and the work
 * happens on later steps. SmoothFollowM3 reads the static mapUp to stop following while the map
 * view is up.
 */
using UnityEngine;

public class UltimateController : MonoBehaviour {


    //Object Movement Variables
    private Transform myTransform;							//this transform
	public Transform playerCameraPivot;
	public Transform playerObject;
    public Transform mazeCharObject;
    /// <summary>
    /// While moving backwards, its local z is pulled to -11; it is later returned to the z saved in
    /// Start.
    /// </summary>
    public Transform cameraDummyObj;

	[Header("Camera")]
	private Transform mainCamera;							//uses the transform of whatever the main camera is tagged in the game

	//Movement speeds
	private Vector3 cameraForward;							//current transform.forward of the camera
	public float moveSpeed = 10.0f;							//how fast the character moves
	public float cameraRotationSpeed = 2.5f;				//how fast the camera rotates

	//Player attack and jumping speeds
	public float jumpHeight = 5f; 							//how high the character can jump
	public float speed = 4.5f; 								//how fast the character walks
	public float jumpSpeed = 8.0f;							//how fast the character jumps

	//Joypad movements
	public Vector2 moveJoyPosition;							//the position of the movement joystick
	//Touchpad Movements
	private Transform thisTransform;
	//Character controller
	public CharacterController character; 					//the character controller
	/// <summary>
	/// Holds the vertical speed from gravity and jumps, and is cleared whenever the controller
	/// lands.
	/// </summary>
	public Vector3 velocity;						//velocity of the player (use this to change speed)
	private Vector3 movement2;						//the character's movement
	/// <summary>
	/// Gates horizontal movement. It is set on any stick input and cleared by MoveStop once the
	/// character is grounded.
	/// </summary>
	public bool moveForward;
	private bool run_anim;
	/// <summary>
	/// Makes Move_Stop broadcast once per stop. MoveUp clears it when it broadcasts Move_Run.
	/// </summary>
	private bool stopStopFunction;

	//Camera movements
	[Header("Camera Movement Variables")]
	private float maxX = 90f;								//Max rotation X can go to
	private float maxY = 90f;								//Max rotation Y can go to

    /// <summary>
    /// Set by Turn180degree and never cleared in this class, so that flip runs at most once.
    /// </summary>
    private bool enable180degree;

    public float multiplierTurn;

    /// <summary>
    /// isTurning marks a button turn in progress. turned picks its goal: 180 degrees when false, 0
    /// when true.
    /// </summary>
    private bool isTurning;
    private bool turned;
    private bool isTurningMap;
    /// <summary>
    /// True once the camera has fully reached the map view and false once it is fully back. It is
    /// shared by all instances and read by SmoothFollowM3.
    /// </summary>
    public static bool mapUp;

    /// <summary>
    /// Camera pitch and height captured in Start, which is where MapEnable returns the camera.
    /// </summary>
    private float saveCamXrot;
    private float saveCamYpos;

    private float camHeight;

    //SmoothFollow Object
    public float dampTime2 = 0.15f;
    private Vector3 velocity2 = Vector3.zero;

    private float cameraDummyZpos;

    /// <summary>
    /// True once the dummy has reached z -11, until it has come back to cameraDummyZpos.
    /// </summary>
    private bool cameraStepBack;

    /// <summary>
    /// While true, walking, the model turn and Move_Run are skipped.
    /// </summary>
    private bool stopMovingPopup;



    // Instance
    public static UltimateController Instance = null;

    void Awake()
    {
        // Each Awake overwrites Instance, so the last controller to wake is the one other scripts
        // reach.
        Instance = this;
    }

    void Start () {

        moveForward = true;

        thisTransform = GetComponent<Transform> ();
		character = GetComponent<CharacterController>();
		myTransform = GetComponent<Transform> ();

		// Without a main camera, Start stops here and leaves mainCamera and the saved camera
		// values unset.
		if (Camera.main == null)
		{
			Debug.LogError("Camera needs to be tagged as 'MainCamera' in order for the character controller to work correctly. Please assign the player's camera as the main camera.");
			return;
		} 
		else 
		{
			mainCamera = Camera.main.transform;
		}

        saveCamXrot = mainCamera.eulerAngles.x;
        saveCamYpos = mainCamera.position.y;
        // World height that the map view lifts the camera to.
        camHeight = 70f;
        cameraDummyZpos = cameraDummyObj.transform.localPosition.z;
    }
	
    void FixedUpdate () {

        //gets Input Axes
        moveJoyPosition = UltimateJoystick.GetPosition("Movement");

        if (moveJoyPosition != Vector2.zero)
        {            
            // Removes pitch from the heading. For example, a camera looking 45 degrees down, with
            // forward (0, -0.707, 0.707), gives (0, 0, 1). The heading is only refreshed while the
            // stick is deflected.
            cameraForward = Vector3.Scale(mainCamera.forward, new Vector3(1, 0, 1)).normalized;
            moveForward = true;
            MoveUp();
        }
        else
        {
            MoveStop();
            run_anim = false;
        }

        //moves player forward
        movement2 = Vector3.zero;
        movement2.y = 0;
        movement2.Normalize();

        // While a popup is open, the horizontal part and the model turn are skipped, but gravity
        // below still applies.
        if (moveForward && !stopMovingPopup)
        {
            //moving player
            movement2 += (moveJoyPosition.y * cameraForward + moveJoyPosition.x * mainCamera.right) * speed;
            
            // Full right (x = 1) yaws the model 90 degrees, and full left yaws it -90.
            float camMazeRotX = (maxX * moveJoyPosition.x);
            float camMazeRotY = (maxY * moveJoyPosition.y);
            // Facing used when moving backwards: x = 0 gives 180, x = 1 gives 90 and x = -1 gives
            // 270.
            float camMazeRotCorr = ((1 - moveJoyPosition.x) * 90) + 90;

            //reveseCameraRotation
            if (moveJoyPosition.y >= -0.1)
            {
                mazeCharObject.transform.localEulerAngles = new Vector3(0, camMazeRotX, 0);
                Vector3 target2 = new Vector3(cameraDummyObj.localPosition.x, cameraDummyObj.localPosition.y, cameraDummyZpos);

                // The dummy is only returned after it was pushed back. MoveTowards lands exactly
                // on its target, so the equality test ends the return.
                if (cameraStepBack)
                {
                    float step2 = 5f * Time.deltaTime;
                    cameraDummyObj.transform.localPosition = Vector3.MoveTowards(cameraDummyObj.localPosition, target2, step2);
                    if (cameraDummyObj.localPosition.z == cameraDummyZpos)
                    {
                        cameraStepBack = false;
                    }
                }
            }
            else
            {
                mazeCharObject.transform.localEulerAngles = new Vector3(0, camMazeRotCorr, 0);
                // Between -0.25 and -0.1 the model faces backwards, but the dummy stays where it
                // is.
                if (moveJoyPosition.y <= -0.25)
                {
                    Vector3 target2 = new Vector3(cameraDummyObj.localPosition.x, cameraDummyObj.localPosition.y, -11f);
                    //CameraDummyPosition
                    if (!cameraStepBack)
                    {
                        // At 5 units per second, a dummy resting at z -6, for example, reaches -11
                        // in one second.
                        float step2 = 5f * Time.deltaTime;
                        cameraDummyObj.transform.localPosition = Vector3.MoveTowards(cameraDummyObj.localPosition, target2, step2);
                        if (cameraDummyObj.localPosition.z == -11f)
                        {
                            cameraStepBack = true;
                        }
                    }
                }
            }
            
        }

        //gravity
        velocity.y += Physics.gravity.y * Time.deltaTime;
        // velocity holds accumulated gravity and jump speed and is cleared on landing.
        // Physics.gravity is also added each step as a constant push down, except while a jump
        // rises, then the whole vector is scaled by deltaTime.
        movement2 += velocity;
        if (velocity.y <= 0) movement2 += Physics.gravity;
        movement2 *= Time.deltaTime;
        character.Move(movement2);
        // isGrounded reflects this Move call. Landing clears both the jump and the fall speed, so
        // gravity builds up from zero on the next fall.
        if (character.isGrounded)
            velocity = Vector3.zero;

        // Both transitions are stepped on every physics step, with or without input.
        Turn180degreeButton();
        MapEnable();

    }

    public void Turn180degree()
    {
        // Acts only when the stick is pushed well back, past -0.6. It then turns the player and
        // the camera by half a turn at once.
        if (moveJoyPosition.y < -0.6f && enable180degree == false)
        {
            playerObject.Rotate(0f, 180f, 0f, Space.Self);
            enable180degree = true;
            mainCamera.Rotate(0f, 180f, 0f, Space.Self);
        }
    }

    public void Turn180degreeButton()
    {
        if (isTurning == true)
        {
            if (turned == false)
            {
                // At 400 degrees per second, a 0.02 s step moves 8 degrees, so a half turn takes
                // about 23 steps. MoveTowards on the whole Euler vector also pulls the player's x
                // and z angles to 0, while the camera keeps its pitch and roll.
                float step3 = 400f * Time.deltaTime;
                Vector3 target3 = 180f * Vector3.up;
                Vector3 target4 = new Vector3(mainCamera.eulerAngles.x, 180f, mainCamera.eulerAngles.z);

                playerObject.eulerAngles = Vector3.MoveTowards(playerObject.eulerAngles, target3, step3);
                mainCamera.eulerAngles = Vector3.MoveTowards(mainCamera.eulerAngles, target4, step3);
                // MoveTowards ends exactly on 180, so this test is met on arrival.
                if (playerObject.eulerAngles.y >= 180f)
                {
                    isTurning = false;
                    turned = true;
                }
            }
            else
            {
                float step3 = 400f * Time.deltaTime;
                Vector3 target3 = 0f * Vector3.up;
                Vector3 target4 = new Vector3(mainCamera.eulerAngles.x, 0f, mainCamera.eulerAngles.z);

                playerObject.eulerAngles = Vector3.MoveTowards(playerObject.eulerAngles, target3, step3);
                mainCamera.eulerAngles = Vector3.MoveTowards(mainCamera.eulerAngles, target4, step3);
                // Euler angles read back between 0 and 360, so this holds only once y is exactly
                // 0.
                if (playerObject.eulerAngles.y <= 0f)
                {
                    isTurning = false;
                    turned = false;
                }
            }
        }
    }

    public void Turn180degreeButtonIE()
    {
        // turned decides the direction, and a press during a turn just lets it continue.
        isTurning = true;
        AndroidNativeSound.Instance.Menu_Plop();
    }

    /// <summary>
    /// Raises the camera to camHeight and a pitch of 90 at 500 units per second, or returns it to
    /// the saved pitch and height. Each end waits for both, by the exact equality that MoveTowards
    /// reaches.
    /// </summary>
    public void MapEnable()
    {
        if(isTurningMap == true)
        {
            if(mapUp == false)
            {
                // The same 500 per second is used for degrees and for units: 10 per 0.02 s step,
                // so raising the pitch from 30 to 90 takes 6 steps.
                float step4 = 500f * Time.deltaTime;                
                Vector3 target5 = new Vector3(90f, mainCamera.eulerAngles.y, mainCamera.eulerAngles.z);
                Vector3 target7 = new Vector3(mainCamera.position.x, camHeight, mainCamera.position.z);

                Vector3 angles5 = Vector3.MoveTowards(mainCamera.eulerAngles, target5, step4);
                mainCamera.eulerAngles = angles5;
                mainCamera.transform.position = Vector3.MoveTowards(mainCamera.position, target7, step4);
                // The pitch is compared as set, since reading it back at 90 is not exact.
                if (mainCamera.position.y == camHeight && angles5 == target5)
                {
                    // From here until the return finishes, SmoothFollowM3 stops recentring the
                    // camera.
                    mapUp = true;
                    isTurningMap = false;
                }
            }
            else
            {
                float step4 = 500f * Time.deltaTime;
                Vector3 target5 = new Vector3(saveCamXrot, mainCamera.eulerAngles.y, mainCamera.eulerAngles.z);
                Vector3 target7 = new Vector3(mainCamera.position.x, saveCamYpos, mainCamera.position.z);

                Vector3 angles5 = Vector3.MoveTowards(mainCamera.eulerAngles, target5, step4);
                mainCamera.eulerAngles = angles5;
                mainCamera.position = Vector3.MoveTowards(mainCamera.position, target7, step4);
                if (mainCamera.position.y == saveCamYpos && angles5 == target5)
                {
                    mapUp = false;
                    isTurningMap = false;
                }
            }

            
        }
    }

    public void MapEnableBool()
    {
        // MapEnable picks the direction from mapUp, so a second press during a transition changes
        // nothing.
        isTurningMap = true;
    }

    public void StopMoveBecausePopup()
    {
        stopMovingPopup = true;
    }

    public void StartMoveBecausePopup()
    {
        stopMovingPopup = false;
    }

    public void MoveUp()
    {
        // Move_Run is sent only on the ground and only when no popup blocks movement. Sending it
        // also re-arms MoveStop.
        if (character.isGrounded && run_anim == false && moveForward == true && stopMovingPopup == false)
        {
            stopStopFunction = false;
            BroadcastMessage("Move_Run", SendMessageOptions.DontRequireReceiver);
        }
  }

  public void MoveStop()
  {
      // Once stopped, later steps without input skip the broadcast until MoveUp re-arms it. In the
      // air it retries on each step until the character lands.
      if (stopStopFunction == false)
      {
          if (character.isGrounded == true)
          {
              BroadcastMessage("Move_Stop", SendMessageOptions.DontRequireReceiver);
              moveForward = false;
              run_anim = false;
              stopStopFunction = true;
          }
      }
  }

  public void MoveJump()
  {
        // The sound plays on every press, but the jump happens only from the ground.
        AndroidNativeSound.Instance.Jump_Sound();
        if (character.isGrounded == true)
        {
            BroadcastMessage("Move_Jump", SendMessageOptions.DontRequireReceiver);
            // With jumpSpeed 8 and gravity -9.81 at 0.02 s, the first step rises about 0.16 units
            // (7.80 × 0.02).
            velocity.y = jumpSpeed;
        }
  }
}
