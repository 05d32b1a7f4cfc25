/*
 * Holds the heart cap and plays the decide and cancel sounds through one AudioSource made on first
 * use; the clip is loaded from Resources by path on every play.
 */
using UnityEngine;

public class Constant
{
	public const int HeartMax = 5;

	public class SoundUtil
	{
		private static AudioSource source_;

		public static void PlayCancelSE()
		{
			play("Sound/se_cancel");
		}

		public static void PlayDecideSE()
		{
			play("Sound/se_decide");
		}

		private static void play(string path)
		{
			if (source_ == null) {
				source_ = new GameObject("SoundUtil").AddComponent<AudioSource>();
			}
			source_.PlayOneShot(Resources.Load(path, typeof(AudioClip)) as AudioClip);
		}
	}
}
