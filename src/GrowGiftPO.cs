using System.Collections.Generic;
using ProtoBuf;

    /// <summary>
    /// Growth gift row: the awards it grants.
    /// </summary>
    [global::ProtoBuf.ProtoContract()]
    public class GrowGiftPO 
    {
		public GrowGiftPO(){}
		[global::ProtoBuf.ProtoMember(1)]
		public int id = default(int);

        [global::ProtoBuf.ProtoMember(2)]
		public List<int>  _giftIds= new List<int>();
		public List<int> giftIds { get { return _giftIds;}}

    }
