/*
 * A protobuf-net record for one UI window. It has an id, a description, a name, a package name,
 * and focus, sorting order and banner type ints.
 */
using ProtoBuf;

    [global::ProtoBuf.ProtoContract()]
    public class UIWindowPO 
    {
		public UIWindowPO(){}
		[global::ProtoBuf.ProtoMember(1)]
		public int id = default(int);

        [global::ProtoBuf.ProtoMember(2)]
		public string desc = default(string);

        [global::ProtoBuf.ProtoMember(3)]
		public string name = default(string);

        [global::ProtoBuf.ProtoMember(4)]
		public string packageName = default(string);

        [global::ProtoBuf.ProtoMember(5)]
		public int focus = default(int);

        /// <summary>
        /// The sorting order is a plain int that defaults to 0 when the tag is missing.
        /// </summary>
        [global::ProtoBuf.ProtoMember(6)]
		public int sortingOrder = default(int);

        [global::ProtoBuf.ProtoMember(7)]
		public int bannerType = default(int);

    }
