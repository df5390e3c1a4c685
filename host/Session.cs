using System;
using System.Globalization;
using FairyGUI;
using UnityEngine;

namespace Host
{
    /// <summary>
    /// One run of the program, driven as a player drives it. Commands, one a line:
    ///   tap &lt;path&gt;                   touch the object at that name path from the screen root
    ///   type &lt;path&gt; &lt;text&gt;            set the text of a text input
    ///   swipe &lt;up|down|left|right&gt;   swipe on the screen
    ///   wait &lt;seconds&gt;               let time pass
    ///   key back                      press the back key
    ///   focus &lt;on|off&gt;               the app gains or loses focus
    ///   dialog &lt;ok|cancel&gt;           answer the SDK's native dialog
    ///   screen                        print the visible UI tree
    ///   # ...                         a comment
    /// After a tap, text, swipe, key, focus change or answer SettleSeconds pass, so what it starts can show.
    /// </summary>
    public class Session
    {
        public const float SettleSeconds = 0.5f;

        /// <summary>
        /// Empties the engine, keeps the save data in dataDir and makes the scene's root object with Inlet.
        /// </summary>
        public void Start(string dataDir)
        {
            EngineHost.Reset(dataDir);
            RedeemServer.Start();
            new GameObject("Inlet").AddComponent<Inlet>();
            EngineHost.Frame();
        }

        /// <summary>
        /// Runs one command line; answers what it prints (a screen, or "! why" when it can't be done).
        /// </summary>
        public string Execute(string line)
        {
            string[] parts = line.Trim().Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
            if (parts.Length == 0 || parts[0].StartsWith("#"))
            {
                return string.Empty;
            }
            string arg = parts.Length > 1 ? parts[1] : string.Empty;
            float seconds;
            try
            {
                switch (parts[0])
                {
                    case "tap":
                        Tap(arg);
                        break;
                    case "type":
                        Type(arg, parts.Length > 2 ? parts[2] : string.Empty);
                        break;
                    case "swipe":
                        if (Swipe(arg) == 0)
                        {
                            return "! nothing on the screen takes a swipe\n";
                        }
                        break;
                    case "wait":
                        if (!float.TryParse(arg, NumberStyles.Float, CultureInfo.InvariantCulture, out seconds))
                        {
                            return "! wait <seconds>\n";
                        }
                        Wait(seconds);
                        break;
                    case "key":
                        Key(arg);
                        break;
                    case "focus":
                        Focus(arg == "on" ? true : arg == "off" ? false : throw new ArgumentException("focus on or off"));
                        break;
                    case "dialog":
                        BXSDK.AnswerDialog(arg == "ok" ? 1 : arg == "cancel" ? 0 : throw new ArgumentException("dialog ok or cancel"));
                        Wait(SettleSeconds);
                        break;
                    case "screen":
                        return Screen();
                    default:
                        return "! unknown command: " + line.Trim() + "\n";
                }
            }
            catch (Exception e) when (e.TargetSite != null && (e.TargetSite.DeclaringType == typeof(UIDriver) || e.TargetSite.DeclaringType == typeof(Session)))
            {
                return "! " + e.Message + "\n";
            }
            catch (Exception e)
            {
                // An exception in the program's handlers is logged and the program goes on, as in a frame.
                Debug.LogException(e);
            }
            return string.Empty;
        }

        public void Tap(string path)
        {
            EngineHost.Touch();
            UIDriver.Tap(path);
            Wait(SettleSeconds);
        }

        public void Type(string path, string text)
        {
            UIDriver.Type(path, text);
            Wait(SettleSeconds);
        }

        /// <summary>
        /// Answers how many swipe listeners on the screen got it.
        /// </summary>
        public int Swipe(string direction)
        {
            int count = UIDriver.Swipe(direction);
            Wait(SettleSeconds);
            return count;
        }

        public void Wait(float seconds)
        {
            EngineHost.Run(seconds);
        }

        public void Key(string key)
        {
            if (key != "back")
            {
                throw new ArgumentException("only the back key: key back");
            }
            EngineHost.PressKey(KeyCode.Escape);
            Wait(SettleSeconds);
        }

        public void Focus(bool focus)
        {
            EngineHost.SetFocus(focus);
            Wait(SettleSeconds);
        }

        /// <summary>
        /// The visible UI tree, and the SDK's native dialog when one waits for an answer.
        /// </summary>
        public string Screen()
        {
            string dialog = BXSDK.DialogMessage == null ? string.Empty : "dialog: " + BXSDK.DialogMessage + "\n";
            return "== screen ==\n" + UIDriver.Dump() + dialog;
        }
    }
}
