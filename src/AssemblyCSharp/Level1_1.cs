/*
 * Builds level 1-1: a single white egg drops at once toward a target placed low in the scene, and
 * the score is all or nothing.
 */
using UnityEngine;

namespace AssemblyCSharp
{
    class Level1_1 : Level
    {

        public Level1_1(string name) : base(new LevelMetadata(name, true, "Swipe screen to spawn a web")) { }

        public override void CreateScene(Transform parent)
        {
            base.CreateScene(parent);
            int total = 0;
            new LevelBuilder(parent)
                .Eggs(Color.white, 1, 3f, 0f, ref total)
                .Target(new Vector3(0f, -23f, 0), Quaternion.identity, new Vector3(2.5f, 2.5f), Color.white);
            this.LevelMetadata.TotalEggs = total;
        }

        public override int CalculateStars()
        {
            // Three stars only when that one egg was caught; any other count gives zero.
            return this.LevelMetadata.CaughtEggs == 1 ? 3 : 0;
        }
    }
}
