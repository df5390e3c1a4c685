/*
 * A protobuf-net record with an id, a level id, five int difficulty fields at tags 3 to 7, and a
 * tip string.
 */
using ProtoBuf;

    [global::ProtoBuf.ProtoContract()]
    public class LevelGuangMenInfoPO 
    {
		public LevelGuangMenInfoPO(){}
		[global::ProtoBuf.ProtoMember(1)]
		public int id = default(int);

        [global::ProtoBuf.ProtoMember(2)]
		public int levelId = default(int);

        /// <summary>
        /// The difficulties are five fixed fields rather than a list, so adding a sixth means a new
        /// member and tag.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3)]
		public int difficulty1 = default(int);

        [global::ProtoBuf.ProtoMember(4)]
		public int difficulty2 = default(int);

        [global::ProtoBuf.ProtoMember(5)]
		public int difficulty3 = default(int);

        [global::ProtoBuf.ProtoMember(6)]
		public int difficulty4 = default(int);

        [global::ProtoBuf.ProtoMember(7)]
		public int difficulty5 = default(int);

        [global::ProtoBuf.ProtoMember(8)]
		public string tip = default(string);

    }
