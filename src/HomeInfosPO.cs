/*
 * Holds two int-keyed tables, one of HomeInfoPO and one of HomeUpgradeInfoPO records, as
 * protobuf-net map members. It also offers typed lookup by id. GetPrototypeDic chooses the table
 * from the generic type argument, and both GetPrototypeValue overloads index into the table it
 * returns.
 */
using System.Collections.Generic;
using ProtoBuf;

    [global::ProtoBuf.ProtoContract()]
    public class HomeInfosPO 
    {
		public HomeInfosPO(){}
		[global::ProtoBuf.ProtoMember(1)]
		public Dictionary<int, HomeInfoPO> HomeInfoPODic = new Dictionary<int, HomeInfoPO>();

		[global::ProtoBuf.ProtoMember(2)]
		public Dictionary<int, HomeUpgradeInfoPO> HomeUpgradeInfoPODic = new Dictionary<int, HomeUpgradeInfoPO>();

		public System.Collections.IDictionary GetPrototypeDic<T>()
		{
			var type = typeof(T);

			// T is compared by exact type, so a subclass of either record type gets null here.
			if (type == typeof(HomeInfoPO))
			{
				return HomeInfoPODic ;
			}

			if (type == typeof(HomeUpgradeInfoPO))
			{
				return HomeUpgradeInfoPODic ;
			}

			return null;
		}

        /// <summary>
        /// T must be one of the two record types. A key missing from the table comes back as null
        /// through the non-generic IDictionary indexer, and the as cast turns any other value type
        /// into null.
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
            // For example, 5L becomes key 5, while 3000000000L is above int.MaxValue (2147483647)
            // and returns null before the cast could wrap it.
            if (id < int.MinValue || id > int.MaxValue) return null;
            return dic[(int)id] as T;
        }

    }
