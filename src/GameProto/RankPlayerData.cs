/*
 * Protobuf-net message for one ranking entry: user id, display name, score and rank position, all
 * required. Field numbers are 1, 2, 4 and 7, so tags 3, 5 and 6 are unused here; incoming data
 * carrying them lands in the extension object.
 */
namespace GameProto {
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RankPlayerData")]
  public class RankPlayerData : global::ProtoBuf.IExtensible {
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
    private long _score;
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"score", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long score {
      get { return _score; }
      set { _score = value; }
    }
    private long _rank;
    /// <summary>
    /// rank is a long carried as a varint; small non-negative ranks take one byte, for example rank
    /// 5 becomes a single 0x05 byte after the tag.
    /// </summary>
    [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"rank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long rank {
      get { return _rank; }
      set { _rank = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
