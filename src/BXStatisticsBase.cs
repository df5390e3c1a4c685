/*
 * Plain container of behavior, game, channel and user ids plus string attributes.
 */
using UnityEngine;
using System.Collections.Generic;

public class BXStatisticsBase
{
    public string behavior;
    public string game;
    public string channel;
    public string uid;
    public Dictionary<string, string> data;
}
