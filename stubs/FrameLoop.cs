// Not a stand-in of its own: runs the stand-ins' work on the engine's frame loop: the callbacks of
// HTTP requests, billing and ads at the start of a frame, before the scripts' Start and Update, as
// the phone's messages come; and a hidden object whose Update steps the tweens. Frames run faster
// than the clock here, so a frame first waits for the work on other threads sent before it (an
// HTTP request): its answer comes on the next frame.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Threading.Tasks;
using UnityEngine;

internal class FrameLoop : MonoBehaviour
{
    private static FrameLoop _instance;
    private static readonly ConcurrentQueue<Action> Queue = new ConcurrentQueue<Action>();
    private static readonly List<Task> Pending = new List<Task>();

    /// <summary>Runs once a frame, in the Update pass.</summary>
    internal static event Action Tick;

    static FrameLoop()
    {
        EngineHost.Resetting += () =>
        {
            Task.WaitAll(Pending.ToArray());
            Pending.Clear();
            Queue.Clear();
        };
    }

    /// <summary>Runs the action at the start of a later frame; from any thread.</summary>
    internal static void Later(Action action)
    {
        Queue.Enqueue(action);
    }

    /// <summary>The next frame waits for the task. Call on the engine's thread.</summary>
    internal static void Track(Task task)
    {
        Pending.Add(task);
    }

    /// <summary>The hidden object whose Update steps the tweens (Tick).</summary>
    internal static void Ensure()
    {
        if (_instance == null)
        {
            _instance = new GameObject("FrameLoop").AddComponent<FrameLoop>();
        }
    }

    /// <summary>The callbacks queued before this frame, at its start.</summary>
    internal static void RunQueued()
    {
        Task.WaitAll(Pending.ToArray());
        Pending.Clear();
        // Only what was queued before this frame: an action queued now runs on the next one.
        Action action;
        for (int n = Queue.Count; n > 0 && Queue.TryDequeue(out action); n--)
        {
            // As a script's message: an exception is logged and the frame goes on.
            try
            {
                action();
            }
            catch (Exception e)
            {
                Debug.LogException(e);
            }
        }
    }

    private void Update()
    {
        if (Tick != null)
        {
            Tick();
        }
    }
}
