/*
 * Holds int-keyed tables of LevelGroupInfoPO and TunnelRandomPO records as protobuf-net map
 * members. GetPrototypeDic selects a table by the generic argument, and the two GetPrototypeValue
 * overloads use it to fetch one record by id.
 */
using System.Collections.Generic;
using ProtoBuf;

    [global::ProtoBuf.ProtoContract()]
    public class LevelGroupInfosPO 
    {
		public LevelGroupInfosPO(){}
		[global::ProtoBuf.ProtoMember(1)]
		public Dictionary<int, LevelGroupInfoPO> LevelGroupInfoPODic = new Dictionary<int, LevelGroupInfoPO>();

		[global::ProtoBuf.ProtoMember(2)]
		public Dictionary<int, TunnelRandomPO> TunnelRandomPODic = new Dictionary<int, TunnelRandomPO>();

		public System.Collections.IDictionary GetPrototypeDic<T>()
		{
			var type = typeof(T);

			// The match is on exact type; any T other than these two falls through to null.
			if (type == typeof(LevelGroupInfoPO))
			{
				return LevelGroupInfoPODic ;
			}

			if (type == typeof(TunnelRandomPO))
			{
				return TunnelRandomPODic ;
			}

			return null;
		}

        /// <summary>
        /// T must name one of the two stored record types. An absent id reads as null through the
        /// non-generic indexer.
        /// </summary>
        public T GetPrototypeValue<T>(int id)   where T : class
        {
            System.Collections.IDictionary dic = GetPrototypeDic<T>();
            return dic[id] as T;
        }

        /// <summary>
        /// Looks up by the int key; returns null for an absent id or one outside the int range.
        /// </summary>
        public T GetPrototypeValue<T>(long id)   where T : class
        {
            System.Collections.IDictionary dic = GetPrototypeDic<T>();
            // For example, -2147483649L is just below int.MinValue and returns null, while -7L is
            // looked up as key -7.
            if (id < int.MinValue || id > int.MaxValue) return null;
            return dic[(int)id] as T;
        }

    }
