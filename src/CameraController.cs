/*
 * Moves a Unity camera through a home animation and an animated hand-off into play, then follows
 * the player each frame from LateUpdate. CallCameraHome and CallRelease play the home clip.
 * CallStart sets the animator's toGame flag and, one second later, disables the animator so
 * scripted positioning takes over. Following builds a target from originPoint plus a
 * player-derived offset, eases each axis with SmoothDamp and adds CameraShakeController's shake.
 * The tunnel flag is static and shared by every instance; it changes x scaling and lowers y.
 * SetupZValue pushes originPoint.z out and back using two chained coroutines.
 */
using UnityEngine;
using System.Collections;

public class CameraController : MonoBehaviour
{
	#region 动画状态
	private const string ANI_HOME = "HomeCameraAni";
	private const string ANI_HOME_TO_GAME = "HomeToGameCameraAni";
	private const string ANI_PARAM_TO_GAME = "toGame";
	#endregion
	private Camera _camera ;
	private Animator _cameraAnimator;

	/// <summary>
	/// SmoothDamp keeps each axis's current speed in these fields between frames, so every axis
	/// eases on its own.
	/// </summary>
	private float velocityX;
	private float velocityY;
	private float velocityZ;
	private PlayerController playerController;
	private bool notFollow;
	private bool isBeginStart;
	public bool isPause;
	/// <summary>
	/// Static, so all instances share it and IsInTunnel can read it without a reference;
	/// CallRelease clears it between runs.
	/// </summary>
	private static bool isInTunnel;
    private bool isInTunnelSetMovex;
    /// <summary>
    /// Offset from the camera to the player, recorded on each non-flying follow frame; while flying
    /// it drifts toward (0,-7,16.5).
    /// </summary>
    private Vector3 distanceBetweenCAndP;
    /// <summary>
    /// Holds whichever z routine is active, the outbound leg or the return leg, so SetupZValue can
    /// stop either one.
    /// </summary>
    private Coroutine offsetZCoroutine;

	public Vector3 originHomePoint = Vector3.zero;
	public Vector3 originHomeAnglePoint = Vector3.zero;
	public float originHomeFieldView = 45.0f;
	/// <summary>
	/// original offset point
	/// </summary>
	public Vector3 originPoint = Vector3.zero;
	public Vector3 originAngle = Vector3.zero;
	public float originFieldView = 44.1f;
	/// <summary>
	/// Filled from originPoint in Start; the z return leg eases back to this z, not to the value
	/// before the offset.
	/// </summary>
	public Vector3 defaultOrigin;

	private float moveZTime = 0.05f;
	public float moveXTime = 0.1f;
	private float moveYTime = 0.15f;
	/// <summary>
	/// Fraction of the player's x the camera follows outside tunnels: a player at x 4 gives a
	/// target x of 3.1.
	/// </summary>
	public float moveLRWidthScale = 0.775f;
	
	/// <summary>
	/// Only SetTargetY, CallGameRevive and CallStart change y; the follow methods refresh x and z
	/// every frame.
	/// </summary>
	private Vector3 targetPos = Vector3.zero;//平跑时，相机只左右移动x，前后移动z

	public Camera Camera
	{
		get
		{
			return _camera;
		}
		
	}
	void Awake()
	{
		_camera = GetComponent<Camera> ();
		_cameraAnimator = GetComponent<Animator> ();
		// Registers itself with GameManager so other code reaches the camera through CameraContrl.
		SingletonManagerBase<GameManager>.GetInstance ().CameraContrl = this;
	}

    void Start()
    {
        defaultOrigin = originPoint;
    }

	/// <summary>
	/// 点击游戏开始，摄影机做个动态效果到主相机位置
	/// </summary>
	public void CallCameraHome()
	{
		var t = originHomePoint;
		transform.position = t;
		transform.eulerAngles = originHomeAnglePoint;
		_camera.fieldOfView = originHomeFieldView;
		// The animator must be enabled again, because StartCameraFollowPlayer disables it once
		// play begins.
		_cameraAnimator.enabled = true;
		_cameraAnimator.SetBool (ANI_PARAM_TO_GAME, false);
		_cameraAnimator.Play (ANI_HOME);
	}
	/// <summary>
	/// 开始，给个初始朝向
	/// </summary>
	public void CallStart()
	{
		isPause = false;
		notFollow = false;
		targetPos = Vector3.zero;
		// LateUpdate does nothing while this is null, so the player must already exist when
		// CallStart runs.
		playerController = SingletonManagerBase<PlayerManager>.GetInstance().GetPlayerCtrl();
		_cameraAnimator.enabled = true;
		_cameraAnimator.SetBool (ANI_PARAM_TO_GAME, true);
		StartCoroutine (StartCameraFollowPlayer());
	}
    #region 预留接口
    public void CallOnlyShowPlayer()
    {

    }

    public void CallShowAll()
    {

    }
    #endregion

	IEnumerator StartCameraFollowPlayer()
	{
		// The one-second wait lets the transition clip play; after that the animator is switched
		// off so its clip does not override the script's positioning.
		yield return new WaitForSeconds (1f);
		_cameraAnimator.enabled = false;
		isBeginStart = true;
		transform.eulerAngles = originAngle;
	}
	/// <summary>
	/// 释放
	/// </summary>
	public void CallRelease()
	{
		isPause = false;
		isBeginStart = false;
		playerController = null;
		// Clears the shared tunnel flag so the next run starts outside a tunnel.
		isInTunnel = false;
		isInTunnelSetMovex = false;
		_cameraAnimator.SetBool (ANI_PARAM_TO_GAME, false);
		_cameraAnimator.Play (ANI_HOME);
	}
	/// <summary>
	/// 在此假装动态，回满血的时候，镜头要跟上
	/// </summary>
	/// <param name="dieAniType">Die ani type.</param>
	public void CallGameOver(PlayerDieAniType dieAniType)
	{
		// Only the dynamicFront death stops following; every other die type keeps the normal
		// follow.
		if (dieAniType == PlayerDieAniType.dynamicFront) {
			notFollow = true;//不跟随
		}
	}

	public void CallGameRevive()
	{
		notFollow = false;
		// Places the camera on its target at once instead of easing, so it does not sweep in from
		// where it stopped.
		targetPos.x = playerController.transform.position.x * moveLRWidthScale;
		targetPos.z = playerController.transform.position.z;
		targetPos.y = playerController.transform.position.y;
		Vector3 t = originPoint + targetPos;
		transform.position = t + CameraShakeController.Instance.UpdateShakeController() + new Vector3 (0.01f, 0.01f, 0.01f);
	}
	public void SetPause()
	{
		isPause = true;
	}
	public void SetResume()
	{
		isPause = false;
	}
	/// <summary>
	/// 以下这些一定要写在LateUpdate之中，否则会漏帧
	/// </summary>
	void LateUpdate()
	{
		// All three gates must pass: not paused, start coroutine finished, player assigned.
		if (isPause)//是否暂停
		{
			return;
		}
		if (!isBeginStart) {
			return;
		}
		if (playerController == null) {
			return;
		}
		if (!notFollow)
		{
			UpdateFollowV2 ();
		}
		else
		{
			UpdateNotFollow();
		}
	}
	/// <summary>
	/// 执行moveX，用于隧道中
	/// </summary>
	public void SetMoveX()
	{
		// The flag makes UpdateFollowV2 jump x and z straight to the target for this one call.
		// This is an extra move in the same frame as LateUpdate, and it has no null check on the
		// player.
		isInTunnelSetMovex = true;
		UpdateFollowV2();
		isInTunnelSetMovex = false;
	}
	/// <summary>
	/// 进入隧道
	/// </summary>
	public void SetInTunnel()
	{
        isInTunnel = true;
	}
	/// <summary>
	/// 出了隧道
	/// </summary>
	public void SetOutTunnel()
	{
        isInTunnel = false;
    }
	/// <summary>
	/// 是否在隧道中
	/// </summary>
	/// <returns><c>true</c>, if in tunnel was ised, <c>false</c> otherwise.</returns>
	public static bool IsInTunnel()
	{
		return isInTunnel;
	}
	/// <summary>
	/// 平跑时，设置相机y值
	/// </summary>
	/// <param name="y">Y.</param>
	public void SetTargetY(float y)
	{
		if (isInTunnel) {
			y -= 2.2f;//调整在隧道中的相机高度，模拟近距离效果
		} 
		targetPos.y = y;
	}
	/// <summary>
	/// 平跑时，设置镜头高度
	/// </summary>
	void UpdateTargetTunnel()
	{
		// Only inside a tunnel is target y tied to the player's height every frame.
		if (CameraController.IsInTunnel ()) {
			SetTargetY(playerController.transform.position.y);
		}
	}
    public void UpdateFollowV2()
    {
        UpdateTargetTunnel();
		// Inside a tunnel x follows the player one to one.
		float xScale = isInTunnel ? 1f : moveLRWidthScale;

		targetPos.x = playerController.transform.position.x * xScale;
		targetPos.z = playerController.transform.position.z;

		float x1 = 0f;
		float y1 = 0f;
		float z1 = 0f;
		// With originPoint (0,5,-10) and the player at (4,0,100) outside a tunnel, the target is x
		// 3.1 and z 90.
		float cTx = originPoint.x + targetPos.x;
		float cTy = originPoint.y + targetPos.y;
		float cTz = originPoint.z + targetPos.z;
		Vector3 c = transform.position;
		if (isInTunnelSetMovex) 
		{
			x1 = cTx;
		} 
		else 
		{
			x1 = Mathf.SmoothDamp(c.x, cTx, ref velocityX, moveXTime);
		}
		if (isInTunnelSetMovex) 
		{
			z1 = cTz;
		}
		else
		{
			z1 = Mathf.SmoothDamp(c.z, cTz, ref velocityZ, moveZTime);
		}
        // In flight the smoothed x1 and z1 are dropped. The camera moves toward the player minus
        // the stored offset at GameSpeedTimeNow*100 units per second, uses the scaled target x,
        // and gets no shake.
        if (playerController.IsFly())
        {
            Vector3 curPlayerPos = new Vector3(targetPos.x, targetPos.y, targetPos.z);
            curPlayerPos.y = playerController.transform.position.y;
            transform.position = Vector3.MoveTowards(transform.position, curPlayerPos - distanceBetweenCAndP, Time.deltaTime * TerrainManagerV3.GameSpeedTimeNow * 100);
            // The offset converges to (0,-7,16.5) at 4 units per second, leaving the camera 7
            // above and 16.5 behind the player.
            distanceBetweenCAndP = Vector3.MoveTowards(distanceBetweenCAndP, new Vector3(0, -7, 16.5f), Time.deltaTime * 4);
        }
        else
        {
            if(playerController.mStateMachine.CurrentState == PlayerEntityJumpUpper.Instance)
            {
            }
            else
            {
            }
            y1 = Mathf.SmoothDamp(c.y, cTy, ref velocityY, moveYTime);
            transform.position = new Vector3(x1, y1, z1)
                + CameraShakeController.Instance.UpdateShakeController();
            // Recorded every grounded frame, so the first flying frame aims at roughly where the
            // camera already is.
            distanceBetweenCAndP = playerController.transform.position - transform.position;
        }
    }
    
    public void SetupZValue(float z, float t1, float t2)
    {
        // The target is relative to the current originPoint.z. With z 3 and t1 0.5 the outbound
        // speed is 6 units per second. A zero time with a non-zero z gives infinite speed, so that
        // leg finishes in one frame.
        var target = originPoint.z + z;
        var speed1 = (Mathf.Abs(z) / t1);
        var speed2 = (Mathf.Abs(z) / t2);

        // Only a running z offset routine is stopped; StartCameraFollowPlayer keeps running.
        if (offsetZCoroutine != null)
        {
            StopCoroutine(offsetZCoroutine);
        }
        offsetZCoroutine = StartCoroutine(OffsetZRoutine(target, speed1, speed2));
    }

    IEnumerator OffsetZRoutine(float target, float speed1, float speed2)
    {
        while(true)
        {
            // Yields first, so the first step happens on the next frame.
            yield return null;

            originPoint.z = Mathf.MoveTowards(originPoint.z, target, (speed1 * Time.deltaTime));

            var distanceBetweenOriginAndTarget = Mathf.Abs(target - originPoint.z);
            // Within 0.1 of the target the value snaps exactly, ending the leg.
            if (distanceBetweenOriginAndTarget < 0.1f)
            {
                originPoint.z = target;
                // Reassigning the handle lets a later SetupZValue stop the return leg as well.
                offsetZCoroutine = StartCoroutine(ResetOffsetZRoutine(speed2));
                yield break;
            }
        }
    }

    IEnumerator ResetOffsetZRoutine(float speed)
    {
        while (true)
        {
            yield return null;

            // Returns to defaultOrigin.z, the value captured in Start.
            originPoint.z = Mathf.MoveTowards(originPoint.z, defaultOrigin.z, (speed * Time.deltaTime));

            var distanceBetweenOriginAndTarget = Mathf.Abs(defaultOrigin.z - originPoint.z);
            if (distanceBetweenOriginAndTarget < 0.1f)
            {
                originPoint.z = defaultOrigin.z;
                yield break;
            }
        }
    }
    /// <summary>
    /// 正常情况下，跟随
    /// </summary>
    public void UpdateFollow()
	{
		// An alternative follow. Its tunnel height is 2 below the player, not 2.2. In flight y
		// moves a fixed 0.15 of the remaining gap each frame, and the SetMoveX flag snaps only x.
		float xScale = isInTunnel ? 1f : moveLRWidthScale;
		targetPos.x = playerController.transform.position.x * xScale;
		targetPos.z = playerController.transform.position.z;
		if (playerController.IsCameraTargetY()) {
			targetPos.y = playerController.transform.position.y;
		}
		if (isInTunnel) {
			targetPos.y = playerController.transform.position.y - 2f;
		}
		Vector3 position = originPoint + targetPos;//远离中心，需要重设
		Vector3 curPosition = transform.position;///旧位置

		float x = 0f;
		if (isInTunnelSetMovex) 
		{
			x = position.x;
		} 
		else 
		{
			x = Mathf.SmoothDamp (curPosition.x, position.x, ref velocityX, moveXTime);
		}
		float y = 0f;
		float z = Mathf.SmoothDamp (curPosition.z, position.z, ref velocityZ, moveZTime);
        
        if (playerController.IsFly ())
        {
			y = Mathf.Lerp (curPosition.y, position.y, moveYTime);
			transform.position = new Vector3 (x, y, z)
				+ CameraShakeController.Instance.UpdateShakeController ();
		}
        else 
		{
			y = Mathf.SmoothDamp (curPosition.y, position.y, ref velocityY, moveYTime);
			transform.position = new Vector3 (x, y, z)
				+ CameraShakeController.Instance.UpdateShakeController ();
		}
    }
	/// <summary>
	/// 不跟随玩家，用于游戏结束玩家采取简单动作，或者血清使用时，模拟一直向前跑,旁观者
	/// </summary>
	void UpdateNotFollow()
	{
		// The lane index is spaced 4 apart and scaled, so lane 1 gives x 3.1. Because targetPos.z
		// is no longer updated, the camera holds its forward position and only slides sideways.
		targetPos.x = playerController.NumberLaneNew * 4f * moveLRWidthScale;//死了，只需要左右位置
		
		Vector3 curPosition = transform.position;///旧位置
		
		Vector3 position = originPoint + targetPos;//远离中心，需要重设

		float x = Mathf.SmoothDamp(curPosition.x, position.x, ref velocityX, moveXTime);//左右只移动x轴
		
		transform.position = new Vector3 (x, position.y, position.z)
			+ CameraShakeController.Instance.UpdateShakeController();
	}
}
