using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Runs the buffers of a run: each lasts its prop duration at the runner's prop level, a second
/// pick-up of the same kind starts its time again, and GameManager is told of every start and end.
/// </summary>
public class BufferManager : SingletonManagerBase<BufferManager>
{
    private List<BufferState> _buffers = new List<BufferState>();

    public void StartGame()
    {
        _buffers.Clear();
    }

    /// <summary>
    /// Ends every running buffer; used when the run ends and on revive.
    /// </summary>
    public void ReleaseGame()
    {
        while (_buffers.Count > 0)
        {
            RemoveBuffer(_buffers[0].type);
        }
    }

    public void AddBuffer(BufferType type)
    {
        BufferState state = GetBuffer(type);
        if (state != null)
        {
            state.timeCount = 0f;
            return;
        }
        state = new BufferState();
        state.type = type;
        int level = SingletonManagerBase<PlayerManager>.GetInstance().GetBufferPropLevel(type);
        state.durationTime = SingletonManagerBase<PropertyManager>.GetInstance().GetPrototypeValue<PropValueInfoPO>((int)type).duration[level];
        _buffers.Add(state);
        SingletonManagerBase<GameManager>.GetInstance().PostAddBuffer(state);
    }

    public void RemoveBuffer(BufferType type)
    {
        BufferState state = GetBuffer(type);
        if (state == null)
        {
            return;
        }
        _buffers.Remove(state);
        SingletonManagerBase<GameManager>.GetInstance().PostRemoveBuffer(state);
    }

    private BufferState GetBuffer(BufferType type)
    {
        for (int i = 0; i < _buffers.Count; i++)
        {
            if (_buffers[i].type == type)
            {
                return _buffers[i];
            }
        }
        return null;
    }

    protected override void Update()
    {
        if (!GameManager.IsRun())
        {
            return;
        }
        // Backwards, so a buffer that ends can be removed while walking the list.
        for (int i = _buffers.Count - 1; i >= 0; i--)
        {
            BufferState state = _buffers[i];
            state.timeCount += Time.deltaTime;
            if (state.timeCount >= state.durationTime)
            {
                RemoveBuffer(state.type);
            }
        }
    }
}
