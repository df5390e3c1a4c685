/*
 * A dynamic trap that, after activation, waits data.appendParam seconds and then rises by
 * moveSpeed × GameSpeedTimeNow per call.
 */
using UnityEngine;
/// <summary>
/// 向上系升的地形陷阱
/// </summary>
public class TerrainTrapUpObject :TerrainObject
{
    private float delayTime;

    public override void InitData()
    {
        base.InitData();
        // Set again on every reuse, so each spawn restarts the delay from appendParam.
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
            delayTime -= Time.deltaTime;
            // The delay is counted in unscaled frame time, and nothing moves until it runs out.
            if (delayTime > 0)
                return;

            float localTimeScale = TerrainManagerV3.GameSpeedTimeNow;
            if (data.moveSpeed != 0)
            {
                _thisTransform.Translate(0, data.moveSpeed * localTimeScale, 0);
                // When world y reaches 0 or above, local y is set to 0, so the trap rises to that
                // height and stops there.
                if (_thisTransform.position.y >= 0)
                {
                    _thisTransform.localPosition = new Vector3(_thisTransform.localPosition.x, 0, _thisTransform.localPosition.z);
                }
            }
        }
    }
}
