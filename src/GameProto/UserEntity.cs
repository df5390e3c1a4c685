/*
 * Protobuf-net message describing a user: id, name, a nested VIPInfo message, a last-time value
 * and an activity score, each required. The nested VIPInfo is serialized as a length-prefixed
 * sub-message under field 3.
 */
namespace GameProto {
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"UserEntity")]
  public class UserEntity : global::ProtoBuf.IExtensible {
    private long _uid;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"uid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long uid {
      get { return _uid; }
      set { _uid = value; }
    }
    private string _name;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string name {
      get { return _name; }
      set { _name = value; }
    }
    private VIPInfo _vipInfo;
    /// <summary>
    /// Assigning a new VIPInfo replaces the reference; edits made through the getter change this
    /// entity's own nested object.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"vipInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public VIPInfo vipInfo {
      get { return _vipInfo; }
      set { _vipInfo = value; }
    }
    private long _lastTime;
    /// <summary>
    /// Stored as a signed 64-bit varint; the code gives it no unit or range.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"lastTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long lastTime {
      get { return _lastTime; }
      set { _lastTime = value; }
    }
    private long _activityScore;
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"activityScore", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long activityScore {
      get { return _activityScore; }
      set { _activityScore = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// Lets protobuf-net keep fields with unknown tags when this entity is read and written again.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
