using ProtoBuf;

/// <summary>
/// Direction a dynamic terrain object moves in once activated (fixed).
/// </summary>
public enum BIDirection
{
    Forward = 0,
    Back = 1,
    Left = 2,
    Right = 3,
}

/// <summary>
/// One object placed on a terrain: which TerrainObjectPO to spawn, where (x, y, z from the terrain's
/// start) and how it behaves. A dynamic object activates once the runner is within
/// activityDistance of it and then moves toward moveDir at moveSpeed per step, sideways for at most
/// moveLimit.
/// </summary>
[ProtoContract]
public class TerrainElementDataPrefab
{
    [ProtoMember(1)]
    public int objectId;
    /// <summary>
    /// Id of the object in the level editor, for objects the game code picks out (goals, defenders,
    /// map changes).
    /// </summary>
    [ProtoMember(2)]
    public int dataOriginId;
    [ProtoMember(3)]
    public float x;
    [ProtoMember(4)]
    public float y;
    [ProtoMember(5)]
    public float z;
    [ProtoMember(6)]
    public BITypeV2 type;
    [ProtoMember(7)]
    public float activityDistance;
    [ProtoMember(8)]
    public BIDirection moveDir;
    [ProtoMember(9)]
    public float moveSpeed;
    [ProtoMember(10)]
    public float moveLimit;
    /// <summary>
    /// A free parameter of the object kind, for example the fall delay of a drop trap.
    /// </summary>
    [ProtoMember(11)]
    public float appendParam;

    public void CopyTo(TerrainElementDataPrefab target)
    {
        target.objectId = objectId;
        target.dataOriginId = dataOriginId;
        target.x = x;
        target.y = y;
        target.z = z;
        target.type = type;
        target.activityDistance = activityDistance;
        target.moveDir = moveDir;
        target.moveSpeed = moveSpeed;
        target.moveLimit = moveLimit;
        target.appendParam = appendParam;
    }
}
