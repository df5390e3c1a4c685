/*
 * Protobuf-net message pairing an int id with a 64-bit count; both fields are required and written
 * even when zero, so an empty instance still puts two fields on the wire.
 */
namespace GameProto {
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"IntLongInfo")]
  public class IntLongInfo : global::ProtoBuf.IExtensible {
    private int _id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int id {
      get { return _id; }
      set { _id = value; }
    }
    private long _cnt;
    /// <summary>
    /// cnt is long, so counts above int.MaxValue (2147483647) survive the round trip.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"cnt", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long cnt {
      get { return _cnt; }
      set { _cnt = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
