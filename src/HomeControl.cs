using UnityEngine;

/// <summary>
/// A home on the home screen, the start of every run. It shows or hides its "BaoXiang" chest child
/// on the "baoXiangVisiable" notification, is drawn gray while locked, and returns to its place
/// when a run is released (HomeManager moves it back while the run starts).
/// </summary>
public class HomeControl : MonoBehaviour
{
    /// <summary>
    /// Whether the chest of the home on show can be tapped.
    /// </summary>
    public static bool isBaoXiangVisiable;

    private Vector3 _homePos;
    private Transform _baoXiang;
    private MeshRenderer[] _renderers;

    void Awake()
    {
        _baoXiang = transform.Find("BaoXiang");
        _renderers = GetComponentsInChildren<MeshRenderer>(true);
    }

    /// <summary>
    /// Called once the home stands at its place on the screen.
    /// </summary>
    public void InitHome(int homeId)
    {
        _homePos = transform.position;
        NotificationCenter.DefaultCenter().AddObserver(this, NotifBaoXiangVisiable, "baoXiangVisiable");
    }

    public void ReleaseHome()
    {
        NotificationCenter.DefaultCenter().RemoveObserver(this);
    }

    private void NotifBaoXiangVisiable(Notification notif)
    {
        SetBaoXiangVisiable((bool)notif.Object);
    }

    private void SetBaoXiangVisiable(bool visiable)
    {
        isBaoXiangVisiable = visiable;
        if (_baoXiang != null)
        {
            _baoXiang.gameObject.SetActive(visiable);
        }
    }

    public void SetMeshRandererGray(bool isGray)
    {
        Color color = isGray ? Color.gray : Color.white;
        for (int i = 0; i < _renderers.Length; i++)
        {
            _renderers[i].material.color = color;
        }
    }

    /// <summary>
    /// The chest goes away when the runner leaves for a run.
    /// </summary>
    public void StartGame()
    {
        SetBaoXiangVisiable(false);
    }

    public void ReleaseGame()
    {
        transform.position = _homePos;
    }
}
