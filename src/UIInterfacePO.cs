/*
 * A protobuf-net record for one UI interface. It has an id, a description, a name, a list of
 * window ids, an interface path, a scene id and a banner type code.
 */
using System.Collections.Generic;
using ProtoBuf;

    [global::ProtoBuf.ProtoContract()]
    public class UIInterfacePO 
    {
		public UIInterfacePO(){}
		[global::ProtoBuf.ProtoMember(1)]
		public int id = default(int);

        [global::ProtoBuf.ProtoMember(2)]
		public string desc = default(string);

        [global::ProtoBuf.ProtoMember(3)]
		public string name = default(string);

        /// <summary>
        /// The window ids are a tagged list starting empty, exposed by a getter over the same
        /// instance.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4)]
		public List<int>  _windowIds= new List<int>();
		public List<int> windowIds { get { return _windowIds;}}

        [global::ProtoBuf.ProtoMember(5)]
		public string interfacePath = default(string);

        /// <summary>
        /// The scene id is stored as an int only; the scene record itself is held elsewhere.
        /// </summary>
        [global::ProtoBuf.ProtoMember(6)]
		public int sceneId = default(int);

        // 1--下2--中3--上
        [global::ProtoBuf.ProtoMember(7)]
		public int bannerType = default(int);

    }
