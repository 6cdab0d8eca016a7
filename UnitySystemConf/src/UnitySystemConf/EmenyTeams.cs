/*
 * Serializable list of BaseUnitAI enemies, created empty.
 */
using System;
using System.Collections.Generic;
namespace UnitySystemConf
{
	[Serializable]
	public class EmenyTeams
	{
		public List<BaseUnitAI> emenyList = new List<BaseUnitAI>();
	}
}
