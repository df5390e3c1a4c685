/*
 * A dynamic trap that, after activation, waits data.appendParam seconds and then descends by
 * moveSpeed × GameSpeedTimeNow per call.
 */
using UnityEngine;
/// <summary>
/// 掉落的地形陷阱
/// </summary>
public class TerrainTrapDropObject : TerrainObject
{
    private float delayTime;

    public override void InitData()
    {
        base.InitData();
        // Set again on every reuse, so the countdown restarts from appendParam each time.
        delayTime = data.appendParam;
    }

    protected override void OnUpdate()
    {
        base.OnUpdate();
    }

    protected override void UpdateMove()
    {
        if (isActivity && data.type == BITypeV2.Dynamic)
        {
            // Counts down only while active, using real frame time rather than the game speed
            // scale.
            delayTime -= Time.deltaTime;
            if (delayTime > 0)
                return;

            float localTimeScale = TerrainManagerV3.GameSpeedTimeNow;
            if (data.moveSpeed != 0)
            {
                _thisTransform.Translate(0, -data.moveSpeed * localTimeScale, 0);
                // The test uses world y, but the clamp sets local y to 0 and keeps local x and z.
                if (_thisTransform.position.y <= 0)
                {
                    _thisTransform.localPosition = new Vector3(_thisTransform.localPosition.x, 0, _thisTransform.localPosition.z);
                }
            }
        }
    }
}
