/*
 * Same shape as IntLongInfo with the widths swapped: a 64-bit id and a 32-bit count, both required
 * and varint-encoded, plus an extension slot for unknown fields.
 */
namespace GameProto {
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"LongIntInfo")]
  public class LongIntInfo : global::ProtoBuf.IExtensible {
    private long _id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long id {
      get { return _id; }
      set { _id = value; }
    }
    private int _cnt;
    /// <summary>
    /// Field numbers 1 and 2 fix the wire layout; renumbering them breaks compatibility with
    /// existing peers.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"cnt", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int cnt {
      get { return _cnt; }
      set { _cnt = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }	
}
