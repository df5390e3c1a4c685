/*
 * Raises this collider 4 units while the player's shovel is active. After the shovel ends, it
 * keeps the collider off for half a second and then restores it. Update reads the global shovel
 * flag each frame.
 */
using UnityEngine;

/// <summary>
/// 作用于铲子对象碰撞 
/// 只要铲子激活 于铲子对象碰撞
/// </summary>
public class PlayerShovelToObjectCol : DynamicScriptBase
{
    //未使用铲子状态下物体坐标
    Vector3 _initLocalPos;
    //使用铲子状态下铲子坐标
    Vector3 _shovelLocalPos;
    //一次冷却时间
    float time;
    BoxCollider _collider;
    TerrainObject _terrainObj;

    protected override void BindingCompent(DllManager dllManager)
    {
        base.BindingCompent(dllManager);
        _collider = _thisTransform.GetComponent<BoxCollider>();
        // The owning terrain object sits two levels up. Its IsShowBoxCollider decides whether the
        // collider may be switched back on.
        _terrainObj = _thisTransform.parent.parent.gameObject.GetComponent<TerrainObject>();
    }

    protected override void AwakeBase()
    {
        base.AwakeBase();
        _initLocalPos = _thisTransform.transform.localPosition;
        _shovelLocalPos = new Vector3(_initLocalPos.x, _initLocalPos.y + 4f, _initLocalPos.z);
    }
    void Update()
    {
        if (Constant.isPlayerShovel)
        {
            _thisTransform.transform.localPosition = _shovelLocalPos;
            // The countdown is held at 0.5 while the shovel is on and starts falling only after it
            // ends. The collider is re-enabled 0.5 seconds later, provided the owner allows it.
            time = 0.5f;
        }
        else
        {
            time -= Time.deltaTime;
            
            if (_collider != null)
            {
                if (time > 0 && _collider.enabled)
                {
                    _collider.enabled = false;
                }
                if(time <= 0 && !_collider.enabled && _terrainObj.IsShowBoxCollider)
                {
                    _collider.enabled = true;
                }
            }

            _thisTransform.transform.localPosition = _initLocalPos;
        }
    }
}
