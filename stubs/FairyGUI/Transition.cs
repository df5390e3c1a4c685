// Stands in for FairyGUI's Transition (a timeline animation of a component). Nothing is animated:
// Play(times, delay, callback) waits the delay and then PlayTime seconds for each of its times
// (0 counts as once, -1 loops until stopped), counting unscaled time multiplied by timeScale, and
// then calls the callback; a new Play replaces a running one. Stop and disposing the owner end it
// without the callback. SetValue keeps the values by label. UITicker (below) advances plays and
// the other timed UI state on the frame loop.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace FairyGUI
{
    public delegate void PlayCompleteCallback();

    public class Transition
    {
        /// <summary>Seconds one play takes (six frames of the host).</summary>
        internal const float PlayTime = 0.1f;

        public string name;
        public float timeScale = 1f;
        internal readonly Dictionary<string, object[]> values = new Dictionary<string, object[]>();
        private int _playId;

        internal Transition(string transName)
        {
            name = transName;
        }

        public bool playing { get; private set; }

        public void Play()
        {
            Play(1, 0f, null);
        }

        public void Play(PlayCompleteCallback onComplete)
        {
            Play(1, 0f, onComplete);
        }

        public void Play(int times, float delay, PlayCompleteCallback onComplete)
        {
            int playId = ++_playId;
            playing = true;
            float left = delay + PlayTime * Math.Max(times, 1);
            UITicker.Add(dt =>
            {
                if (playId != _playId)
                {
                    return false;
                }
                left -= dt * timeScale;
                if (times < 0 || left > 0f)
                {
                    return true;
                }
                playing = false;
                _playId++;
                if (onComplete != null)
                {
                    onComplete();
                }
                return false;
            });
        }

        public void PlayReverse(PlayCompleteCallback onComplete)
        {
            Play(1, 0f, onComplete);
        }

        public void Stop()
        {
            playing = false;
            _playId++;
        }

        public void SetValue(string label, params object[] aParams)
        {
            values[label] = aParams;
        }
    }

    /// <summary>
    /// Runs the UI's timed work once a frame, on the stand-ins' FrameLoop. A tick gets the frame's
    /// unscaled seconds and answers whether it goes on.
    /// </summary>
    internal static class UITicker
    {
        private static readonly List<Func<float, bool>> _ticks = new List<Func<float, bool>>();

        static UITicker()
        {
            EngineHost.Resetting += () => _ticks.Clear();
            FrameLoop.Tick += Update;
        }

        internal static void Add(Func<float, bool> tick)
        {
            FrameLoop.Ensure();
            _ticks.Add(tick);
        }

        private static void Update()
        {
            foreach (Func<float, bool> tick in _ticks.ToArray())
            {
                if (_ticks.Contains(tick) && !tick(Time.unscaledDeltaTime))
                {
                    _ticks.Remove(tick);
                }
            }
        }
    }
}
