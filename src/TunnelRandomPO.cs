/*
 * A protobuf-net record with an id, a list of int level ids and a list of float odds.
 */
using System.Collections.Generic;
using ProtoBuf;

    [global::ProtoBuf.ProtoContract()]
    public class TunnelRandomPO 
    {
		public TunnelRandomPO(){}
		[global::ProtoBuf.ProtoMember(1)]
		public int id = default(int);

        [global::ProtoBuf.ProtoMember(2)]
		public List<int>  _levelIds= new List<int>();
		public List<int> levelIds { get { return _levelIds;}}

        /// <summary>
        /// The odds are held as floats, separate from levelIds. Both lists start empty.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3)]
		public List<float>  _odds= new List<float>();
		public List<float> odds { get { return _odds;}}

    }
