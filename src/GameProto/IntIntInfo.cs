/*
 * Protobuf-net message pairing an int id with an int count and an optional int param1; all are
 * plain varints, so each negative value takes ten bytes.
 */
namespace GameProto {
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"IntIntInfo")]
  public class IntIntInfo : global::ProtoBuf.IExtensible {
    private int _id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int id {
      get { return _id; }
      set { _id = value; }
    }
    private int _cnt;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"cnt", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int cnt {
      get { return _cnt; }
      set { _cnt = value; }
    }
    private int _param1;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"param1", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int param1 {
      get { return _param1; }
      set { _param1 = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// Holds fields with unknown tags so they are kept when the message is written back.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
