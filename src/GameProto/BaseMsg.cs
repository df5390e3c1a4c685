/*
 * Envelope message for protobuf-net, holding a numeric message id, an opaque byte payload and an
 * optional user id, plus an extension slot that keeps unknown fields across a read and write.
 */
namespace GameProto {
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"BaseMsg")]
  public class BaseMsg : global::ProtoBuf.IExtensible {
    private int _msgId;
    /// <summary>
    /// IsRequired makes protobuf-net always write this field, even when the id is zero.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"msgId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int msgId {
      get { return _msgId; }
      set { _msgId = value; }
    }
    private byte[] _data;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"data", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public byte[] data {
      get { return _data; }
      set { _data = value; }
    }
    private long _uid;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"uid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long uid {
      get { return _uid; }
      set { _uid = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }	
}
