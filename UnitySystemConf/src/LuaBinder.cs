/*
 * Hands a native Lua state pointer, L, to the Register method of each listed wrapper class in
 * turn, in a fixed alphabetical order.
 */
using LuaInterface;
using System;
using UnityEngine;

public static class LuaBinder
{
	/// <summary>
	/// The same pointer reaches every Register call, so all these classes end up registered on one
	/// Lua state.
	/// </summary>
	public static void Bind(IntPtr L, string type = null)
	{
		AppConstWrap.Register(L);
		BaseUnitAIWrap.Register(L);
		BehaviourWrap.Register(L);
		CombEffectWrap.Register(L);
		ComponentWrap.Register(L);
		EmenyTeamAIWrap.Register(L);
		GameObjectWrap.Register(L);
		HashtableWrap.Register(L);
		HeroPropertyWrap.Register(L);
		LuaGameMainWrap.Register(L);
		MonoBehaviourWrap.Register(L);
		ObjectOptionWrap.Register(L);
		PlayerTeamAIWrap.Register(L);
		StoryLineLuaWrap.Register(L);
		TimeWrap.Register(L);
		TransformWrap.Register(L);
		TypeWrap.Register(L);
		UIEventListenerWrap.Register(L);
		UnitySystemConf_BaseUnitAIBaseWrap.Register(L);
		UtilWrap.Register(L);
		Vector2Wrap.Register(L);
		Vector3Wrap.Register(L);
	}
}
