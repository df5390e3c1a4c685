namespace GameProto {
	/// <summary>
	/// VIP part of the player profile (UserEntity.vipInfo); it carries no fields of its own.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"VIPInfo")]
  public class VIPInfo : global::ProtoBuf.IExtensible {
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
