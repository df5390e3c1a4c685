/*
 * A protobuf-net record for one home upgrade. It has an id, the homeId it belongs to, a type, gray
 * and colorized icon names, a purchase consume id and a float action time.
 */
using ProtoBuf;

    [global::ProtoBuf.ProtoContract()]
    public class HomeUpgradeInfoPO 
    {
		public HomeUpgradeInfoPO(){}
		[global::ProtoBuf.ProtoMember(1)]
		public int id = default(int);

        [global::ProtoBuf.ProtoMember(2)]
		public string tip = default(string);

        [global::ProtoBuf.ProtoMember(3)]
		public int homeId = default(int);

        [global::ProtoBuf.ProtoMember(4)]
		public int type = default(int);

        [global::ProtoBuf.ProtoMember(5)]
		public string grayIconName = default(string);

        [global::ProtoBuf.ProtoMember(6)]
		public string colorizedIconName = default(string);

        [global::ProtoBuf.ProtoMember(7)]
		public int buyConsumeId = default(int);

        /// <summary>
        /// This is the only floating-point member, and it reads as 0 when its tag is absent.
        /// </summary>
        [global::ProtoBuf.ProtoMember(8)]
		public float upgradeActionTime = default(float);

    }
