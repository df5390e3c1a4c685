namespace GameProto {
	/// <summary>
	/// Yes or no answer of a request (ResultInfo.type).
	/// </summary>
	[global::ProtoBuf.ProtoContract(Name=@"WhetherType")]
  public enum WhetherType {
    [global::ProtoBuf.ProtoEnum(Name=@"NO")]
    NO = 0,
    [global::ProtoBuf.ProtoEnum(Name=@"YES")]
    YES = 1
  }
}
