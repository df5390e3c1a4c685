/*
 * Protobuf-net result message: a required WhetherType outcome, an optional integer code and a
 * repeated list of string parameters, with an extension slot for unknown fields.
 */
using System.Collections.Generic;
namespace GameProto {
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResultInfo")]
  public class ResultInfo : global::ProtoBuf.IExtensible {
    private WhetherType _type;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public WhetherType type {
      get { return _type; }
      set { _type = value; }
    }
    private int _code;
    /// <summary>
    /// A code of 0 is not written, since it equals the DefaultValue.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int code {
      get { return _code; }
      set { _code = value; }
    }
    /// <summary>
    /// The list is created once and has no setter; protobuf-net appends decoded entries into it,
    /// and callers add to param rather than replace it.
    /// </summary>
    private readonly List<string> _param = new List<string>();
    [global::ProtoBuf.ProtoMember(3, Name=@"param", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<string> param {
      get { return _param; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }	
}
