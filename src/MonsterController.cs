/*
 * Moves the player character along the current track section with a CharacterController. Each
 * Update reads input, takes a forward direction from the track, applies jump and gravity, smooths
 * speed toward a target and moves, then updates the grounded state, drowning and animations. Dying
 * switches to ragdoll mode: the rigidbody takes over and Update stops after reading input.
 * ResetPosition switches back, and because ragdollEnabled starts true the character does not move
 * until ResetPosition runs. Pickup handlers pass score, coins, tokens, letters and powerups to
 * MainGame and GameEventManager, and active powerups are components found through a cache that is
 * cleared whenever one is added or finished.
 */
using UnityEngine;
using Utils;
using TrackSections;

using Powerups;

public class MonsterController : MonoBehaviour {

    /// <summary>
    /// Awake copies this into defaultWalkSpeed, and UpdateWalkSpeed rewrites it every frame, so a
    /// runtime change only lasts until the next Update.
    /// </summary>
    public float walkSpeed = 15.0f;
    public float maxWalkSpeed = 30.0f;
    /// <summary>
    /// Added per unit of distance travelled: with the defaults, 15 + 2000 * 0.005 = 25 after 2000
    /// units, and the 30 cap is reached at 3000 units.
    /// </summary>
    public float walkSpeedIncreaseSpeed = 0.005f;
    /// <summary>
    /// When set, CalculateTargetSpeed returns it directly and ignores both walk speed and sliding.
    /// </summary>
    public float? overrideWalkSpeed;
    /// <summary>
    /// Indexed by how many jumps have been used since the last landing (see GetJumpHeight), and the
    /// last entry serves any jump beyond the array.
    /// </summary>
    public float[] jumpHeights = new float[]{3, 1};
    /// <summary>
    /// Restart sets this to 2 when the double jump upgrade value is above zero and to 1 otherwise;
    /// landing refills jumpsLeft from it.
    /// </summary>
    public int jumpCount = 1;
    public float gravity = 25.0f;

    /// <summary>
    /// Rate for the Lerp in Update: at 60 fps each frame closes 4/60, about 6.7%, of the gap
    /// between current and target speed.
    /// </summary>
    public float speedSmoothing = 4.0f;
    public float slidingSpeedMultiplyer = 1.2f;
    public float slidingMaxSpeed = 30.0f;
    /// <summary>
    /// StartSliding multiplies controller height and center y by this; StopSliding restores the
    /// values saved in Awake rather than dividing back.
    /// </summary>
    public float slidingSizeFactor = 0.5f;

    public GameObject collisionSmokePrefab;
    public GameObject doubleJumpEffectPrefab;
    public GameObject landEffectPrefab;
    public GameObject slidingParticle;
    public GameObject slidingSpeedEffect;
    public GameObject plane;
    public GameObject rocket;
    public GameObject iceBlock;
    public BlobShadow blobShadow;

    public BoxCollider deathCollider;
    public GameObject concussionEffect;

    public AudioClip jumpAudioClip;

    public bool invincible = false;
    public bool inputDisabled = false;
    public bool jumpDisabled = false;
    public bool animationUpdateDisabled = false;

    public Transform cachedTransform;
    public Animation cachedAnimation;
    public CharacterController controller;
    CollisionFlags collisionFlags;
    float verticalSpeed;
    float horizontalSpeed;
    float moveSpeed;
    Vector3 targetDirection;
    int jumpsLeft;
    /// <summary>
    /// Counts frames since the last ground contact; ApplyJump sets it straight to the threshold so
    /// a jump counts as airborne at once.
    /// </summary>
    int offGroundFrameCount = 0;
    float defaultCharacterControllerHeight;
    Vector3 defaultCharacterControllerCenter;
    float defaultWalkSpeed;
    /// <summary>
    /// Being off the ground for fewer than 12 frames still counts as running for animations and
    /// landing effects, so short bumps do not trigger falling or a landing puff.
    /// </summary>
    int offGroundFrameCountThreshold = 12;
    /// <summary>
    /// Starts true, so Update does nothing past input until ResetPosition calls disableRagdoll;
    /// IsDead reports this flag.
    /// </summary>
    bool ragdollEnabled = true;
    int comboPickUpCount = 0;
    float lastComboPickUpTime = 0;

    public Transform penguinContainer;
    public Transform penguinAnimationContainer;
    public Animation planeAnimation;

    //Note:  This is the currently used Penguin model
    public Transform penguinContent;

    public bool removeInkPowerup = false;

    ActivePowerup[] _cachedActivePowerups;
    public PenguinDescription activePenguinDescription;
    /// <summary>
    /// Filled from GetComponents on first access and then reused; every path that adds or finishes
    /// a powerup sets the backing field to null so the next read sees current components.
    /// </summary>
    ActivePowerup[] cachedActivePowerups {
        get {
            if (_cachedActivePowerups == null) {
                _cachedActivePowerups = GetComponents<ActivePowerup>();
            }
            return _cachedActivePowerups;
        }
    }
    public FishFrenzyPowerup fishFrenzyPowerup { get; private set; }
    public RocketPowerup rocketPowerup { get; private set; }

    /// <summary>
    /// Saves the starting walk speed and controller shape before anything changes them, because
    /// UpdateWalkSpeed, ResetPosition and StopSliding all rebuild from these copies.
    /// </summary>
    void Awake(){
        cachedTransform = transform;
        controller = GetComponent<CharacterController>();
        defaultWalkSpeed = walkSpeed;
        defaultCharacterControllerHeight = controller.height;
        defaultCharacterControllerCenter = controller.center;
        fishFrenzyPowerup = GetComponent<FishFrenzyPowerup>();
        rocketPowerup = GetComponent<RocketPowerup>();
    }

    private bool tapped = false;

    void Start()
    {
        if (MainGame.instance.supportCharacter != null)
        {
            Menus.instance.HelpIn.SetActive(true);
        }
    }
    /// <summary>
    /// Makes this object the receiver of UI input that hits nothing else, which is how OnPress
    /// learns of screen taps.
    /// </summary>
    void OnEnable() {
        UICamera.fallThrough = gameObject;
    }

    void OnDisable() {
        UICamera.fallThrough = null;
    }

    public void Restart()
    {
        jumpCount = 1;
        if (MainGame.instance.GetUpgradedValue<DoubleJumpStatUpgradeDescription>(0) > 0)
        {
            jumpCount = 2;
        }
    }

    /// <summary>
    /// Order matters: the object is activated, leaves ragdoll mode (re-enabling the controller),
    /// drops non-permanent powerups, and only then is placed and has its speeds and flags reset.
    /// </summary>
    public void ResetPosition(Vector3 startPosition) {
        if (!gameObject.activeSelf) {
            gameObject.SetActive(true);
        }
        disableRagdoll();
        RemoveActivePowerups(false);

        DirectionalPoint3 startPoint = MainGame.instance.currentTrackSection.startPoint;
        cachedTransform.rotation = startPoint.rotation;
        cachedTransform.position = startPosition;
        verticalSpeed = 0;
        moveSpeed = defaultWalkSpeed;
        offGroundFrameCount = 0;
        invincible = false;
        inputDisabled = false;
        // Seeds the camera height tracked by GetCameraHeight so the camera starts level with the
        // spawn point.
        cameraHeight = startPosition.y;

        GenerateWaterSplash generateWaterSplash = GetComponent<GenerateWaterSplash>();
        if(generateWaterSplash != null){
            generateWaterSplash.SetPositionY(startPosition.y);
        }
    }
    
	public void SetPenguin(PenguinDescription penguinDescription)
    {
		// Passing the description that is already active keeps the current model and does nothing.
		if (activePenguinDescription != penguinDescription)
        {
		    if (penguinContent != null)
		    {
		        Destroy(penguinContent.gameObject);
		        penguinContent = null;    
		    }

            activePenguinDescription = penguinDescription;	
		    penguinContent = Utils.GameObjectUtils.InstantiateGameObject(activePenguinDescription.ingamePenguinName, penguinContainer).transform;
			activePenguinDescription.SetupPenguinParts(penguinContent.gameObject);
			cachedAnimation = penguinContent.animation;
			// The new model's rigidbodies are made kinematic and their colliders disabled so they
			// do not fight the CharacterController.
			DisableAllRigidbodies();
			blobShadow.targetTransform = penguinContent;
		}
	}

    void Update() {
        if (MainGame.instance.gamePaused) {
            return;
        }
        if(!inputDisabled){
            ProcessInputs();
        }else{
            inputH = 0;
            inputV = 0;
        }
        // GetVerticalInput has already consumed tapped inside ProcessInputs, so clearing it here
        // lets each press trigger at most one jump.
        tapped = false;
        if(ragdollEnabled){
            return;
        }
        
        UpdateWalkSpeed();

        // UpdateWalkSpeed rebuilds walkSpeed just above, so this subtraction and the bonus below
        // apply once per frame instead of piling up.
        walkSpeed -= MainGame.instance.ProtectSpeed;
        if (removeInkPowerup)
        {
            if (!slidingParticle.activeSelf)
            {
                slidingParticle.SetActive(true);
            }

            walkSpeed += 0.5f;
        }
        else
        {
            if (slidingParticle.activeSelf)
            {
                slidingParticle.SetActive(false);
            }
        }

        Vector3 trackForwardVector = CalculateForwardDirection().normalized;

        cachedTransform.forward = trackForwardVector;
        targetDirection = trackForwardVector;
        if (targetDirection.y > 0) {
            targetDirection.y = 0; // avoid weird dive effect
        }
        // inputV is only positive on the frame a debounced jump input is accepted, so holding the
        // key does not chain jumps.
        if (inputV > 0 && CanJump()) {
            ApplyJump();
        }

        // The start and end vertical speeds are averaged for this frame's rise: at 10 with gravity
        // 25 and a delta of 0.02 the end speed is 9.5, so the move is 9.75 * 0.02 = 0.195 units
        // up.
        float startVerticalSpeed = verticalSpeed;
        ApplyGravity();
        float endVerticalSpeed = verticalSpeed;
        // inputH is clamped to [-1, 1], so the sideways part is at most 0.4 against a forward
        // vector of length 1, and it is scaled by moveSpeed with the rest.
        targetDirection += cachedTransform.TransformDirection(new Vector3(0.4f, 0, 0) * inputH); // sideways movement!

        float targetSpeed = CalculateTargetSpeed();
        moveSpeed = Mathf.Lerp(moveSpeed, targetSpeed, speedSmoothing * Time.deltaTime);

        Vector3 movement = targetDirection * moveSpeed;
        movement.y += (startVerticalSpeed + endVerticalSpeed) / 2f;
        movement *= Time.deltaTime;

        // Sampled before Move, so OnLanded fires only when the character had been airborne for the
        // full threshold and this Move collided below.
        bool wasOffGround = IsOffGroundLongEnough();
        collisionFlags = controller.Move(movement);

        if (IsGrounded()) {
            jumpsLeft = jumpCount;            
            offGroundFrameCount = 0; 
            // Clearing the debounce timestamp on the ground lets a jump be taken right after
            // landing without waiting out the 0.2 s window.
            prevVerticalInputTime = 0;
            if (wasOffGround) {
                this.OnLanded();
            }
        } else {
            offGroundFrameCount++;
        }
        if (IsBelowWater()) {
            OnDrowning();
        }
        if (!ragdollEnabled && !animationUpdateDisabled) {
            UpdateAnimations();
        }
    }

    /// <summary>
    /// Only writes the Euler angles when z differs, leaving x and y of the animation container
    /// untouched.
    /// </summary>
    public void SetLeanAngle(float leanAngle){
        Vector3 angles = penguinAnimationContainer.localEulerAngles;
        if(angles.z != leanAngle){
            angles.z = leanAngle;
            penguinAnimationContainer.localEulerAngles = angles;
        }
    }

    public float GetLeanAngle(){
        return penguinAnimationContainer.localEulerAngles.z;
    }

    void OnLanded() {
        GameObject landEffect = MainGame.instance.InstantiateEffectGameObject(landEffectPrefab);
        landEffect.transform.position = cachedTransform.position;
    }

    /// <summary>
    /// Recomputed from scratch every frame: with distanceTravelled 1000, 15 + 1000 * 0.005 = 20,
    /// well under maxWalkSpeed 30.
    /// </summary>
    void UpdateWalkSpeed() {
        walkSpeed = Mathf.Min(defaultWalkSpeed + (
            MainGame.instance.levelContext.distanceTravelled * walkSpeedIncreaseSpeed
        ), maxWalkSpeed);
    }

    /// <summary>
    /// Finishes only enabled powerups and spares permanent ones unless includePermanent is true;
    /// the cache is dropped only if something was finished.
    /// </summary>
    void RemoveActivePowerups(bool includePermanent) {
        bool didDelete = false;
        foreach (ActivePowerup activePowerup in cachedActivePowerups) {
            if (activePowerup.enabled) {
                if (includePermanent || !activePowerup.powerupDescription.IsPermanent()) {
                    activePowerup.Finish();
                    didDelete = true;
                }
            }
        }
        if (didDelete) {
            _cachedActivePowerups = null;
        }
    }

    /// <summary>
    /// The track is sampled one frame's walk distance ahead; in the air y is zeroed so the
    /// character does not follow the track slope.
    /// </summary>
    Vector3 CalculateForwardDirection() {
        Vector3 forward = MainGame.instance.currentTrackSection.GetForwardVectorAtPoint(cachedTransform.position, walkSpeed * Time.deltaTime);
        if (!IsGrounded()) {
            forward.y = 0;
        }
        return forward;
    }

    /// <summary>
    /// Checks run in priority order: frozen stops all animation, spin clips play out untouched,
    /// sliding plays dive then slide, short ground gaps count as running, and otherwise the sign of
    /// vertical velocity picks jump or falling.
    /// </summary>
    void UpdateAnimations() {
        if (frozen) {
            cachedAnimation.Stop();
        } else if (cachedAnimation.IsPlaying("spin") || cachedAnimation.IsPlaying("slidespin")) {
            // do nothing, these anims are special!
        } else if (IsSliding()) {
            if (!cachedAnimation.IsPlaying("dive") && !cachedAnimation.IsPlaying("slide")) {
                PlayAnimation("dive");
                cachedAnimation.PlayQueued("slide");
            }
        } else if (!IsOffGroundLongEnough()) {
            // Leaving a slide plays getup once, and run only resumes after getup has finished.
            if (cachedAnimation.IsPlaying("slide")) {
                PlayAnimation("getup");
            } else if (!cachedAnimation.IsPlaying("getup")) {    
                PlayAnimation("PenguinRun");
            }
        } else if (controller.velocity.y > 0) {
            PlayAnimation("jump");
        } else {
            PlayAnimation("falling");
        }
    }

    public void PlayAnimation(string name) {
        if (!cachedAnimation.IsPlaying(name)) {
            cachedAnimation.Play(name);
        }
    }

    /// <summary>
    /// Override wins, then sliding: walkSpeed 26 * 1.2 = 31.2 is capped to slidingMaxSpeed 30.
    /// </summary>
    float CalculateTargetSpeed() {
        if (overrideWalkSpeed.HasValue) {
            return overrideWalkSpeed.Value;
        }
        if (IsSliding()) {
            return Mathf.Min(walkSpeed * slidingSpeedMultiplyer, slidingMaxSpeed);
        }
        return walkSpeed;
    }

    /// <summary>
    /// On the ground and not rising, the speed is reset to one frame of gravity instead of
    /// accumulating, giving Move a small downward push that keeps CollidedBelow set.
    /// </summary>
    void ApplyGravity() {
        if (verticalSpeed <= 0 && IsGrounded()) {
            verticalSpeed = -gravity * Time.deltaTime;
        } else {
            verticalSpeed -= gravity * Time.deltaTime;
        }
    }

    /// <summary>
    /// Launch speed comes from sqrt(2 * g * h): with height 3 and gravity 25 that is sqrt(150),
    /// about 12.25 units per second.
    /// </summary>
    void ApplyJump() {
        if (IsSliding()) {
            StopSliding();
        }
        offGroundFrameCount = offGroundFrameCountThreshold;
        verticalSpeed = CalculateJumpVerticalSpeed(GetJumpHeight());
        // jumpsLeft below jumpCount means a jump was already used since landing, so this is an air
        // jump and gets the double jump effect.
        if (jumpsLeft < jumpCount) {
            GameObject doubleJumpEffect = MainGame.instance.InstantiateEffectGameObject(doubleJumpEffectPrefab);
            doubleJumpEffect.transform.position = transform.position;
        }
        jumpsLeft--;
        if (jumpAudioClip != null) {
            AudioUtils.PlayOneShot(audio, jumpAudioClip, AudioChannelType.Character);
        }
        SendMessage("DidJump", SendMessageOptions.DontRequireReceiver);
    }

    /// <summary>
    /// With jumpCount 2, the first jump has jumpsLeft 2, giving index 0 and height 3; the air jump
    /// has jumpsLeft 1, giving index 1 and height 1.
    /// </summary>
    float GetJumpHeight() {
        int index = (jumpCount - jumpsLeft);
        if (index >= jumpHeights.Length) {
            return jumpHeights[jumpHeights.Length - 1];
        } else {
            return jumpHeights[index];
        }
    }

    /// <summary>
    /// Scales the current values, so each call shrinks the controller again; StopSliding restores
    /// the saved defaults.
    /// </summary>
    void StartSliding() {
        controller.height *= slidingSizeFactor;
        Vector3 currentCenter = controller.center;
        currentCenter.y *= slidingSizeFactor;
        controller.center = currentCenter;
    }


    void StopSliding() {
        controller.height = defaultCharacterControllerHeight;
        controller.center = defaultCharacterControllerCenter;
    }

    /// <summary>
    /// Sliding is decided by the current track section's mode, not by player input.
    /// </summary>
    public bool IsSliding() {
        return MainGame.instance.GetCurrentTrackSectionMode() == TrackSectionMode.Sliding;
    }

    bool CanJump() {
        return !jumpDisabled && !IsSliding() && jumpsLeft > 0;
    }

    void ProcessInputs() {
        inputV = GetVerticalInput();
        inputH = GetHorizontalInput();
    }

    public void ResetInputs() {
        inputV = 0;
        inputH = 0;
    }

    public bool HasInputLeft() {
        return inputH < 0;
    }

    public bool HasInputRight() {
        return inputH > 0;
    }

    public bool HasInputUp() {
        return inputV > 0;
    }

    public bool HasInputDown() {
        return inputV < 0;
    }

    public float inputV { get; private set; }

    public float inputH { get; private set; }

    float prevVerticalInput = 0;
    float prevVerticalInputTime = 0;
    /// <summary>
    /// Returns a nonzero value only on a rising edge, when the previous axis sample was 0, or when
    /// a tap was recorded, and then ignores input for 0.2 s. Holding Up gives 1 once, then 0 until
    /// it is released and pressed again.
    /// </summary>
    public float GetVerticalInput() {
        float verticalInput = 0;
        if (Time.time - prevVerticalInputTime >= 0.2f) {
            float currentInput = Input.GetAxisRaw("Vertical");
            if (prevVerticalInput == 0) {
                verticalInput = currentInput;
            }
            prevVerticalInput = currentInput;
            if (tapped) {
                verticalInput = 1;
            }
            if (verticalInput > 0) {
                prevVerticalInputTime = Time.time;
            }
        }
        return verticalInput;
    }

    public float GetHorizontalInput() {
        float horizontalInput = 0;
        float tiltInput = 0;

        if (MainGame.instance.controlButtonShow) {
            if (MainGame.instance.controlButton != null) {
                horizontalInput = MainGame.instance.controlButton.GetButtonDownH;
            }
        } else {
            horizontalInput = Input.GetAxisRaw("Horizontal");
            // The accelerometer x value is snapped by MathUtils.SnapToValue with 0.02 and tripled
            // before being added to the key axis; the sum is clamped to [-1, 1], so a snapped tilt
            // of 0.2 alone steers at 0.6.
            tiltInput = MathUtils.SnapToValue(InputUtils.GetAcceleration().x, 0.02f) * 3;
        }

        return Mathf.Max(Mathf.Min(horizontalInput + tiltInput, 1), -1);
    }

    public bool IsGrounded() {
        return (collisionFlags & CollisionFlags.CollidedBelow) != 0;
    }

    public bool IsOffGroundLongEnough() {
        return offGroundFrameCount >= offGroundFrameCountThreshold;
    }

    float CalculateJumpVerticalSpeed(float targetJumpHeight) {
        return Mathf.Sqrt(2 * targetJumpHeight * gravity);
    }

    float GetCurrentGroundY() {
        RaycastHit hitInfo;
        // Casts 10 units down against track surface layers; when nothing is hit, -100 is returned,
        // which is never above the tracked camera height, so it does not lift it.
        if (Physics.Raycast(cachedTransform.position, Vector3.down, out hitInfo, 10, MainGame.instance.trackSurfaceLayerMask)) {
            return hitInfo.point.y;
        }
        return -100;
    }

    float cameraHeight = 0;
    /// <summary>
    /// On the ground the camera follows the character's y. In the air it rises to ground found
    /// below; otherwise it takes the track's camera height when the character has dropped below the
    /// stored value or the track height is higher, so small hops do not bob the camera.
    /// </summary>
    public float GetCameraHeight() {
        if (IsGrounded()) {
            cameraHeight = cachedTransform.position.y;
        } else {
            float groundY = GetCurrentGroundY();
            if (groundY > cameraHeight) {
                cameraHeight = groundY;
            } else {
                float currentPathCameraHeight = MainGame.instance.GetCurrentTrackCameraHeightAtPosition(cachedTransform.position);
                if (cachedTransform.position.y < cameraHeight || currentPathCameraHeight > cameraHeight) {
                    cameraHeight = currentPathCameraHeight;
                }
            }
        }
        return cameraHeight;
    }

    public Quaternion GetCameraRotation() {
        return MainGame.instance.currentTrackSection.GetCameraRotationAtPoint(cachedTransform.position);
    }

    public Vector3 GetEulerAngleDeltaPerPathLengthUnit() {
        return MainGame.instance.currentTrackSection.GetEulerAngleDeltaPerPathLengthUnit(cachedTransform.position);
    }

    public void OnStarPickUp(StarPickupDescription starPickupDescription) {
        MainGame.instance.AddStarScore(starPickupDescription.stars);

        // The flight meter only fills from stars outside flight mode.
        if (!MainGame.instance.IsInFlightMode()) {
            MainGame.instance.flightMeter += 0.005f;
        }
        GameEventManager.instance.NotifyStarPickup(starPickupDescription);

        OnComboPickup();
    }

    /// <summary>
    /// A pickup within 1 s of the previous one extends the combo, and the tenth plays a spin,
    /// awards 10 extra stars and flies an icon to the star counter. Listeners are notified with the
    /// count before it resets to 0, so they see 10.
    /// </summary>
    void OnComboPickup() {
        if (Time.time - lastComboPickUpTime >= 1f) {
            comboPickUpCount = 0;
        }
        comboPickUpCount++;

        if (comboPickUpCount >= 10) {
            if (!animationUpdateDisabled) {
                if (IsSliding()) {
                    PlayAnimation("slidespin");
                    cachedAnimation.PlayQueued("slide");
                } else {
                    PlayAnimation("spin");
                }
            }

            Flycon.CreateInGame(MainGame.instance.InstantiateEffectGameObject("PickupPrefabs/Fish3Icon"), cachedTransform, StarIcon.instance.cachedTransform);
            MainGame.instance.AddStarScore(10f);
        }
        
        lastComboPickUpTime = Time.time;
        GameEventManager.instance.NotifyComboPickup(comboPickUpCount);
        if (comboPickUpCount >= 10) { // reset combo
            comboPickUpCount = 0;
        }
    }

    public void OnCoinPickUp(CoinPickupDescription coinPickupDescription) {			
        // The base coin value passes through the gold upgrade before it is added.
        MainGame.instance.coins += MainGame.instance.GetUpgradedValue<GoldStatUpgradeDescription>(coinPickupDescription.coins);
        GameEventManager.instance.NotifyCoinPickup(coinPickupDescription);
        
        OnComboPickup();
    }

    public void OnTokenPickUp() {			
        MainGame.instance.tokens++;
        GameEventManager.instance.NotifyTokenPickup();
    }

    /// <summary>
    /// Ignored once dead. An active powerup with the same description is restarted; otherwise the
    /// other non-permanent powerups are finished before the new one is created, with its start
    /// animation under the dynamic UI.
    /// </summary>
    public void OnPowerupPickup(PowerupPickup powerupPickup) {
        if(!this.IsDead()){
            MainGame.instance.powerupsCollected++;

            PowerupDescription powerupDescription;
            if (powerupPickup.powerupDescriptionId != 0){
                powerupDescription = DescriptionDatabase.FindDescription(powerupPickup.powerupDescriptionId) as PowerupDescription;
            }else{
                powerupDescription = PowerupGenerator.GenerateNextIngamePowerupDescription();
            }

            ActivePowerup powerup = GetActivePowerup(powerupDescription);
            if (powerup != null) {
                powerup.Reset();
            } else {
                RemoveActivePowerups(false);
                ActivePowerup activePowerup = powerupDescription.CreateActivePowerup(this);
                // The new powerup component is not in the cached array yet, so the cache is
                // dropped.
                _cachedActivePowerups = null;
                PowerupAnimation powerupAnim = Utils.GameObjectUtils.InstantiateGameObject("Powerup/PowerupAnimation", MainGame.instance.dynamicUI).GetComponent<PowerupAnimation>();
                powerupAnim.SetPowerup(powerupDescription);
                activePowerup.powerupStartAnimation = powerupAnim;
            }
            GameEventManager.instance.NotifyPowerupPickedUp(powerupDescription);
            GameEventManager.instance.NotifyPowerupUsed(powerupDescription);
        }
    }

    public void OnLetterPickup(char letter) {
        MainGame.instance.AddLetterCollected(letter);
        GameEventManager.instance.NotifyLetterPickup(letter);
    }

    public void SetLayer(int layer) {
        GameObjectUtils.SetLayerRecursively(cachedTransform, layer);
    }

    /// <summary>
    /// Puts every rigidbody in the model and on this object to rest and makes it kinematic so the
    /// CharacterController alone moves the character. Child colliders are disabled even on bodies
    /// that were already kinematic.
    /// </summary>
    void DisableAllRigidbodies(){
        Rigidbody[] allRigidBodies = penguinContent.GetComponentsInChildren<Rigidbody>();
        foreach(Rigidbody rigidbody in allRigidBodies){
            if (!rigidbody.isKinematic) {
                rigidbody.velocity = Vector3.zero;
                rigidbody.isKinematic = true;
                rigidbody.useGravity = false;
            }
            rigidbody.gameObject.collider.enabled = false;      // disable any child collider
        }

        Rigidbody ownRigidBody = rigidbody;
        if (!ownRigidBody.isKinematic) {
            ownRigidBody.velocity = Vector3.zero;
            ownRigidBody.isKinematic = true;
            ownRigidBody.useGravity = false;
        }
    }

    /// <summary>
    /// Only runs when in ragdoll mode: it switches to the player layer, puts the bodies back to
    /// rest, resets the model's local pose, re-enables the controller and plays the run animation.
    /// </summary>
    void disableRagdoll() {
        if (ragdollEnabled) {
            this.SetLayer(MainGame.instance.playerLayer);
            ragdollEnabled = false;
            DisableAllRigidbodies();
            deathCollider.enabled = false;
            rigidbody.constraints = RigidbodyConstraints.None;
            concussionEffect.SetActive(false);
            penguinContent.localPosition = Vector3.zero;
            penguinContent.localRotation = Quaternion.identity;
            CharacterController characterController = GetComponent<CharacterController>();
            characterController.enabled = true;
            characterController.Move(Vector3.zero);
            cachedAnimation.Play("PenguinRun");
        }
    }

    /// <summary>
    /// The controller is disabled and the root rigidbody becomes dynamic with gravity, so physics
    /// moves the body. Its velocity is set from the controller's last velocity, and rotation is
    /// frozen so the body does not tumble.
    /// </summary>
    void enableRagdoll() {
        if (!ragdollEnabled) {
            this.SetLayer(MainGame.instance.ragdollLayer);
            ragdollEnabled = true;
            iceBlock.SetActive(false);
            slidingParticle.SetActive(false);
            slidingSpeedEffect.SetActive(false);
            cachedAnimation.Stop();
            cachedAnimation.Play("impact");
            CharacterController characterController = GetComponent<CharacterController>();
            characterController.enabled = false;
            Rigidbody ownRigidBody = rigidbody;
            ownRigidBody.isKinematic = false;
            ownRigidBody.useGravity = true;
            ownRigidBody.velocity = characterController.velocity;
            deathCollider.enabled = true;
            rigidbody.constraints = RigidbodyConstraints.FreezeRotation;
        }
    }

    public void OnCollisionEnter(Collision collision) {
        if(ragdollEnabled) {
            // Smoke is only spawned for impacts of at least 2 units per second, and no sooner than
            // 0.1 s after the effect pool last lent one, which limits the effect count when many
            // collisions arrive together.
            if (collision.relativeVelocity.magnitude >= 2f && Time.time - MainGame.instance.GetEffectPool(collisionSmokePrefab).lastBorrowTime >= 0.1f) { // no smoke if collision is minor
                GameObject collisionSmoke = MainGame.instance.InstantiateEffectGameObject(collisionSmokePrefab);
                collisionSmoke.transform.position = collision.contacts[0].point;
                collisionSmoke.transform.particleSystem.Play(); // play it right away
            }
            // Tests the collider's layer bit against the track surface mask, so only hitting the
            // track plays death and concussion.
            if ((MainGame.instance.trackSurfaceLayerMask.value & (1 << collision.collider.gameObject.layer)) != 0) {
                cachedAnimation.Play("death");
                concussionEffect.SetActive(true);
            }
        }
    }

    /// <summary>
    /// Without a support character this is a normal death. With an active support character no
    /// OnDying call is made: the help prompt is swapped, the support character's first child gets a
    /// shadow and its shoot animation, and when that starts the player gets death particles and is
    /// lifted 0.5 units.
    /// </summary>
    void OnImpactDeath(){
        if (MainGame.instance.supportCharacter == null)
        {

            OnDying();
            
            Camera.main.SendMessage("OnDeath",true);
        }
        else if(MainGame.instance.supportCharacter!=null)
        {
            if (MainGame.instance.supportCharacter.activeInHierarchy)
            {
                if(MainGame.instance.bigTextPanel.enabled)
                {
                    
                        if (Menus.instance.HelpIn.activeSelf)
                        {
                            Menus.instance.HelpIn.SetActive(false);
                        }
                        Menus.instance.HelpOut.SetActive(true);
                }
                
                
                    MainGame.instance.supportCharacter_shoot = MainGame.instance.supportCharacter.transform.GetChild(0).gameObject;
                    GameObject collisionSmoke = MainGame.instance.InstantiateEffectGameObject("ParticlePrefabs/impact_particles_smoke");
                    GameObjectUtils.AttachGameObjectToParent(collisionSmoke.transform, MainGame.instance.supportCharacter.transform, true);
                
                if (MainGame.instance.supportCharacter_shoot != null)
                {
                    MainGame.instance.supportCharacterBlobShadow.targetTransform = MainGame.instance.supportCharacter_shoot.transform;
                    shootingstarAnimControll supportCharacterAnim = MainGame.instance.supportCharacter_shoot.GetComponent<shootingstarAnimControll>();
                    if(supportCharacterAnim!=null&&!supportCharacterAnim.animState )
                    {
                        supportCharacterAnim.RunAnim();
                        if(supportCharacterAnim.animState)
                        {
                            GameObject deathParticles = MainGame.instance.InstantiateEffectGameObject("ParticlePrefabs/pickup_deathparticles");

                            GameObjectUtils.AttachGameObjectToParent(deathParticles.transform, MainGame.instance.playerController.cachedTransform, true);

                            transform.position = new Vector3(transform.position.x, transform.position.y + 0.5f, transform.position.z);
                        }
                    }
                }
            }
            else
            {
                OnDying();
                
                Camera.main.SendMessage("OnDeath", true);
            }
        }
    }
    
    void OnExplosionDeath() {
        OnDying();
        Camera.main.SendMessage("OnDeath", false);
    }

    void OnDrowning() {
        OnDying();
        Camera.main.SendMessage("OnDrowning");
    }//OnDrowning

    /// <summary>
    /// Enters ragdoll mode first, so IsDead is already true when MainGame handles the tutorial or
    /// normal dying message.
    /// </summary>
    void OnDying() {
        enableRagdoll();
        if (MainGame.instance.IsInTutorial()) {
            MainGame.instance.SendMessage("OnDyingInTutorial");
        } else {
            MainGame.instance.SendMessage("OnDying");
        }
    }

    /// <summary>
    /// Lets the object that was hit decide what happens, and tells it whether the player was
    /// invincible; objects with no handler are ignored.
    /// </summary>
    public void OnControllerColliderHit(ControllerColliderHit collision) {
        if (invincible) {
            collision.gameObject.SendMessage("OnInvinciblePlayerHit", collision, SendMessageOptions.DontRequireReceiver);
        } else {
            collision.gameObject.SendMessage("OnPlayerHit", collision, SendMessageOptions.DontRequireReceiver);
        }
    }

    public bool IsBelowWater() {
        return cachedTransform.position.y <= MainGame.instance.GetWaterY();
    }

    public bool IsDead() {
        return ragdollEnabled;
    }

    public bool HasActivePowerup<T>() where T : ActivePowerup {
        return GetActivePowerup<T>() != null;
    }

    /// <summary>
    /// Returns the first enabled powerup assignable to T, so subclasses match, whereas
    /// HasActivePowerupType needs the exact runtime type.
    /// </summary>
    public T GetActivePowerup<T>() where T : ActivePowerup {
        foreach (ActivePowerup activePowerup in cachedActivePowerups) {
            if (activePowerup is T && activePowerup.enabled) {
                return activePowerup as T;
            }
        }
        return null;
    }

    public bool HasActivePowerupType(System.Type type) {
        foreach (ActivePowerup activePowerup in cachedActivePowerups) {
            if (activePowerup.enabled && activePowerup.GetType().Equals(type)) {
                return true;
            }
        }
        return false;
    }

    public ActivePowerup GetActivePowerup(PowerupDescription powerupDescription) {
        foreach (ActivePowerup activePowerup in cachedActivePowerups) {
            if (activePowerup.powerupDescription == powerupDescription && activePowerup.enabled) {
                return activePowerup;
            }
        }
        return null;
    }

    /// <summary>
    /// The description is first asked to apply itself to this character, and a new powerup
    /// component is created only when it declines.
    /// </summary>
    public void AddPowerup(PowerupDescription powerupDescription) {
        if(powerupDescription.id == 60005){
            removeInkPowerup = true;
        }
        if (!powerupDescription.TryToApplyPowerup(this)) {
            powerupDescription.CreateActivePowerup(this);
            _cachedActivePowerups = null;
        }
    }

    public Vector3 GetVelocity() {
        return controller.velocity;
    }

    /// <summary>
    /// The ice block's active state is the frozen state, and setting it also toggles jumpDisabled,
    /// so a frozen character cannot jump.
    /// </summary>
    public bool frozen {
        get {
            return iceBlock.activeSelf;
        }
        set {
            jumpDisabled = value;
            iceBlock.SetActive(value);
        }
    }

    public void SetVisible(bool visible) {
        gameObject.SetVisible(visible);
        blobShadow.gameObject.SetActive(visible);
    }

    /// <summary>
    /// Presses while paused are ignored, so a tap made during pause does not fire a jump on resume.
    /// </summary>
    void OnPress(bool isDown) {
        if (isDown && !MainGame.instance.gamePaused) {
            tapped = true;
        }
    }
}
