using UnityEngine;

/// <summary>
/// A gold coin, worth 2 when picked up (hidden) while double gold runs, else 1. The coins share one
/// material, which is handed to GameManager to be tinted while double gold runs. While the magnet runs, a coin up to magnetDistance ahead of the runner flies to
/// the runner's head, where the runner's trigger picks it up.
/// </summary>
public class TerrainGoldObject : TerrainObject
{
    /// <summary>
    /// Local position of the placeholder that created the coin.
    /// </summary>
    public Vector3 initlocalPostion;
    public float magnetDistance = 30f;
    public float flySpeed = 40f;
    private bool _isMove;

    protected override void OnAwakeThis()
    {
        MeshRenderer meshRenderer = GetComponentInChildren<MeshRenderer>(true);
        if (meshRenderer != null)
        {
            SingletonManagerBase<GameManager>.GetInstance().SetGoldMaterial(meshRenderer.sharedMaterial);
        }
    }

    /// <summary>
    /// isCreateMove makes the coin fly to the runner at once, magnet or not.
    /// </summary>
    public void InitReady(int groupId, bool isCreateMove)
    {
        _isMove = isCreateMove;
    }

    public override void InitData()
    {
        base.InitData();
        _isMove = false;
    }

    public override void Hide()
    {
        CurNumber = GameManager.IsDoubleGold() ? 2 : 1;
        base.Hide();
    }

    protected override void OnUpdate()
    {
        Vector3 position = _thisTransform.position;
        if (!_isMove && GameManager.IsMagnet())
        {
            float distance = position.z - SingletonManagerBase<PlayerManager>.GetInstance().GetGamePlayerPosZ();
            _isMove = distance > -1f && distance < magnetDistance;
        }
        Transform head = SingletonManagerBase<PlayerManager>.GetInstance().GetPlayerBipHead();
        if (_isMove && head != null)
        {
            _thisTransform.position = Vector3.MoveTowards(position, head.position, flySpeed * Time.deltaTime);
        }
    }
}
