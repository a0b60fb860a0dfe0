using UnityEngine;

namespace AssemblyCSharp
{
	public class LevelBuilder
	{
		public Transform parent;
		public LevelBuilder (Transform parent)
		{
			this.parent = parent;
		}

		/// <summary>
		/// Chaining constructor: inherits the parent transform from the previous builder when it
		/// has one, otherwise leaves it null.
		/// </summary>
		public LevelBuilder (LevelBuilder previous)
		{
			if (previous.parent != null)
				this.parent = previous.parent;
		}

		/// <summary>
		/// Base builder creates nothing; subclasses instantiate their prefab here and return
		/// themselves.
		/// </summary>
		virtual public LevelBuilder BuildComponents (LevelBuilder previous = null)
		{
			return this;
		}
	}
}
