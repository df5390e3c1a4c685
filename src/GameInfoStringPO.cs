/*
 * A protobuf row with an id, title and content. Member numbers 1 to 3 are the serialized field
 * tags, so changing them breaks reading of saved data.
 */
using ProtoBuf;

    /// <summary>
    /// Text shown by the help window.
    /// </summary>
    [global::ProtoBuf.ProtoContract()]
    public class GameInfoStringPO 
    {
		public GameInfoStringPO(){}
		[global::ProtoBuf.ProtoMember(1)]
		public int id = default(int);

        [global::ProtoBuf.ProtoMember(2)]
		public string title = default(string);

        [global::ProtoBuf.ProtoMember(3)]
		public string content = default(string);

    }
