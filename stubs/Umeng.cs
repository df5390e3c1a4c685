// Stand-in for the Umeng analytics SDK: each call is written to the log.
using System.Collections.Generic;
using UnityEngine;

namespace Umeng
{
    public class Analytics
    {
        protected static void Log(string name, params object[] args)
        {
            Debug.Log("Analytics " + name + ": " + string.Join(", ", args));
        }

        public static void StartWithAppKeyAndChannelId(string appKey, string channelId)
        {
            Log("Start", appKey, channelId);
        }

        public static void Event(string eventId)
        {
            Log("Event", eventId);
        }

        public static void Event(string eventId, string label)
        {
            Log("Event", eventId, label);
        }

        public static void Event(string eventId, Dictionary<string, string> attributes)
        {
            List<string> pairs = new List<string>();
            foreach (KeyValuePair<string, string> pair in attributes)
            {
                pairs.Add(pair.Key + "=" + pair.Value);
            }
            Log("Event", eventId, "{" + string.Join(", ", pairs) + "}");
        }

        public static void PageBegin(string pageName)
        {
            Log("PageBegin", pageName);
        }

        public static void PageEnd(string pageName)
        {
            Log("PageEnd", pageName);
        }
    }

    /// <summary>The game analytics part.</summary>
    public class GA : Analytics
    {
        /// <summary>
        /// This enum has no members in this stub, unlike the Umeng SDK's, which names the payment
        /// sources. A value cast from a number is logged as that number.
        /// </summary>
        public enum PaySource
        {
        }

        /// <summary>
        /// Empty likewise, unlike the SDK's enum of bonus sources. Values are logged as plain
        /// numbers.
        /// </summary>
        public enum BonusSource
        {
        }

        public static void Pay(double cash, PaySource source, double coin)
        {
            Log("Pay", cash, source, coin);
        }

        public static void Pay(double cash, PaySource source, string item, int amount, double price)
        {
            Log("Pay", cash, source, item, amount, price);
        }

        public static void Buy(string item, int amount, double price)
        {
            Log("Buy", item, amount, price);
        }

        public static void Use(string item, int amount, double price)
        {
            Log("Use", item, amount, price);
        }

        public static void StartLevel(string level)
        {
            Log("StartLevel", level);
        }

        public static void FinishLevel(string level)
        {
            Log("FinishLevel", level);
        }

        public static void FailLevel(string level)
        {
            Log("FailLevel", level);
        }

        public static void SetUserLevel(int level)
        {
            Log("SetUserLevel", level);
        }

        public static void ProfileSignIn(string userId, string provider)
        {
            Log("ProfileSignIn", userId, provider);
        }

        public static void Bonus(double coin, BonusSource source)
        {
            Log("Bonus", coin, source);
        }

        public static void Bonus(string item, int amount, double price, BonusSource source)
        {
            Log("Bonus", item, amount, price, source);
        }
    }
}
