/*
 * Resolves layer names to indices once, when the static fields are first initialized; NameToLayer
 * returns -1 for an undefined name.
 */
using UnityEngine;
public class LayerId
{
    public static int Terrain = LayerMask.NameToLayer("1001-Terrain");
    public static int Player = LayerMask.NameToLayer("1001-Player");
    public static int Barrier = LayerMask.NameToLayer("1001-Barrier");
    public static int Element = LayerMask.NameToLayer("1001-Element");
    public static int Event = LayerMask.NameToLayer("1001-Event");
    public static int OccCulling = LayerMask.NameToLayer("1001-OccCulling");
}
