/*
 * A protobuf-net record for one player character, in 21 members tagged 1 to 21. It holds ids for
 * the resource, UI resource and plane, four default and maximum level pairs, a purchase consume
 * id, type and shelf state codes, a gift id, an effect, a talent, and UI name and icon strings.
 */
using ProtoBuf;

    [global::ProtoBuf.ProtoContract()]
    public class PlayerInfoPO 
    {
		public PlayerInfoPO(){}
		[global::ProtoBuf.ProtoMember(1)]
		public int id = default(int);

        [global::ProtoBuf.ProtoMember(2)]
		public string name = default(string);

        [global::ProtoBuf.ProtoMember(3)]
		public int resId = default(int);

        // ui上展示的玩家id
        [global::ProtoBuf.ProtoMember(4)]
		public int uiResId = default(int);

        [global::ProtoBuf.ProtoMember(5)]
		public int planeId = default(int);

        /// <summary>
        /// Tags 6 to 13 form four default and maximum level pairs, one for each of double, helmet,
        /// magnet and plane. All of them are stored as plain ints.
        /// </summary>
        [global::ProtoBuf.ProtoMember(6)]
		public int defDoubleLevel = default(int);

        [global::ProtoBuf.ProtoMember(7)]
		public int maxDoubleLevel = default(int);

        [global::ProtoBuf.ProtoMember(8)]
		public int defHelmetLevel = default(int);

        [global::ProtoBuf.ProtoMember(9)]
		public int maxHelmetLevel = default(int);

        [global::ProtoBuf.ProtoMember(10)]
		public int defMagnetLevel = default(int);

        [global::ProtoBuf.ProtoMember(11)]
		public int maxMagnetLevel = default(int);

        [global::ProtoBuf.ProtoMember(12)]
		public int defPlaneLevel = default(int);

        [global::ProtoBuf.ProtoMember(13)]
		public int maxPlaneLevel = default(int);

        /// <summary>
        /// This is an id only; this record holds no cost data of its own.
        /// </summary>
        [global::ProtoBuf.ProtoMember(14)]
		public int buyConsumeId = default(int);

        // 1--普通人物2--特殊人物3--限时购买人物
        [global::ProtoBuf.ProtoMember(15)]
		public int type = default(int);

        // 上架状态：1--上架2--下架
        [global::ProtoBuf.ProtoMember(16)]
		public int enable = default(int);

        [global::ProtoBuf.ProtoMember(17)]
		public int giftId = default(int);

        // 特效
        [global::ProtoBuf.ProtoMember(18)]
		public int specialEffect = default(int);

        // 天赋
        [global::ProtoBuf.ProtoMember(19)]
		public int talent = default(int);

        /// <summary>
        /// The UI name and UI icon are strings that stay null when their tags are absent.
        /// </summary>
        [global::ProtoBuf.ProtoMember(20)]
		public string uiName = default(string);

        [global::ProtoBuf.ProtoMember(21)]
		public string uiIcon = default(string);

    }
