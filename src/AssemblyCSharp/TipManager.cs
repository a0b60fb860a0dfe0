/*
 * Holds one shared tip string in a static field, null until assigned.
 */
using UnityEngine;

namespace AssemblyCSharp
{
	public static class TipManager 
	{
		public static string Tip;
	}
}
