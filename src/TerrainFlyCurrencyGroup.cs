using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The strip of gold laid out in the air while the runner flies: count coins, spacing apart along
/// the track, moving one lane over every laneLength coins. Each coin comes from a CurrencyUtils
/// placeholder child, made on first use and kept with the pooled group.
/// </summary>
public class TerrainFlyCurrencyGroup : TerrainObject
{
    public int count;
    public float spacing = 3f;
    public int laneLength = 30;
    private List<CurrencyUtils> _places = new List<CurrencyUtils>();

    public override void CallThisStartDelegate()
    {
        base.CallThisStartDelegate();
        for (int i = 0; i < count; i++)
        {
            if (i == _places.Count)
            {
                GameObject place = new GameObject("gold_" + i);
                place.transform.SetParent(_thisTransform, false);
                _places.Add(place.AddComponent<CurrencyUtils>());
            }
            // Lanes go -1, 0, 1, -1, ... and lane x is lane * 4.
            int lane = (i / laneLength) % 3 - 1;
            _places[i].ThisTransform.localPosition = new Vector3(lane * PlayerController.moveLeftRight, 0f, i * spacing);
            _places[i].Create(0, false);
        }
    }

    public override void CallThisReleaseDelegate()
    {
        for (int i = 0; i < _places.Count; i++)
        {
            _places[i].Release();
        }
        base.CallThisReleaseDelegate();
    }
}
