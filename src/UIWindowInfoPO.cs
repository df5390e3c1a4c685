/*
 * Holds three int-keyed tables of UIInterfacePO, UIWindowPO and UIBtnEventPO records as
 * protobuf-net map members. GetPrototypeDic picks one of the three by the generic argument, and
 * the two GetPrototypeValue overloads fetch a single record from that table by id.
 */
using System.Collections.Generic;
using ProtoBuf;

    [global::ProtoBuf.ProtoContract()]
    public class UIWindowInfoPO 
    {
		public UIWindowInfoPO(){}
		[global::ProtoBuf.ProtoMember(1)]
		public Dictionary<int, UIInterfacePO> UIInterfacePODic = new Dictionary<int, UIInterfacePO>();

		[global::ProtoBuf.ProtoMember(2)]
		public Dictionary<int, UIWindowPO> UIWindowPODic = new Dictionary<int, UIWindowPO>();

		[global::ProtoBuf.ProtoMember(3)]
		public Dictionary<int, UIBtnEventPO> UIBtnEventPODic = new Dictionary<int, UIBtnEventPO>();

		public System.Collections.IDictionary GetPrototypeDic<T>()
		{
			var type = typeof(T);

			// The checks are exact type comparisons, tried in field order. A T matching none of
			// the three gets null.
			if (type == typeof(UIInterfacePO))
			{
				return UIInterfacePODic ;
			}

			if (type == typeof(UIWindowPO))
			{
				return UIWindowPODic ;
			}

			if (type == typeof(UIBtnEventPO))
			{
				return UIBtnEventPODic ;
			}

			return null;
		}

        /// <summary>
        /// T must be one of the three record types. An id not in the table comes back as null
        /// through the non-generic indexer.
        /// </summary>
        public T GetPrototypeValue<T>(int id)   where T : class
        {
            System.Collections.IDictionary dic = GetPrototypeDic<T>();
            return dic[id] as T;
        }

        /// <summary>
        /// The long id is looked up as an int key; an id outside the int range returns null.
        /// </summary>
        public T GetPrototypeValue<T>(long id)   where T : class
        {
            System.Collections.IDictionary dic = GetPrototypeDic<T>();
            // For example, 101L is looked up as key 101, and -3000000000L is below int.MinValue,
            // so it returns null before any cast.
            if (id < int.MinValue || id > int.MaxValue) return null;
            return dic[(int)id] as T;
        }

    }
