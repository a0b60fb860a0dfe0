/*
 * Plays short effect clips through one AudioSource on the same object, reached through a static
 * Instance set in Awake; each sound is picked by its SoundType.
 */
using UnityEngine;

namespace AssemblyCSharp
{
    public class SoundController : MonoBehaviour {

        public static SoundController Instance;

        private AudioSource source;
        public AudioClip[] Clips;

        void Awake()
        {
            Instance = this;
            source = GetComponent<AudioSource>();
        }

        private AudioClip Clip(SoundType type)
        {
            // Clips must be ordered like SoundType: EmitEgg has value 6, so it plays Clips[6], and
            // a shorter array throws.
            return Clips[(int)type];
        }

        public void PlaySound(SoundType type)
        {
            // Sound plays when the Sound preference is unset or nonzero; only a stored 0 mutes.
            if (PlayerPrefs.HasKey("Sound") && PlayerPrefs.GetInt("Sound") == 0)
                return;
            var clip = Clip(type);
            source.PlayOneShot(clip);
        }

        public void StopSound()
        {
            // Switching the source off and on cuts any one-shot clips still playing.
            source.enabled = false;
            source.enabled = true;
        }

		public enum SoundType
        {
            Click,
            EggInTarget,
            EggFalling,
            EggHittingWeb,
            Bonus,
            Wind,
            EmitEgg,
            Star,
            Highscore,
			EggCracked,
        }
    }
}
