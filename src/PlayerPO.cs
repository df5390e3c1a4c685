/*
 * Holds int-keyed tables of PlayerInfoPO and PropValueInfoPO records as protobuf-net map members.
 * It exposes generic lookup through GetPrototypeDic, which picks a table by type, and the
 * GetPrototypeValue overloads, which index into that table.
 */
using System.Collections.Generic;
using ProtoBuf;

    [global::ProtoBuf.ProtoContract()]
    public class PlayerPO 
    {
		public PlayerPO(){}
		[global::ProtoBuf.ProtoMember(1)]
		public Dictionary<int, PlayerInfoPO> PlayerInfoPODic = new Dictionary<int, PlayerInfoPO>();

		[global::ProtoBuf.ProtoMember(2)]
		public Dictionary<int, PropValueInfoPO> PropValueInfoPODic = new Dictionary<int, PropValueInfoPO>();

		public System.Collections.IDictionary GetPrototypeDic<T>()
		{
			var type = typeof(T);

			// An exact type comparison; derived types are not matched.
			if (type == typeof(PlayerInfoPO))
			{
				return PlayerInfoPODic ;
			}

			if (type == typeof(PropValueInfoPO))
			{
				return PropValueInfoPODic ;
			}

			return null;
		}

        /// <summary>
        /// Only PlayerInfoPO and PropValueInfoPO have a table here. A missing id yields null
        /// through the IDictionary indexer.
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
            // For example, 12L is looked up as 12, and long.MaxValue returns null without reaching
            // the table.
            if (id < int.MinValue || id > int.MaxValue) return null;
            return dic[(int)id] as T;
        }

    }
