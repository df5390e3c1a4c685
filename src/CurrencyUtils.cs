/*
 * Spawns one pooled gold terrain object in place of this marker and drives it through a small
 * state flag. Awake caches the marker's parent and transform. Create runs only from the null
 * state: it spawns the object, places it under that parent at the marker's local pose and
 * initializes it. Release and CallDieFromAmongDelegate forward to the spawned object only while
 * the state is create, and Release returns the state to null so Create can run again.
 */
using UnityEngine;
using PathologicalGames;


public class CurrencyUtils : MonoBehaviour
{
    protected const int OBJECT_ID_GOLD = 4;
    public const int STATE_NULL = 0;
    public const int STATE_CREATE = 1;
    public const int STATE_RELEASE = 2;
    /// <summary>
    /// Starts at STATE_NULL. Create moves it to STATE_CREATE and Release moves it back, so a second
    /// Create before Release spawns nothing.
    /// </summary>
    public int state = 0;

    public int groupId;

    public Transform ThisTransform
    {
        get
        {
            return _thisTransform;
        }
    }
    /// <summary>
    /// 父亲节点
    /// </summary>
    private Transform _parent;
    /// <summary>
    /// 节点
    /// </summary>
    private Transform _thisTransform;
    void Awake()
    {
        _parent = transform.parent;
        _thisTransform = transform;
    }

    TerrainGoldObject _tObj;
    /// <summary>
    /// 出现拿到
    /// </summary>
    public void Create(int groupId, bool isCreateMove)
    {
        if (state == STATE_NULL)
        {
            state = STATE_CREATE;
            TerrainObjectPO tPo = null;
            Transform obj = SingletonManagerBase<TerrainObjectPool>.GetInstance().Spawn(OBJECT_ID_GOLD, ref tPo);
            _tObj = BXMonoUtil.GetOrAddComponent<TerrainGoldObject>(obj.gameObject);
            _tObj.SetPo(tPo);
            // Parenting happens before the local pose is copied, so the marker's local position
            // and rotation are applied in the same parent space and the spawned object lands where
            // the marker sits.
            obj.SetParent(_parent);
            obj.localPosition = _thisTransform.localPosition;
            obj.localRotation = _thisTransform.localRotation;
            // The start position is recorded only after placement, before SaveOriginPos and the
            // start and ready calls run.
            _tObj.initlocalPostion = obj.localPosition;
            _tObj.SaveOriginPos();
            _tObj.CallThisStartDelegate();
            _tObj.InitReady(groupId, isCreateMove);
        }
    }
    /// <summary>
    /// 释放
    /// </summary>
    public void Release()
    {
        if (state == STATE_CREATE)
        {
            _tObj.CallThisReleaseDelegate();
            state = STATE_NULL;
        }
    }

    public void CallDieFromAmongDelegate(float min, float max)
    {
        if (state == STATE_CREATE)
        {
            _tObj.CallDieFromAmongDelegate(min, max);
        }
    }
}
