using System.Collections.Generic;
using ProtoBuf;

    /// <summary>
    /// Character gift pack row, bought through payId.
    /// </summary>
    [global::ProtoBuf.ProtoContract()]
    public class PlayerGiftInfoPO 
    {
		public PlayerGiftInfoPO(){}
		[global::ProtoBuf.ProtoMember(1)]
		public int id = default(int);

        [global::ProtoBuf.ProtoMember(2)]
		public int playerId = default(int);

        /// <summary>
        /// 1 to 4 pick the gift list in PlayerGiftManager.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3)]
		public int giftType = default(int);

        [global::ProtoBuf.ProtoMember(4)]
		public string payId = default(string);

        [global::ProtoBuf.ProtoMember(5)]
		public string desc1 = default(string);

        [global::ProtoBuf.ProtoMember(6)]
		public string desc2 = default(string);

        /// <summary>
        /// Package and item name of the title icon.
        /// </summary>
        [global::ProtoBuf.ProtoMember(7)]
		public List<string>  _icon= new List<string>();
		public List<string> icon { get { return _icon;}}

    }
