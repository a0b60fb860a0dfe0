/*
 * Enumerates three bonus groupings; Custom is the zero default.
 */
using UnityEngine;

namespace AssemblyCSharp
{	
	public enum BonusGroup
	{
		Custom,
		All,
		AllButTraps
	}
}
