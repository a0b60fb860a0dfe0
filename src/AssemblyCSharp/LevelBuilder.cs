using System;
using System.Linq;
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

		/// <summary>
		/// Puts one egg emitter under the parent and schedules count drops of the group "Egg",
		/// interval seconds apart after delay; count is added to total.
		/// </summary>
		public LevelBuilder Eggs (Color color, int count, float interval, float delay, ref int total)
		{
			var emitterRoot = GameObject.Instantiate (LevelManagerBehavior.instance.eggEmitterPrefab) as Transform;
			if (this.parent != null)
				emitterRoot.parent = this.parent;
			var emitter = emitterRoot.FindChild ("Emitter").GetComponent<EggsEmitterBehavior> ();
			emitter.color = color;
			emitter.eggPrefab = LevelManagerBehavior.instance.eggPrefab;

			for (int i = 0; i < count; i++) {
				// One event per egg, each with its own name, so DelayEvents("Egg", ...) shifts
				// them all and keeps their spacing.
				TimerBehavior.Instance.AddEvent ("Egg" + emitter.GetInstanceID () + "-" + i, "Egg", delay + i * interval, () => {
					emitter.Emit ();
					SoundController.Instance.PlaySound (SoundController.SoundType.EmitEgg);
				});
			}
			total += count;
			return this;
		}

		public TargetBuilder Target (Vector3 position, Quaternion rotation, Vector3 scale, Color color)
		{
			var builder = new TargetBuilder (position, rotation, scale, color, this);
			builder.BuildComponents (this);
			// A target stays still until AddMovement gives it points.
			builder.Target.GetComponent<AutoMovement> ().enabled = false;
			return builder;
		}

		public MossBuilder Moss (Vector3 position, Quaternion rotation, Vector3 scale)
		{
			var builder = new MossBuilder (position, rotation, scale, this);
			builder.BuildComponents (this);
			// Moss stays still until AddMovement gives it points.
			builder.Moss.GetComponent<AutoMovement> ().enabled = false;
			return builder;
		}

		/// <summary>
		/// The levels name the last argument delay (Level1_9): the wind starts after it, then
		/// alternates with it as its period (WindBuilder's duration); 0 keeps the wind steady.
		/// </summary>
		public WindBuilder Wind (Vector3 position, Quaternion rotation, Vector3 scale, float magnitude, float variance, float delay = 0)
		{
			var builder = new WindBuilder (position, rotation, scale, magnitude, variance, delay, this);
			builder.BuildComponents (this);
			return builder;
		}

		/// <summary>
		/// Places the level's power-up under the parent and enables the types of the group; the
		/// types given are used only with Custom.
		/// </summary>
		public LevelBuilder Bonus (BonusGroup group, params BonusType[] types)
		{
			var bonus = GameObject.Instantiate (LevelManagerBehavior.instance.bonusPrefab) as Transform;
			if (this.parent != null)
				bonus.parent = this.parent;

			var allTypes = ((BonusType[])Enum.GetValues (typeof(BonusType))).Where (t => t != BonusType.None);
			if (group == BonusGroup.All)
				types = allTypes.ToArray ();
			else if (group == BonusGroup.AllButTraps)
				types = allTypes.Where (t => t != BonusType.ReduceTraps).ToArray ();

			bonus.GetComponent<BonusBehavior> ().SetEnabled (types);
			return this;
		}
	}
}
