// Stands in for FairyGUI's Transition (a timeline animation of a component). Nothing moves in
// between: Play(times, delay, callback) waits the delay and then PlayTime seconds for each of its
// times (0 counts as once, -1 loops until stopped), counting unscaled time multiplied by
// timeScale; then it sets the values of its view's <set> items on the owner's children (the
// timeline's end state; syntax in UIPackage.cs) and calls the callback. PlayReverse waits one play
// and calls back, setting nothing (a reversed timeline ends at its start, which the items do not
// describe). A new Play replaces a running one. Stop and disposing the owner end it without values
// or callback. SetValue keeps the values by label. UITicker (below) advances plays and the other
// timed UI state on the frame loop.
using System;
using System.Collections.Generic;
using System.Xml.Linq;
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
        private readonly GComponent _owner;
        private readonly List<XElement> _sets;
        private int _playId;

        internal Transition(string transName, GComponent owner, List<XElement> sets)
        {
            name = transName;
            _owner = owner;
            _sets = sets;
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
            Run(times, delay, onComplete, true);
        }

        public void PlayReverse(PlayCompleteCallback onComplete)
        {
            Run(1, 0f, onComplete, false);
        }

        private void Run(int times, float delay, PlayCompleteCallback onComplete, bool setValues)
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
                if (setValues)
                {
                    SetValues();
                }
                if (onComplete != null)
                {
                    onComplete();
                }
                return false;
            });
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

        private void SetValues()
        {
            foreach (XElement set in _sets)
            {
                string target = (string)set.Attribute("target");
                GObject child = _owner.GetChild(target);
                if (child == null)
                {
                    throw new InvalidOperationException("Transition '" + name + "' of '" + _owner.name + "': no child '" + target + "'");
                }
                UIPackage.Apply(child, set);
            }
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
