/*
 * A protobuf-net record for one pay entry. It has an id, a string pay id, a channel, an icon name,
 * three description strings and a list of award ids. Every string defaults to null.
 */
using System.Collections.Generic;
using ProtoBuf;

    [global::ProtoBuf.ProtoContract()]
    public class PayInfoPO 
    {
		public PayInfoPO(){}
		[global::ProtoBuf.ProtoMember(1)]
		public int id = default(int);

        [global::ProtoBuf.ProtoMember(2)]
		public string itemDescribe = default(string);

        [global::ProtoBuf.ProtoMember(3)]
		public string payId = default(string);

        [global::ProtoBuf.ProtoMember(4)]
		public string Channel = default(string);

        [global::ProtoBuf.ProtoMember(5)]
		public string iconName = default(string);

        [global::ProtoBuf.ProtoMember(6)]
		public string costDesc = default(string);

        /// <summary>
        /// This is kept apart from costDesc at tag 6 so that each can carry its own text.
        /// </summary>
        [global::ProtoBuf.ProtoMember(7)]
		public string costIOSDesc = default(string);

        [global::ProtoBuf.ProtoMember(8)]
		public string awardDesc = default(string);

        /// <summary>
        /// This is the only list member. It starts empty, and its getter returns the same list.
        /// </summary>
        [global::ProtoBuf.ProtoMember(9)]
		public List<int>  _awardIds= new List<int>();
		public List<int> awardIds { get { return _awardIds;}}

    }
