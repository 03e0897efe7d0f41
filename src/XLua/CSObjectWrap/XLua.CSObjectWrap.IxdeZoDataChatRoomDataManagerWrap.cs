/*
 * Exposes an IxdeZo.Data.ChatRoomDataManager instance to Lua through xLua. __Register fills the
 * type's Lua tables with 29 method bridges, 17 field getters and 17 field setters, and gives the
 * class table a constructor and an UnderlyingSystemType field. Each bridge is a static
 * lua_CSFunction that looks up the ObjectTranslator for the calling Lua state, takes the manager
 * from stack slot 1, reads any further arguments from slot 2 onward, calls the C# member and
 * pushes any result. A bridge's int return is the number of values it leaves for Lua: 0 for void
 * calls and setters, 1 for getters and value-returning methods. Exceptions caught inside a bridge
 * become Lua errors whose message is "c# exception:" followed by the exception text.
 */
using System;
using XLua.LuaDLL;
using LuaCSFunction = XLua.LuaDLL.lua_CSFunction;


namespace XLua.CSObjectWrap
{
    /// <summary>
    /// Holds no fields and keeps no state between calls. The parameterless constructor does
    /// nothing, and all the work happens in the static callbacks that __Register installs.
    /// </summary>
    public class IxdeZoDataChatRoomDataManagerWrap
	{
		public IxdeZoDataChatRoomDataManagerWrap() 
		{
		}

		/// <summary>
		/// Runs against one Lua state L. The instance section, BeginObjectRegister through
		/// EndObjectRegister, decides what a manager object shows to Lua. The class section,
		/// BeginClassRegister through EndClassRegister, decides what the type name shows. Each
		/// Begin call needs its matching End, and the members must be registered between them.
		/// </summary>
		public static void __Register(IntPtr L)
		{
			// The translator found for L maps Lua userdata to C# objects for that state.
			// Registration and every later lookup in the bridges must use the translator that
			// belongs to the same L.
			ObjectTranslator objectTranslator = ObjectTranslatorPool.Instance.Find(L);
			// The numbers 0, 29, 17 and 17 are the counts of metamethods, methods, getters and
			// setters for instances. They match the RegisterFunc calls below, so adding or
			// removing a member means changing the matching count as well.
			Utils.BeginObjectRegister(typeof(IxdeZo.Data.ChatRoomDataManager), L, objectTranslator, 0, 29, 17, 17, -1);
			// Entries under METHOD_IDX are called from Lua with colon syntax, e.g.
			// mgr:LoadEmotions(). Colon syntax puts the instance in stack slot 1, which is where
			// every _m_ bridge reads it. A dot call such as mgr.LoadEmotions() leaves slot 1
			// without the instance unless it is passed by hand.
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "LoadEmotions", new LuaCSFunction(IxdeZoDataChatRoomDataManagerWrap._m_LoadEmotions));
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "GetEmotion", new LuaCSFunction(IxdeZoDataChatRoomDataManagerWrap._m_GetEmotion));
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "InitEventListener", new LuaCSFunction(IxdeZoDataChatRoomDataManagerWrap._m_InitEventListener));
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "GetRoomListDataFromServer", new LuaCSFunction(IxdeZoDataChatRoomDataManagerWrap._m_GetRoomListDataFromServer));
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "SendAChatMessage", new LuaCSFunction(IxdeZoDataChatRoomDataManagerWrap._m_SendAChatMessage));
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "EnterARoom", new LuaCSFunction(IxdeZoDataChatRoomDataManagerWrap._m_EnterARoom));
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "EnterGuildRoom", new LuaCSFunction(IxdeZoDataChatRoomDataManagerWrap._m_EnterGuildRoom));
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "GetInitRoomChatCache", new LuaCSFunction(IxdeZoDataChatRoomDataManagerWrap._m_GetInitRoomChatCache));
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "GetNormalRoomChatCache", new LuaCSFunction(IxdeZoDataChatRoomDataManagerWrap._m_GetNormalRoomChatCache));
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "SendRedPack", new LuaCSFunction(IxdeZoDataChatRoomDataManagerWrap._m_SendRedPack));
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "SendGuildRedPack", new LuaCSFunction(IxdeZoDataChatRoomDataManagerWrap._m_SendGuildRedPack));
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "OpenRedPack", new LuaCSFunction(IxdeZoDataChatRoomDataManagerWrap._m_OpenRedPack));
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "CheckRedPackRemain", new LuaCSFunction(IxdeZoDataChatRoomDataManagerWrap._m_CheckRedPackRemain));
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "GetRedPackDiamond", new LuaCSFunction(IxdeZoDataChatRoomDataManagerWrap._m_GetRedPackDiamond));
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "EnterRoomSuccess", new LuaCSFunction(IxdeZoDataChatRoomDataManagerWrap._m_EnterRoomSuccess));
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "ResetCurrentChatLineData", new LuaCSFunction(IxdeZoDataChatRoomDataManagerWrap._m_ResetCurrentChatLineData));
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "AddANewChatLine", new LuaCSFunction(IxdeZoDataChatRoomDataManagerWrap._m_AddANewChatLine));
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "AddANewGuildChatLine", new LuaCSFunction(IxdeZoDataChatRoomDataManagerWrap._m_AddANewGuildChatLine));
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "EnterAInitRoom", new LuaCSFunction(IxdeZoDataChatRoomDataManagerWrap._m_EnterAInitRoom));
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "ResetChatRoomData", new LuaCSFunction(IxdeZoDataChatRoomDataManagerWrap._m_ResetChatRoomData));
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "SaveGuildChatLastTime", new LuaCSFunction(IxdeZoDataChatRoomDataManagerWrap._m_SaveGuildChatLastTime));
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "LoadGuildChatLastTime", new LuaCSFunction(IxdeZoDataChatRoomDataManagerWrap._m_LoadGuildChatLastTime));
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "LoadBlackList", new LuaCSFunction(IxdeZoDataChatRoomDataManagerWrap._m_LoadBlackList));
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "AddToBlackList", new LuaCSFunction(IxdeZoDataChatRoomDataManagerWrap._m_AddToBlackList));
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "DeleteFromBlackList", new LuaCSFunction(IxdeZoDataChatRoomDataManagerWrap._m_DeleteFromBlackList));
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "SaveBlackListData", new LuaCSFunction(IxdeZoDataChatRoomDataManagerWrap._m_SaveBlackListData));
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "LoadBlackListFromServer", new LuaCSFunction(IxdeZoDataChatRoomDataManagerWrap._m_LoadBlackListFromServer));
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "CountEmotion", new LuaCSFunction(IxdeZoDataChatRoomDataManagerWrap._m_CountEmotion));
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "InitNewHeroData", new LuaCSFunction(IxdeZoDataChatRoomDataManagerWrap._m_InitNewHeroData));
			// Entries under GETTER_IDX run when Lua reads a field, e.g. local b =
			// mgr.isInChatRoom. The quoted string is the name Lua uses. The bridge reads the C#
			// member directly, so renaming the string changes only the Lua-side spelling.
			Utils.RegisterFunc(L, Utils.GETTER_IDX, "EmotionCacheList", new LuaCSFunction(IxdeZoDataChatRoomDataManagerWrap._g_get_EmotionCacheList));
			Utils.RegisterFunc(L, Utils.GETTER_IDX, "CurrentChatLineDataList", new LuaCSFunction(IxdeZoDataChatRoomDataManagerWrap._g_get_CurrentChatLineDataList));
			Utils.RegisterFunc(L, Utils.GETTER_IDX, "CurrentGuildChatLineDataList", new LuaCSFunction(IxdeZoDataChatRoomDataManagerWrap._g_get_CurrentGuildChatLineDataList));
			Utils.RegisterFunc(L, Utils.GETTER_IDX, "CurrentChatRoomDataList", new LuaCSFunction(IxdeZoDataChatRoomDataManagerWrap._g_get_CurrentChatRoomDataList));
			Utils.RegisterFunc(L, Utils.GETTER_IDX, "CurrentRoomData", new LuaCSFunction(IxdeZoDataChatRoomDataManagerWrap._g_get_CurrentRoomData));
			Utils.RegisterFunc(L, Utils.GETTER_IDX, "isInChatRoom", new LuaCSFunction(IxdeZoDataChatRoomDataManagerWrap._g_get_isInChatRoom));
			Utils.RegisterFunc(L, Utils.GETTER_IDX, "isInGuildRoom", new LuaCSFunction(IxdeZoDataChatRoomDataManagerWrap._g_get_isInGuildRoom));
			Utils.RegisterFunc(L, Utils.GETTER_IDX, "waitingRoomData", new LuaCSFunction(IxdeZoDataChatRoomDataManagerWrap._g_get_waitingRoomData));
			Utils.RegisterFunc(L, Utils.GETTER_IDX, "CachedChatMsgList", new LuaCSFunction(IxdeZoDataChatRoomDataManagerWrap._g_get_CachedChatMsgList));
			Utils.RegisterFunc(L, Utils.GETTER_IDX, "GuildChatLastTime", new LuaCSFunction(IxdeZoDataChatRoomDataManagerWrap._g_get_GuildChatLastTime));
			Utils.RegisterFunc(L, Utils.GETTER_IDX, "EmotionTopThreshold", new LuaCSFunction(IxdeZoDataChatRoomDataManagerWrap._g_get_EmotionTopThreshold));
			Utils.RegisterFunc(L, Utils.GETTER_IDX, "EmotionBottomThreshold", new LuaCSFunction(IxdeZoDataChatRoomDataManagerWrap._g_get_EmotionBottomThreshold));
			Utils.RegisterFunc(L, Utils.GETTER_IDX, "waitingPack", new LuaCSFunction(IxdeZoDataChatRoomDataManagerWrap._g_get_waitingPack));
			Utils.RegisterFunc(L, Utils.GETTER_IDX, "RedPackResultList", new LuaCSFunction(IxdeZoDataChatRoomDataManagerWrap._g_get_RedPackResultList));
			Utils.RegisterFunc(L, Utils.GETTER_IDX, "MyBlackList", new LuaCSFunction(IxdeZoDataChatRoomDataManagerWrap._g_get_MyBlackList));
			Utils.RegisterFunc(L, Utils.GETTER_IDX, "p2chatline", new LuaCSFunction(IxdeZoDataChatRoomDataManagerWrap._g_get_p2chatline));
			Utils.RegisterFunc(L, Utils.GETTER_IDX, "p1chatline", new LuaCSFunction(IxdeZoDataChatRoomDataManagerWrap._g_get_p1chatline));
			// Entries under SETTER_IDX run on assignment, e.g. mgr.p1chatline = s, with the
			// instance in slot 1 and the new value in slot 2. Each of these 17 names also has a
			// getter above, so every exposed field can be both read and written from Lua.
			Utils.RegisterFunc(L, Utils.SETTER_IDX, "EmotionCacheList", new LuaCSFunction(IxdeZoDataChatRoomDataManagerWrap._s_set_EmotionCacheList));
			Utils.RegisterFunc(L, Utils.SETTER_IDX, "CurrentChatLineDataList", new LuaCSFunction(IxdeZoDataChatRoomDataManagerWrap._s_set_CurrentChatLineDataList));
			Utils.RegisterFunc(L, Utils.SETTER_IDX, "CurrentGuildChatLineDataList", new LuaCSFunction(IxdeZoDataChatRoomDataManagerWrap._s_set_CurrentGuildChatLineDataList));
			Utils.RegisterFunc(L, Utils.SETTER_IDX, "CurrentChatRoomDataList", new LuaCSFunction(IxdeZoDataChatRoomDataManagerWrap._s_set_CurrentChatRoomDataList));
			Utils.RegisterFunc(L, Utils.SETTER_IDX, "CurrentRoomData", new LuaCSFunction(IxdeZoDataChatRoomDataManagerWrap._s_set_CurrentRoomData));
			Utils.RegisterFunc(L, Utils.SETTER_IDX, "isInChatRoom", new LuaCSFunction(IxdeZoDataChatRoomDataManagerWrap._s_set_isInChatRoom));
			Utils.RegisterFunc(L, Utils.SETTER_IDX, "isInGuildRoom", new LuaCSFunction(IxdeZoDataChatRoomDataManagerWrap._s_set_isInGuildRoom));
			Utils.RegisterFunc(L, Utils.SETTER_IDX, "waitingRoomData", new LuaCSFunction(IxdeZoDataChatRoomDataManagerWrap._s_set_waitingRoomData));
			Utils.RegisterFunc(L, Utils.SETTER_IDX, "CachedChatMsgList", new LuaCSFunction(IxdeZoDataChatRoomDataManagerWrap._s_set_CachedChatMsgList));
			Utils.RegisterFunc(L, Utils.SETTER_IDX, "GuildChatLastTime", new LuaCSFunction(IxdeZoDataChatRoomDataManagerWrap._s_set_GuildChatLastTime));
			Utils.RegisterFunc(L, Utils.SETTER_IDX, "EmotionTopThreshold", new LuaCSFunction(IxdeZoDataChatRoomDataManagerWrap._s_set_EmotionTopThreshold));
			Utils.RegisterFunc(L, Utils.SETTER_IDX, "EmotionBottomThreshold", new LuaCSFunction(IxdeZoDataChatRoomDataManagerWrap._s_set_EmotionBottomThreshold));
			Utils.RegisterFunc(L, Utils.SETTER_IDX, "waitingPack", new LuaCSFunction(IxdeZoDataChatRoomDataManagerWrap._s_set_waitingPack));
			Utils.RegisterFunc(L, Utils.SETTER_IDX, "RedPackResultList", new LuaCSFunction(IxdeZoDataChatRoomDataManagerWrap._s_set_RedPackResultList));
			Utils.RegisterFunc(L, Utils.SETTER_IDX, "MyBlackList", new LuaCSFunction(IxdeZoDataChatRoomDataManagerWrap._s_set_MyBlackList));
			Utils.RegisterFunc(L, Utils.SETTER_IDX, "p2chatline", new LuaCSFunction(IxdeZoDataChatRoomDataManagerWrap._s_set_p2chatline));
			Utils.RegisterFunc(L, Utils.SETTER_IDX, "p1chatline", new LuaCSFunction(IxdeZoDataChatRoomDataManagerWrap._s_set_p1chatline));
			// Closes the instance-side registration opened by BeginObjectRegister. It must come
			// after every instance RegisterFunc call for this type.
			Utils.EndObjectRegister(typeof(IxdeZo.Data.ChatRoomDataManager), L, objectTranslator, null, null, null, null, null);
			// Makes __CreateInstance the function that runs when Lua calls the class itself, e.g.
			// CS.IxdeZo.Data.ChatRoomDataManager(). The counts 1, 0 and 0 stand for one class
			// field (UnderlyingSystemType, registered next), no static getters and no static
			// setters.
			Utils.BeginClassRegister(typeof(IxdeZo.Data.ChatRoomDataManager), L, new LuaCSFunction(IxdeZoDataChatRoomDataManagerWrap.__CreateInstance), 1, 0, 0);
			// Lets Lua code get the System.Type of the manager from the class table. This is the
			// single class field counted in BeginClassRegister.
			Utils.RegisterObject(L, objectTranslator, Utils.CLS_IDX, "UnderlyingSystemType", typeof(IxdeZo.Data.ChatRoomDataManager));
			Utils.EndClassRegister(typeof(IxdeZo.Data.ChatRoomDataManager), L, objectTranslator);
		}

		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		private static int __CreateInstance(IntPtr L)
		{
			// The translator is fetched before the try block, so only the constructor call and
			// Push are covered by the catch below.
			ObjectTranslator objectTranslator = ObjectTranslatorPool.Instance.Find(L);
			int result;
			try
			{
				// When Lua calls the class, the class table itself arrives as argument 1, so a
				// stack top of exactly 1 means no constructor arguments were given. The
				// parameterless constructor is the only one bridged. A call such as Manager(5)
				// gives a top of 2 and goes to the error branch.
				if (Lua.lua_gettop(L) == 1)
				{
					IxdeZo.Data.ChatRoomDataManager obj = new IxdeZo.Data.ChatRoomDataManager();
					// Push wraps the new manager as Lua userdata. Returning 1 makes that instance
					// the single result of the Lua call.
					objectTranslator.Push(L, obj);
					result = 1;
				}
				else
				{
					// luaL_error raises a Lua error in the calling script. Its int result is kept
					// only because the lua_CSFunction signature requires an int return.
					result = Lua.luaL_error(L, "invalid arguments to IxdeZo.Data.ChatRoomDataManager constructor!");
				}
			}
			catch (Exception e)
			{
				// String concatenation uses the exception's ToString, so the Lua error message
				// carries the exception type, its message and the C# stack trace. This lets the
				// failure surface as a Lua error that scripts or the host can catch.
				result = Lua.luaL_error(L, "c# exception:" + e);
			}
			return result;
		}

		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		private static int _m_LoadEmotions(IntPtr L)
		{
			// Shared shape of the _m_ bridges: the translator and the self lookup from slot 1 run
			// before the try, so the catch covers only argument reading and the manager call.
			ObjectTranslator objectTranslator = ObjectTranslatorPool.Instance.Find(L);
			IxdeZo.Data.ChatRoomDataManager chatRoomDataManager = (IxdeZo.Data.ChatRoomDataManager)objectTranslator.FastGetCSObj(L, 1);
			int result;
			try
			{
				chatRoomDataManager.LoadEmotions();
				// LoadEmotions returns nothing to Lua, so the bridge returns 0 and the Lua call
				// produces no values.
				result = 0;
			}
			catch (Exception e)
			{
				result = Lua.luaL_error(L, "c# exception:" + e);
			}
			return result;
		}

		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		private static int _m_GetEmotion(IntPtr L)
		{
			ObjectTranslator objectTranslator = ObjectTranslatorPool.Instance.Find(L);
			IxdeZo.Data.ChatRoomDataManager chatRoomDataManager = (IxdeZo.Data.ChatRoomDataManager)objectTranslator.FastGetCSObj(L, 1);
			int result;
			try
			{
				// lua_tostring turns a Lua number into its string form and gives null for nil or
				// for values that are neither strings nor numbers. GetEmotion can therefore
				// receive null when Lua passes nothing.
				string emojiText = Lua.lua_tostring(L, 2);
				UnityEngine.GameObject emotion = chatRoomDataManager.GetEmotion(emojiText);
				// Whatever GameObject GetEmotion returns is pushed as the single result. A null
				// reference reaches Lua as nil, which Lua code can test with a plain if check.
				objectTranslator.Push(L, emotion);
				result = 1;
			}
			catch (Exception e)
			{
				result = Lua.luaL_error(L, "c# exception:" + e);
			}
			return result;
		}

		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		private static int _m_InitEventListener(IntPtr L)
		{
			ObjectTranslator objectTranslator = ObjectTranslatorPool.Instance.Find(L);
			IxdeZo.Data.ChatRoomDataManager chatRoomDataManager = (IxdeZo.Data.ChatRoomDataManager)objectTranslator.FastGetCSObj(L, 1);
			int result;
			try
			{
				// No slot past 1 is read, so any extra arguments Lua passes to InitEventListener
				// are silently ignored rather than rejected.
				chatRoomDataManager.InitEventListener();
				result = 0;
			}
			catch (Exception e)
			{
				result = Lua.luaL_error(L, "c# exception:" + e);
			}
			return result;
		}

		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		private static int _m_GetRoomListDataFromServer(IntPtr L)
		{
			ObjectTranslator objectTranslator = ObjectTranslatorPool.Instance.Find(L);
			IxdeZo.Data.ChatRoomDataManager chatRoomDataManager = (IxdeZo.Data.ChatRoomDataManager)objectTranslator.FastGetCSObj(L, 1);
			int result;
			try
			{
				// Nothing is pushed back. Any data this call leaves on the manager can be seen
				// from Lua only through the registered getters.
				chatRoomDataManager.GetRoomListDataFromServer();
				result = 0;
			}
			catch (Exception e)
			{
				result = Lua.luaL_error(L, "c# exception:" + e);
			}
			return result;
		}

		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		private static int _m_SendAChatMessage(IntPtr L)
		{
			ObjectTranslator objectTranslator = ObjectTranslatorPool.Instance.Find(L);
			IxdeZo.Data.ChatRoomDataManager chatRoomDataManager = (IxdeZo.Data.ChatRoomDataManager)objectTranslator.FastGetCSObj(L, 1);
			int result;
			try
			{
				// GetObject converts slot 2 to a ChatLineData. If it hands back an object of
				// another type, the explicit cast throws InvalidCastException, which the catch
				// turns into a Lua error.
				IxdeZo.Data.ChatLineData data = (IxdeZo.Data.ChatLineData)objectTranslator.GetObject(L, 2, typeof(IxdeZo.Data.ChatLineData));
				chatRoomDataManager.SendAChatMessage(data);
				result = 0;
			}
			catch (Exception e)
			{
				result = Lua.luaL_error(L, "c# exception:" + e);
			}
			return result;
		}

		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		private static int _m_EnterARoom(IntPtr L)
		{
			ObjectTranslator objectTranslator = ObjectTranslatorPool.Instance.Find(L);
			IxdeZo.Data.ChatRoomDataManager chatRoomDataManager = (IxdeZo.Data.ChatRoomDataManager)objectTranslator.FastGetCSObj(L, 1);
			int result;
			try
			{
				// xlua_tointeger yields a 64-bit integer that is narrowed to int with no range
				// check. In C#'s default unchecked context 4294967297 becomes 1, and values above
				// int.MaxValue wrap to negatives. A value Lua cannot convert gives 0.
				int roomId = (int)Lua.xlua_tointeger(L, 2);
				chatRoomDataManager.EnterARoom(roomId);
				result = 0;
			}
			catch (Exception e)
			{
				result = Lua.luaL_error(L, "c# exception:" + e);
			}
			return result;
		}

		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		private static int _m_EnterGuildRoom(IntPtr L)
		{
			ObjectTranslator objectTranslator = ObjectTranslatorPool.Instance.Find(L);
			IxdeZo.Data.ChatRoomDataManager chatRoomDataManager = (IxdeZo.Data.ChatRoomDataManager)objectTranslator.FastGetCSObj(L, 1);
			int result;
			try
			{
				// No room id crosses from Lua here, unlike EnterARoom. The call takes only the
				// instance in slot 1.
				chatRoomDataManager.EnterGuildRoom();
				result = 0;
			}
			catch (Exception e)
			{
				result = Lua.luaL_error(L, "c# exception:" + e);
			}
			return result;
		}

		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		private static int _m_GetInitRoomChatCache(IntPtr L)
		{
			ObjectTranslator objectTranslator = ObjectTranslatorPool.Instance.Find(L);
			IxdeZo.Data.ChatRoomDataManager chatRoomDataManager = (IxdeZo.Data.ChatRoomDataManager)objectTranslator.FastGetCSObj(L, 1);
			int result;
			try
			{
				// Arguments are read strictly by slot: the id from slot 2, then the string from
				// slot 3. The bridge checks neither type, so a swapped call such as
				// mgr:GetInitRoomChatCache(text, 12) passes an id of 0 for non-numeric text and
				// the string "12".
				int chatRoomId = (int)Lua.xlua_tointeger(L, 2);
				string emojiText = Lua.lua_tostring(L, 3);
				chatRoomDataManager.GetInitRoomChatCache(chatRoomId, emojiText);
				result = 0;
			}
			catch (Exception e)
			{
				result = Lua.luaL_error(L, "c# exception:" + e);
			}
			return result;
		}

		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		private static int _m_GetNormalRoomChatCache(IntPtr L)
		{
			ObjectTranslator objectTranslator = ObjectTranslatorPool.Instance.Find(L);
			IxdeZo.Data.ChatRoomDataManager chatRoomDataManager = (IxdeZo.Data.ChatRoomDataManager)objectTranslator.FastGetCSObj(L, 1);
			int result;
			try
			{
				// Same int narrowing as EnterARoom. An id outside the int range wraps instead of
				// raising an error.
				int chatRoomId = (int)Lua.xlua_tointeger(L, 2);
				chatRoomDataManager.GetNormalRoomChatCache(chatRoomId);
				result = 0;
			}
			catch (Exception e)
			{
				result = Lua.luaL_error(L, "c# exception:" + e);
			}
			return result;
		}

		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		private static int _m_SendRedPack(IntPtr L)
		{
			ObjectTranslator objectTranslator = ObjectTranslatorPool.Instance.Find(L);
			IxdeZo.Data.ChatRoomDataManager chatRoomDataManager = (IxdeZo.Data.ChatRoomDataManager)objectTranslator.FastGetCSObj(L, 1);
			int result;
			try
			{
				// SendRedPack takes four arguments, read in the order words, count, sum and type
				// from slots 2 to 5. Both count and sum go through the unchecked long-to-int
				// narrowing.
				string redPackWords = Lua.lua_tostring(L, 2);
				int redPackCount = (int)Lua.xlua_tointeger(L, 3);
				int redPackSum = (int)Lua.xlua_tointeger(L, 4);
				IxdeZo.Data.RedPackTypeEnum redPackType;
				// The enum is read with the translator's typed Get into an out variable, so slot 5
				// must hold a value that the translator can convert to RedPackTypeEnum. A
				// conversion that throws is reported as a Lua error.
				objectTranslator.Get(L, 5, out redPackType);
				chatRoomDataManager.SendRedPack(redPackWords, redPackCount, redPackSum, redPackType);
				result = 0;
			}
			catch (Exception e)
			{
				result = Lua.luaL_error(L, "c# exception:" + e);
			}
			return result;
		}

		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		private static int _m_SendGuildRedPack(IntPtr L)
		{
			ObjectTranslator objectTranslator = ObjectTranslatorPool.Instance.Find(L);
			IxdeZo.Data.ChatRoomDataManager chatRoomDataManager = (IxdeZo.Data.ChatRoomDataManager)objectTranslator.FastGetCSObj(L, 1);
			int result;
			try
			{
				// Reads exactly the same slots in the same order as SendRedPack and differs only
				// in the manager method it calls. A change to one argument layout needs the same
				// change in the other.
				string redPackWords = Lua.lua_tostring(L, 2);
				int redPackCount = (int)Lua.xlua_tointeger(L, 3);
				int redPackSum = (int)Lua.xlua_tointeger(L, 4);
				IxdeZo.Data.RedPackTypeEnum redPackType;
				objectTranslator.Get(L, 5, out redPackType);
				chatRoomDataManager.SendGuildRedPack(redPackWords, redPackCount, redPackSum, redPackType);
				result = 0;
			}
			catch (Exception e)
			{
				result = Lua.luaL_error(L, "c# exception:" + e);
			}
			return result;
		}

		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		private static int _m_OpenRedPack(IntPtr L)
		{
			ObjectTranslator objectTranslator = ObjectTranslatorPool.Instance.Find(L);
			IxdeZo.Data.ChatRoomDataManager chatRoomDataManager = (IxdeZo.Data.ChatRoomDataManager)objectTranslator.FastGetCSObj(L, 1);
			int result;
			try
			{
				// The serial id is narrowed from Lua's integer to int the same way as the room
				// ids. Lua gets no result back from OpenRedPack.
				int serialId = (int)Lua.xlua_tointeger(L, 2);
				chatRoomDataManager.OpenRedPack(serialId);
				result = 0;
			}
			catch (Exception e)
			{
				result = Lua.luaL_error(L, "c# exception:" + e);
			}
			return result;
		}

		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		private static int _m_CheckRedPackRemain(IntPtr L)
		{
			ObjectTranslator objectTranslator = ObjectTranslatorPool.Instance.Find(L);
			IxdeZo.Data.ChatRoomDataManager chatRoomDataManager = (IxdeZo.Data.ChatRoomDataManager)objectTranslator.FastGetCSObj(L, 1);
			int result;
			try
			{
				// Takes only the instance. Whatever CheckRedPackRemain finds is not returned to
				// Lua by this bridge.
				chatRoomDataManager.CheckRedPackRemain();
				result = 0;
			}
			catch (Exception e)
			{
				result = Lua.luaL_error(L, "c# exception:" + e);
			}
			return result;
		}

		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		private static int _m_GetRedPackDiamond(IntPtr L)
		{
			ObjectTranslator objectTranslator = ObjectTranslatorPool.Instance.Find(L);
			IxdeZo.Data.ChatRoomDataManager chatRoomDataManager = (IxdeZo.Data.ChatRoomDataManager)objectTranslator.FastGetCSObj(L, 1);
			int result;
			try
			{
				// serialId comes from slot 2 and rank from slot 3, so Lua must call
				// mgr:GetRedPackDiamond(serial, rank) in that order. The bridge returns 0, so the
				// call gives Lua no value.
				int serialId = (int)Lua.xlua_tointeger(L, 2);
				int rank = (int)Lua.xlua_tointeger(L, 3);
				chatRoomDataManager.GetRedPackDiamond(serialId, rank);
				result = 0;
			}
			catch (Exception e)
			{
				result = Lua.luaL_error(L, "c# exception:" + e);
			}
			return result;
		}

		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		private static int _m_EnterRoomSuccess(IntPtr L)
		{
			ObjectTranslator objectTranslator = ObjectTranslatorPool.Instance.Find(L);
			IxdeZo.Data.ChatRoomDataManager chatRoomDataManager = (IxdeZo.Data.ChatRoomDataManager)objectTranslator.FastGetCSObj(L, 1);
			int result;
			try
			{
				// Takes only the instance and pushes nothing. Lua learns of any state change only
				// by reading fields such as CurrentRoomData or isInChatRoom afterwards.
				chatRoomDataManager.EnterRoomSuccess();
				result = 0;
			}
			catch (Exception e)
			{
				result = Lua.luaL_error(L, "c# exception:" + e);
			}
			return result;
		}

		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		private static int _m_ResetCurrentChatLineData(IntPtr L)
		{
			ObjectTranslator objectTranslator = ObjectTranslatorPool.Instance.Find(L);
			IxdeZo.Data.ChatRoomDataManager chatRoomDataManager = (IxdeZo.Data.ChatRoomDataManager)objectTranslator.FastGetCSObj(L, 1);
			int result;
			try
			{
				// Takes only the instance and returns no values to Lua.
				chatRoomDataManager.ResetCurrentChatLineData();
				result = 0;
			}
			catch (Exception e)
			{
				result = Lua.luaL_error(L, "c# exception:" + e);
			}
			return result;
		}

		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		private static int _m_AddANewChatLine(IntPtr L)
		{
			ObjectTranslator objectTranslator = ObjectTranslatorPool.Instance.Find(L);
			IxdeZo.Data.ChatRoomDataManager chatRoomDataManager = (IxdeZo.Data.ChatRoomDataManager)objectTranslator.FastGetCSObj(L, 1);
			int result;
			try
			{
				// The chat line in slot 2 must convert to a ChatLineData. A wrong type fails the
				// cast and becomes a Lua error before AddANewChatLine runs.
				IxdeZo.Data.ChatLineData data = (IxdeZo.Data.ChatLineData)objectTranslator.GetObject(L, 2, typeof(IxdeZo.Data.ChatLineData));
				chatRoomDataManager.AddANewChatLine(data);
				result = 0;
			}
			catch (Exception e)
			{
				result = Lua.luaL_error(L, "c# exception:" + e);
			}
			return result;
		}

		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		private static int _m_AddANewGuildChatLine(IntPtr L)
		{
			ObjectTranslator objectTranslator = ObjectTranslatorPool.Instance.Find(L);
			IxdeZo.Data.ChatRoomDataManager chatRoomDataManager = (IxdeZo.Data.ChatRoomDataManager)objectTranslator.FastGetCSObj(L, 1);
			int result;
			try
			{
				// Same conversion as AddANewChatLine. Only the target manager method differs.
				IxdeZo.Data.ChatLineData data = (IxdeZo.Data.ChatLineData)objectTranslator.GetObject(L, 2, typeof(IxdeZo.Data.ChatLineData));
				chatRoomDataManager.AddANewGuildChatLine(data);
				result = 0;
			}
			catch (Exception e)
			{
				result = Lua.luaL_error(L, "c# exception:" + e);
			}
			return result;
		}

		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		private static int _m_EnterAInitRoom(IntPtr L)
		{
			ObjectTranslator objectTranslator = ObjectTranslatorPool.Instance.Find(L);
			IxdeZo.Data.ChatRoomDataManager chatRoomDataManager = (IxdeZo.Data.ChatRoomDataManager)objectTranslator.FastGetCSObj(L, 1);
			int result;
			try
			{
				// Takes only the instance. Any state EnterAInitRoom changes is visible to Lua only
				// through the field getters.
				chatRoomDataManager.EnterAInitRoom();
				result = 0;
			}
			catch (Exception e)
			{
				result = Lua.luaL_error(L, "c# exception:" + e);
			}
			return result;
		}

		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		private static int _m_ResetChatRoomData(IntPtr L)
		{
			ObjectTranslator objectTranslator = ObjectTranslatorPool.Instance.Find(L);
			IxdeZo.Data.ChatRoomDataManager chatRoomDataManager = (IxdeZo.Data.ChatRoomDataManager)objectTranslator.FastGetCSObj(L, 1);
			int result;
			try
			{
				// Takes only the instance and returns nothing.
				chatRoomDataManager.ResetChatRoomData();
				result = 0;
			}
			catch (Exception e)
			{
				result = Lua.luaL_error(L, "c# exception:" + e);
			}
			return result;
		}

		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		private static int _m_SaveGuildChatLastTime(IntPtr L)
		{
			ObjectTranslator objectTranslator = ObjectTranslatorPool.Instance.Find(L);
			IxdeZo.Data.ChatRoomDataManager chatRoomDataManager = (IxdeZo.Data.ChatRoomDataManager)objectTranslator.FastGetCSObj(L, 1);
			int result;
			try
			{
				// Takes no time argument from Lua. The value involved lives in the manager's
				// GuildChatLastTime field, which Lua can also read and write directly through the
				// getter and setter below.
				chatRoomDataManager.SaveGuildChatLastTime();
				result = 0;
			}
			catch (Exception e)
			{
				result = Lua.luaL_error(L, "c# exception:" + e);
			}
			return result;
		}

		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		private static int _m_LoadGuildChatLastTime(IntPtr L)
		{
			ObjectTranslator objectTranslator = ObjectTranslatorPool.Instance.Find(L);
			IxdeZo.Data.ChatRoomDataManager chatRoomDataManager = (IxdeZo.Data.ChatRoomDataManager)objectTranslator.FastGetCSObj(L, 1);
			int result;
			try
			{
				// Takes only the instance. Afterwards Lua can read the field through the
				// GuildChatLastTime getter.
				chatRoomDataManager.LoadGuildChatLastTime();
				result = 0;
			}
			catch (Exception e)
			{
				result = Lua.luaL_error(L, "c# exception:" + e);
			}
			return result;
		}

		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		private static int _m_LoadBlackList(IntPtr L)
		{
			ObjectTranslator objectTranslator = ObjectTranslatorPool.Instance.Find(L);
			IxdeZo.Data.ChatRoomDataManager chatRoomDataManager = (IxdeZo.Data.ChatRoomDataManager)objectTranslator.FastGetCSObj(L, 1);
			int result;
			try
			{
				// Takes only the instance and returns nothing.
				chatRoomDataManager.LoadBlackList();
				result = 0;
			}
			catch (Exception e)
			{
				result = Lua.luaL_error(L, "c# exception:" + e);
			}
			return result;
		}

		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		private static int _m_AddToBlackList(IntPtr L)
		{
			ObjectTranslator objectTranslator = ObjectTranslatorPool.Instance.Find(L);
			IxdeZo.Data.ChatRoomDataManager chatRoomDataManager = (IxdeZo.Data.ChatRoomDataManager)objectTranslator.FastGetCSObj(L, 1);
			int result;
			try
			{
				// mUID and mName are read as strings. An integer uid such as 4521 passed from Lua
				// arrives as "4521", and nil arrives as null.
				string mUID = Lua.lua_tostring(L, 2);
				string mName = Lua.lua_tostring(L, 3);
				IxdeZo.Data.HeroType mType;
				// HeroType is read with the translator's typed Get from slot 4. Slot 4 must hold
				// something the translator converts to that enum, or the call fails as a Lua
				// error.
				objectTranslator.Get(L, 4, out mType);
				chatRoomDataManager.AddToBlackList(mUID, mName, mType);
				result = 0;
			}
			catch (Exception e)
			{
				result = Lua.luaL_error(L, "c# exception:" + e);
			}
			return result;
		}

		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		private static int _m_DeleteFromBlackList(IntPtr L)
		{
			ObjectTranslator objectTranslator = ObjectTranslatorPool.Instance.Find(L);
			IxdeZo.Data.ChatRoomDataManager chatRoomDataManager = (IxdeZo.Data.ChatRoomDataManager)objectTranslator.FastGetCSObj(L, 1);
			int result;
			try
			{
				// Only the uid string from slot 2 is passed. Name and type are not part of this
				// call.
				string mUID = Lua.lua_tostring(L, 2);
				chatRoomDataManager.DeleteFromBlackList(mUID);
				result = 0;
			}
			catch (Exception e)
			{
				result = Lua.luaL_error(L, "c# exception:" + e);
			}
			return result;
		}

		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		private static int _m_SaveBlackListData(IntPtr L)
		{
			ObjectTranslator objectTranslator = ObjectTranslatorPool.Instance.Find(L);
			IxdeZo.Data.ChatRoomDataManager chatRoomDataManager = (IxdeZo.Data.ChatRoomDataManager)objectTranslator.FastGetCSObj(L, 1);
			int result;
			try
			{
				// Takes only the instance and returns nothing.
				chatRoomDataManager.SaveBlackListData();
				result = 0;
			}
			catch (Exception e)
			{
				result = Lua.luaL_error(L, "c# exception:" + e);
			}
			return result;
		}

		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		private static int _m_LoadBlackListFromServer(IntPtr L)
		{
			ObjectTranslator objectTranslator = ObjectTranslatorPool.Instance.Find(L);
			IxdeZo.Data.ChatRoomDataManager chatRoomDataManager = (IxdeZo.Data.ChatRoomDataManager)objectTranslator.FastGetCSObj(L, 1);
			int result;
			try
			{
				// Slot 2 must resolve to a LitJson.JsonData object. The cast fails, and a Lua
				// error follows, when GetObject returns another type.
				LitJson.JsonData blackListData = (LitJson.JsonData)objectTranslator.GetObject(L, 2, typeof(LitJson.JsonData));
				chatRoomDataManager.LoadBlackListFromServer(blackListData);
				result = 0;
			}
			catch (Exception e)
			{
				result = Lua.luaL_error(L, "c# exception:" + e);
			}
			return result;
		}

		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		private static int _m_CountEmotion(IntPtr L)
		{
			ObjectTranslator objectTranslator = ObjectTranslatorPool.Instance.Find(L);
			IxdeZo.Data.ChatRoomDataManager chatRoomDataManager = (IxdeZo.Data.ChatRoomDataManager)objectTranslator.FastGetCSObj(L, 1);
			int result;
			try
			{
				string emotionText = Lua.lua_tostring(L, 2);
				// One of only two method bridges that return a value, the other being GetEmotion.
				// The int count is pushed as a Lua integer and 1 is returned so that Lua receives
				// it.
				int emotionCount = chatRoomDataManager.CountEmotion(emotionText);
				Lua.xlua_pushinteger(L, emotionCount);
				result = 1;
			}
			catch (Exception e)
			{
				result = Lua.luaL_error(L, "c# exception:" + e);
			}
			return result;
		}

		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		private static int _m_InitNewHeroData(IntPtr L)
		{
			ObjectTranslator objectTranslator = ObjectTranslatorPool.Instance.Find(L);
			IxdeZo.Data.ChatRoomDataManager chatRoomDataManager = (IxdeZo.Data.ChatRoomDataManager)objectTranslator.FastGetCSObj(L, 1);
			int result;
			try
			{
				// Takes only the instance and returns nothing.
				chatRoomDataManager.InitNewHeroData();
				result = 0;
			}
			catch (Exception e)
			{
				result = Lua.luaL_error(L, "c# exception:" + e);
			}
			return result;
		}

		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		private static int _g_get_EmotionCacheList(IntPtr L)
		{
			// Shared shape of the _g_get_ bridges: unlike the method bridges, the self lookup sits
			// inside the try, so a failure there also becomes a Lua error. Each getter pushes
			// exactly one value and returns 1.
			ObjectTranslator objectTranslator = ObjectTranslatorPool.Instance.Find(L);
			int result;
			try
			{
				IxdeZo.Data.ChatRoomDataManager chatRoomDataManager = (IxdeZo.Data.ChatRoomDataManager)objectTranslator.FastGetCSObj(L, 1);
				// Push hands Lua the List<GameObject> held by the manager as userdata, not a
				// copied Lua table. Element changes made through it from Lua act on the manager's
				// own list.
				objectTranslator.Push(L, chatRoomDataManager.EmotionCacheList);
				result = 1;
			}
			catch (Exception e)
			{
				result = Lua.luaL_error(L, "c# exception:" + e);
			}
			return result;
		}

		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		private static int _g_get_CurrentChatLineDataList(IntPtr L)
		{
			ObjectTranslator objectTranslator = ObjectTranslatorPool.Instance.Find(L);
			int result;
			try
			{
				IxdeZo.Data.ChatRoomDataManager chatRoomDataManager = (IxdeZo.Data.ChatRoomDataManager)objectTranslator.FastGetCSObj(L, 1);
				// According to its setter this is a List<ChatLineData>, the same element type as
				// CurrentGuildChatLineDataList, CachedChatMsgList and RedPackResultList.
				objectTranslator.Push(L, chatRoomDataManager.CurrentChatLineDataList);
				result = 1;
			}
			catch (Exception e)
			{
				result = Lua.luaL_error(L, "c# exception:" + e);
			}
			return result;
		}

		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		private static int _g_get_CurrentGuildChatLineDataList(IntPtr L)
		{
			ObjectTranslator objectTranslator = ObjectTranslatorPool.Instance.Find(L);
			int result;
			try
			{
				IxdeZo.Data.ChatRoomDataManager chatRoomDataManager = (IxdeZo.Data.ChatRoomDataManager)objectTranslator.FastGetCSObj(L, 1);
				// Lua receives the guild list object itself. Indexing and counting follow the C#
				// List API rather than Lua table syntax.
				objectTranslator.Push(L, chatRoomDataManager.CurrentGuildChatLineDataList);
				result = 1;
			}
			catch (Exception e)
			{
				result = Lua.luaL_error(L, "c# exception:" + e);
			}
			return result;
		}

		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		private static int _g_get_CurrentChatRoomDataList(IntPtr L)
		{
			ObjectTranslator objectTranslator = ObjectTranslatorPool.Instance.Find(L);
			int result;
			try
			{
				IxdeZo.Data.ChatRoomDataManager chatRoomDataManager = (IxdeZo.Data.ChatRoomDataManager)objectTranslator.FastGetCSObj(L, 1);
				// According to its setter this is a List<ChatRoomData>.
				objectTranslator.Push(L, chatRoomDataManager.CurrentChatRoomDataList);
				result = 1;
			}
			catch (Exception e)
			{
				result = Lua.luaL_error(L, "c# exception:" + e);
			}
			return result;
		}

		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		private static int _g_get_CurrentRoomData(IntPtr L)
		{
			ObjectTranslator objectTranslator = ObjectTranslatorPool.Instance.Find(L);
			int result;
			try
			{
				IxdeZo.Data.ChatRoomDataManager chatRoomDataManager = (IxdeZo.Data.ChatRoomDataManager)objectTranslator.FastGetCSObj(L, 1);
				// Pushes the current ChatRoomData object. A null reference reaches Lua as nil.
				objectTranslator.Push(L, chatRoomDataManager.CurrentRoomData);
				result = 1;
			}
			catch (Exception e)
			{
				result = Lua.luaL_error(L, "c# exception:" + e);
			}
			return result;
		}

		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		private static int _g_get_isInChatRoom(IntPtr L)
		{
			ObjectTranslator objectTranslator = ObjectTranslatorPool.Instance.Find(L);
			int result;
			try
			{
				IxdeZo.Data.ChatRoomDataManager chatRoomDataManager = (IxdeZo.Data.ChatRoomDataManager)objectTranslator.FastGetCSObj(L, 1);
				// The C# bool maps directly to a Lua boolean, so Lua sees true or false and never
				// a number.
				Lua.lua_pushboolean(L, chatRoomDataManager.isInChatRoom);
				result = 1;
			}
			catch (Exception e)
			{
				result = Lua.luaL_error(L, "c# exception:" + e);
			}
			return result;
		}

		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		private static int _g_get_isInGuildRoom(IntPtr L)
		{
			ObjectTranslator objectTranslator = ObjectTranslatorPool.Instance.Find(L);
			int result;
			try
			{
				IxdeZo.Data.ChatRoomDataManager chatRoomDataManager = (IxdeZo.Data.ChatRoomDataManager)objectTranslator.FastGetCSObj(L, 1);
				// Same direct bool mapping as isInChatRoom.
				Lua.lua_pushboolean(L, chatRoomDataManager.isInGuildRoom);
				result = 1;
			}
			catch (Exception e)
			{
				result = Lua.luaL_error(L, "c# exception:" + e);
			}
			return result;
		}

		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		private static int _g_get_waitingRoomData(IntPtr L)
		{
			ObjectTranslator objectTranslator = ObjectTranslatorPool.Instance.Find(L);
			int result;
			try
			{
				IxdeZo.Data.ChatRoomDataManager chatRoomDataManager = (IxdeZo.Data.ChatRoomDataManager)objectTranslator.FastGetCSObj(L, 1);
				// Holds the same ChatRoomData type as CurrentRoomData, as the two setters show.
				objectTranslator.Push(L, chatRoomDataManager.waitingRoomData);
				result = 1;
			}
			catch (Exception e)
			{
				result = Lua.luaL_error(L, "c# exception:" + e);
			}
			return result;
		}

		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		private static int _g_get_CachedChatMsgList(IntPtr L)
		{
			ObjectTranslator objectTranslator = ObjectTranslatorPool.Instance.Find(L);
			int result;
			try
			{
				IxdeZo.Data.ChatRoomDataManager chatRoomDataManager = (IxdeZo.Data.ChatRoomDataManager)objectTranslator.FastGetCSObj(L, 1);
				// Lua receives the manager's List<ChatLineData> object, not a copy.
				objectTranslator.Push(L, chatRoomDataManager.CachedChatMsgList);
				result = 1;
			}
			catch (Exception e)
			{
				result = Lua.luaL_error(L, "c# exception:" + e);
			}
			return result;
		}

		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		private static int _g_get_GuildChatLastTime(IntPtr L)
		{
			ObjectTranslator objectTranslator = ObjectTranslatorPool.Instance.Find(L);
			int result;
			try
			{
				IxdeZo.Data.ChatRoomDataManager chatRoomDataManager = (IxdeZo.Data.ChatRoomDataManager)objectTranslator.FastGetCSObj(L, 1);
				// Lua has no native date type, so the DateTime value goes through the translator's
				// Push and arrives as a userdata value.
				objectTranslator.Push(L, chatRoomDataManager.GuildChatLastTime);
				result = 1;
			}
			catch (Exception e)
			{
				result = Lua.luaL_error(L, "c# exception:" + e);
			}
			return result;
		}

		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		private static int _g_get_EmotionTopThreshold(IntPtr L)
		{
			ObjectTranslator objectTranslator = ObjectTranslatorPool.Instance.Find(L);
			int result;
			try
			{
				IxdeZo.Data.ChatRoomDataManager chatRoomDataManager = (IxdeZo.Data.ChatRoomDataManager)objectTranslator.FastGetCSObj(L, 1);
				// The float is widened to double for lua_pushnumber. A stored 0.1f therefore
				// reaches Lua as 0.100000001490116..., not 0.1, so exact equality tests in Lua
				// against decimal literals can fail.
				Lua.lua_pushnumber(L, (double)chatRoomDataManager.EmotionTopThreshold);
				result = 1;
			}
			catch (Exception e)
			{
				result = Lua.luaL_error(L, "c# exception:" + e);
			}
			return result;
		}

		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		private static int _g_get_EmotionBottomThreshold(IntPtr L)
		{
			ObjectTranslator objectTranslator = ObjectTranslatorPool.Instance.Find(L);
			int result;
			try
			{
				IxdeZo.Data.ChatRoomDataManager chatRoomDataManager = (IxdeZo.Data.ChatRoomDataManager)objectTranslator.FastGetCSObj(L, 1);
				// Same float-to-double widening as EmotionTopThreshold.
				Lua.lua_pushnumber(L, (double)chatRoomDataManager.EmotionBottomThreshold);
				result = 1;
			}
			catch (Exception e)
			{
				result = Lua.luaL_error(L, "c# exception:" + e);
			}
			return result;
		}

		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		private static int _g_get_waitingPack(IntPtr L)
		{
			ObjectTranslator objectTranslator = ObjectTranslatorPool.Instance.Find(L);
			int result;
			try
			{
				IxdeZo.Data.ChatRoomDataManager chatRoomDataManager = (IxdeZo.Data.ChatRoomDataManager)objectTranslator.FastGetCSObj(L, 1);
				// The field is a LuckyPackState, as the setter's cast shows. Push gives Lua the
				// object held by the manager.
				objectTranslator.Push(L, chatRoomDataManager.waitingPack);
				result = 1;
			}
			catch (Exception e)
			{
				result = Lua.luaL_error(L, "c# exception:" + e);
			}
			return result;
		}

		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		private static int _g_get_RedPackResultList(IntPtr L)
		{
			ObjectTranslator objectTranslator = ObjectTranslatorPool.Instance.Find(L);
			int result;
			try
			{
				IxdeZo.Data.ChatRoomDataManager chatRoomDataManager = (IxdeZo.Data.ChatRoomDataManager)objectTranslator.FastGetCSObj(L, 1);
				// Holds ChatLineData entries, as the setter's list type shows.
				objectTranslator.Push(L, chatRoomDataManager.RedPackResultList);
				result = 1;
			}
			catch (Exception e)
			{
				result = Lua.luaL_error(L, "c# exception:" + e);
			}
			return result;
		}

		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		private static int _g_get_MyBlackList(IntPtr L)
		{
			ObjectTranslator objectTranslator = ObjectTranslatorPool.Instance.Find(L);
			int result;
			try
			{
				IxdeZo.Data.ChatRoomDataManager chatRoomDataManager = (IxdeZo.Data.ChatRoomDataManager)objectTranslator.FastGetCSObj(L, 1);
				// Holds BannedUserInfo entries, as the setter's type shows. Lua works on the C#
				// list itself.
				objectTranslator.Push(L, chatRoomDataManager.MyBlackList);
				result = 1;
			}
			catch (Exception e)
			{
				result = Lua.luaL_error(L, "c# exception:" + e);
			}
			return result;
		}

		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		private static int _g_get_p2chatline(IntPtr L)
		{
			ObjectTranslator objectTranslator = ObjectTranslatorPool.Instance.Find(L);
			int result;
			try
			{
				IxdeZo.Data.ChatRoomDataManager chatRoomDataManager = (IxdeZo.Data.ChatRoomDataManager)objectTranslator.FastGetCSObj(L, 1);
				// Goes out as a Lua string value. Lua strings cannot be changed in place, so
				// changing p2chatline from Lua always goes through the setter below.
				Lua.lua_pushstring(L, chatRoomDataManager.p2chatline);
				result = 1;
			}
			catch (Exception e)
			{
				result = Lua.luaL_error(L, "c# exception:" + e);
			}
			return result;
		}

		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		private static int _g_get_p1chatline(IntPtr L)
		{
			ObjectTranslator objectTranslator = ObjectTranslatorPool.Instance.Find(L);
			int result;
			try
			{
				IxdeZo.Data.ChatRoomDataManager chatRoomDataManager = (IxdeZo.Data.ChatRoomDataManager)objectTranslator.FastGetCSObj(L, 1);
				// Same string push as p2chatline.
				Lua.lua_pushstring(L, chatRoomDataManager.p1chatline);
				result = 1;
			}
			catch (Exception e)
			{
				result = Lua.luaL_error(L, "c# exception:" + e);
			}
			return result;
		}

		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		private static int _s_set_EmotionCacheList(IntPtr L)
		{
			// Shared shape of the _s_set_ bridges: the new value is in slot 2 and is stored in the
			// field with no validation. Each setter returns 0 because an assignment produces no
			// Lua values.
			ObjectTranslator objectTranslator = ObjectTranslatorPool.Instance.Find(L);
			int result;
			try
			{
				IxdeZo.Data.ChatRoomDataManager chatRoomDataManager = (IxdeZo.Data.ChatRoomDataManager)objectTranslator.FastGetCSObj(L, 1);
                // The assignment replaces the manager's list reference with the object from slot
                // 2. It does not copy elements into the existing list, so other holders of the old
                // list keep the old one.
                chatRoomDataManager.EmotionCacheList = (System.Collections.Generic.List<UnityEngine.GameObject>)objectTranslator.GetObject(L, 2, typeof(System.Collections.Generic.List<UnityEngine.GameObject>));
				result = 0;
			}
			catch (Exception e)
			{
				result = Lua.luaL_error(L, "c# exception:" + e);
			}
			return result;
		}

		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		private static int _s_set_CurrentChatLineDataList(IntPtr L)
		{
			ObjectTranslator objectTranslator = ObjectTranslatorPool.Instance.Find(L);
			int result;
			try
			{
				IxdeZo.Data.ChatRoomDataManager chatRoomDataManager = (IxdeZo.Data.ChatRoomDataManager)objectTranslator.FastGetCSObj(L, 1);
                // Takes a List<ChatLineData>. Any object of another type fails the cast and the
                // field keeps its old value, because the assignment never happens.
                chatRoomDataManager.CurrentChatLineDataList = (System.Collections.Generic.List<IxdeZo.Data.ChatLineData>)objectTranslator.GetObject(L, 2, typeof(System.Collections.Generic.List<IxdeZo.Data.ChatLineData>));
				result = 0;
			}
			catch (Exception e)
			{
				result = Lua.luaL_error(L, "c# exception:" + e);
			}
			return result;
		}

		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		private static int _s_set_CurrentGuildChatLineDataList(IntPtr L)
		{
			ObjectTranslator objectTranslator = ObjectTranslatorPool.Instance.Find(L);
			int result;
			try
			{
				IxdeZo.Data.ChatRoomDataManager chatRoomDataManager = (IxdeZo.Data.ChatRoomDataManager)objectTranslator.FastGetCSObj(L, 1);
                // Same reference replacement as the other list setters. The new list is used from
                // then on.
                chatRoomDataManager.CurrentGuildChatLineDataList = (System.Collections.Generic.List<IxdeZo.Data.ChatLineData>)objectTranslator.GetObject(L, 2, typeof(System.Collections.Generic.List<IxdeZo.Data.ChatLineData>));
				result = 0;
			}
			catch (Exception e)
			{
				result = Lua.luaL_error(L, "c# exception:" + e);
			}
			return result;
		}

		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		private static int _s_set_CurrentChatRoomDataList(IntPtr L)
		{
			ObjectTranslator objectTranslator = ObjectTranslatorPool.Instance.Find(L);
			int result;
			try
			{
				IxdeZo.Data.ChatRoomDataManager chatRoomDataManager = (IxdeZo.Data.ChatRoomDataManager)objectTranslator.FastGetCSObj(L, 1);
                // Takes a List<ChatRoomData>, the element type also used by CurrentRoomData and
                // waitingRoomData.
                chatRoomDataManager.CurrentChatRoomDataList = (System.Collections.Generic.List<IxdeZo.Data.ChatRoomData>)objectTranslator.GetObject(L, 2, typeof(System.Collections.Generic.List<IxdeZo.Data.ChatRoomData>));
				result = 0;
			}
			catch (Exception e)
			{
				result = Lua.luaL_error(L, "c# exception:" + e);
			}
			return result;
		}

		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		private static int _s_set_CurrentRoomData(IntPtr L)
		{
			ObjectTranslator objectTranslator = ObjectTranslatorPool.Instance.Find(L);
			int result;
			try
			{
				IxdeZo.Data.ChatRoomDataManager chatRoomDataManager = (IxdeZo.Data.ChatRoomDataManager)objectTranslator.FastGetCSObj(L, 1);
                // Replaces the current room reference with the ChatRoomData from slot 2.
                chatRoomDataManager.CurrentRoomData = (IxdeZo.Data.ChatRoomData)objectTranslator.GetObject(L, 2, typeof(IxdeZo.Data.ChatRoomData));
				result = 0;
			}
			catch (Exception e)
			{
				result = Lua.luaL_error(L, "c# exception:" + e);
			}
			return result;
		}

		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		private static int _s_set_isInChatRoom(IntPtr L)
		{
			ObjectTranslator objectTranslator = ObjectTranslatorPool.Instance.Find(L);
			int result;
			try
			{
				IxdeZo.Data.ChatRoomDataManager chatRoomDataManager = (IxdeZo.Data.ChatRoomDataManager)objectTranslator.FastGetCSObj(L, 1);
				// lua_toboolean treats every value except nil and false as true. Assigning 0 or an
				// empty string from Lua therefore sets isInChatRoom to true.
				chatRoomDataManager.isInChatRoom = Lua.lua_toboolean(L, 2);
				result = 0;
			}
			catch (Exception e)
			{
				result = Lua.luaL_error(L, "c# exception:" + e);
			}
			return result;
		}

		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		private static int _s_set_isInGuildRoom(IntPtr L)
		{
			ObjectTranslator objectTranslator = ObjectTranslatorPool.Instance.Find(L);
			int result;
			try
			{
				IxdeZo.Data.ChatRoomDataManager chatRoomDataManager = (IxdeZo.Data.ChatRoomDataManager)objectTranslator.FastGetCSObj(L, 1);
				// Same truthiness rule as isInChatRoom, e.g. mgr.isInGuildRoom = 0 stores true.
				chatRoomDataManager.isInGuildRoom = Lua.lua_toboolean(L, 2);
				result = 0;
			}
			catch (Exception e)
			{
				result = Lua.luaL_error(L, "c# exception:" + e);
			}
			return result;
		}

		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		private static int _s_set_waitingRoomData(IntPtr L)
		{
			ObjectTranslator objectTranslator = ObjectTranslatorPool.Instance.Find(L);
			int result;
			try
			{
				IxdeZo.Data.ChatRoomDataManager chatRoomDataManager = (IxdeZo.Data.ChatRoomDataManager)objectTranslator.FastGetCSObj(L, 1);
                // Takes the same ChatRoomData type as CurrentRoomData.
                chatRoomDataManager.waitingRoomData = (IxdeZo.Data.ChatRoomData)objectTranslator.GetObject(L, 2, typeof(IxdeZo.Data.ChatRoomData));
				result = 0;
			}
			catch (Exception e)
			{
				result = Lua.luaL_error(L, "c# exception:" + e);
			}
			return result;
		}

		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		private static int _s_set_CachedChatMsgList(IntPtr L)
		{
			ObjectTranslator objectTranslator = ObjectTranslatorPool.Instance.Find(L);
			int result;
			try
			{
				IxdeZo.Data.ChatRoomDataManager chatRoomDataManager = (IxdeZo.Data.ChatRoomDataManager)objectTranslator.FastGetCSObj(L, 1);
                // Replaces the cached message list reference with the list from slot 2.
                chatRoomDataManager.CachedChatMsgList = (System.Collections.Generic.List<IxdeZo.Data.ChatLineData>)objectTranslator.GetObject(L, 2, typeof(System.Collections.Generic.List<IxdeZo.Data.ChatLineData>));
				result = 0;
			}
			catch (Exception e)
			{
				result = Lua.luaL_error(L, "c# exception:" + e);
			}
			return result;
		}

		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		private static int _s_set_GuildChatLastTime(IntPtr L)
		{
			ObjectTranslator objectTranslator = ObjectTranslatorPool.Instance.Find(L);
			int result;
			try
			{
				IxdeZo.Data.ChatRoomDataManager chatRoomDataManager = (IxdeZo.Data.ChatRoomDataManager)objectTranslator.FastGetCSObj(L, 1);
				DateTime guildChatLastTime;
				// The typed Get fills the local from slot 2. The field is written only after Get
				// returns, so a conversion that throws leaves the previous time in place.
				objectTranslator.Get(L, 2, out guildChatLastTime);
				chatRoomDataManager.GuildChatLastTime = guildChatLastTime;
				result = 0;
			}
			catch (Exception e)
			{
				result = Lua.luaL_error(L, "c# exception:" + e);
			}
			return result;
		}

		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		private static int _s_set_EmotionTopThreshold(IntPtr L)
		{
			ObjectTranslator objectTranslator = ObjectTranslatorPool.Instance.Find(L);
			int result;
			try
			{
				IxdeZo.Data.ChatRoomDataManager chatRoomDataManager = (IxdeZo.Data.ChatRoomDataManager)objectTranslator.FastGetCSObj(L, 1);
				// lua_tonumber returns a double that is narrowed to float. 0.3 from Lua is stored
				// as 0.300000011920929..., and a value Lua cannot convert to a number gives 0.
				chatRoomDataManager.EmotionTopThreshold = (float)Lua.lua_tonumber(L, 2);
				result = 0;
			}
			catch (Exception e)
			{
				result = Lua.luaL_error(L, "c# exception:" + e);
			}
			return result;
		}

		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		private static int _s_set_EmotionBottomThreshold(IntPtr L)
		{
			ObjectTranslator objectTranslator = ObjectTranslatorPool.Instance.Find(L);
			int result;
			try
			{
				IxdeZo.Data.ChatRoomDataManager chatRoomDataManager = (IxdeZo.Data.ChatRoomDataManager)objectTranslator.FastGetCSObj(L, 1);
				// Same double-to-float narrowing as EmotionTopThreshold, e.g. 0.3 is stored as
				// 0.300000011920929....
				chatRoomDataManager.EmotionBottomThreshold = (float)Lua.lua_tonumber(L, 2);
				result = 0;
			}
			catch (Exception e)
			{
				result = Lua.luaL_error(L, "c# exception:" + e);
			}
			return result;
		}

		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		private static int _s_set_waitingPack(IntPtr L)
		{
			ObjectTranslator objectTranslator = ObjectTranslatorPool.Instance.Find(L);
			int result;
			try
			{
				IxdeZo.Data.ChatRoomDataManager chatRoomDataManager = (IxdeZo.Data.ChatRoomDataManager)objectTranslator.FastGetCSObj(L, 1);
                // The slot 2 object must be a LuckyPackState, or the cast throws and becomes a Lua
                // error.
                chatRoomDataManager.waitingPack = (IxdeZo.Data.LuckyPackState)objectTranslator.GetObject(L, 2, typeof(IxdeZo.Data.LuckyPackState));
				result = 0;
			}
			catch (Exception e)
			{
				result = Lua.luaL_error(L, "c# exception:" + e);
			}
			return result;
		}

		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		private static int _s_set_RedPackResultList(IntPtr L)
		{
			ObjectTranslator objectTranslator = ObjectTranslatorPool.Instance.Find(L);
			int result;
			try
			{
				IxdeZo.Data.ChatRoomDataManager chatRoomDataManager = (IxdeZo.Data.ChatRoomDataManager)objectTranslator.FastGetCSObj(L, 1);
                // Takes a List<ChatLineData>, the same element type as the chat line lists.
                chatRoomDataManager.RedPackResultList = (System.Collections.Generic.List<IxdeZo.Data.ChatLineData>)objectTranslator.GetObject(L, 2, typeof(System.Collections.Generic.List<IxdeZo.Data.ChatLineData>));
				result = 0;
			}
			catch (Exception e)
			{
				result = Lua.luaL_error(L, "c# exception:" + e);
			}
			return result;
		}

		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		private static int _s_set_MyBlackList(IntPtr L)
		{
			ObjectTranslator objectTranslator = ObjectTranslatorPool.Instance.Find(L);
			int result;
			try
			{
				IxdeZo.Data.ChatRoomDataManager chatRoomDataManager = (IxdeZo.Data.ChatRoomDataManager)objectTranslator.FastGetCSObj(L, 1);
                // Takes a List<BannedUserInfo>. This replaces the whole black list reference
                // rather than adding or removing single entries.
                chatRoomDataManager.MyBlackList = (System.Collections.Generic.List<IxdeZo.Data.BannedUserInfo>)objectTranslator.GetObject(L, 2, typeof(System.Collections.Generic.List<IxdeZo.Data.BannedUserInfo>));
				result = 0;
			}
			catch (Exception e)
			{
				result = Lua.luaL_error(L, "c# exception:" + e);
			}
			return result;
		}

		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		private static int _s_set_p2chatline(IntPtr L)
		{
			ObjectTranslator objectTranslator = ObjectTranslatorPool.Instance.Find(L);
			int result;
			try
			{
				IxdeZo.Data.ChatRoomDataManager chatRoomDataManager = (IxdeZo.Data.ChatRoomDataManager)objectTranslator.FastGetCSObj(L, 1);
				// lua_tostring stores a number's string form and null for nil. mgr.p2chatline = 42
				// stores "42", and mgr.p2chatline = nil stores null.
				chatRoomDataManager.p2chatline = Lua.lua_tostring(L, 2);
				result = 0;
			}
			catch (Exception e)
			{
				result = Lua.luaL_error(L, "c# exception:" + e);
			}
			return result;
		}

		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		private static int _s_set_p1chatline(IntPtr L)
		{
			ObjectTranslator objectTranslator = ObjectTranslatorPool.Instance.Find(L);
			int result;
			try
			{
				IxdeZo.Data.ChatRoomDataManager chatRoomDataManager = (IxdeZo.Data.ChatRoomDataManager)objectTranslator.FastGetCSObj(L, 1);
				// Same conversion as p2chatline, so assigning nil from Lua stores null in
				// p1chatline.
				chatRoomDataManager.p1chatline = Lua.lua_tostring(L, 2);
				result = 0;
			}
			catch (Exception e)
			{
				result = Lua.luaL_error(L, "c# exception:" + e);
			}
			return result;
		}
	}
}
