using UnityEngine;

/// <summary>
/// The pet that runs beside hero 2006. PlayerController moves it; the clips it plays come through
/// the "PetBehaviour" notification.
/// </summary>
public class Pet : MonoBehaviour
{
    public const string runAnimation = "pets_run";
    public const string jumpAnimation = "pets_jump";
    public const string immDownAnimation = "pets_imm_down";
    public const string slideAnimation = "pets_slide";
    public const string toLeftAnimation = "pets_left";
    public const string toRightAnimation = "pets_right";

    /// <summary>
    /// Speed toward the followed point, in units per second.
    /// </summary>
    public float followSpeed = 20f;

    public Transform thisT;
    private Animator _animator;

    void Awake()
    {
        thisT = transform;
        _animator = GetComponentInChildren<Animator>();
    }

    void OnEnable()
    {
        NotificationCenter.DefaultCenter().AddObserver(this, NotifBehaviour, "PetBehaviour");
    }

    void OnDisable()
    {
        NotificationCenter.DefaultCenter().RemoveObserver(this);
    }

    private void NotifBehaviour(Notification notif)
    {
        _animator.Play((string)notif.Object);
    }

    public void RunAnimation()
    {
        _animator.Play(runAnimation);
    }

    /// <summary>
    /// Moves toward the point; smooth eases there at followSpeed, otherwise the pet is put on it.
    /// </summary>
    public void Follow(Vector3 position, bool smooth)
    {
        thisT.position = smooth ? Vector3.MoveTowards(thisT.position, position, followSpeed * Time.deltaTime) : position;
    }
}
