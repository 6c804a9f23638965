// Stand-in for SoundPPCLibray, the author's PocketPC sound library, which is not to be had here:
// it plays the wave file it is given through the framework's System.Media.SoundPlayer.
namespace SoundPPCLibray.SoundStorage {
	public class SoundPlayer {
		public static void Play(object file) {
			new System.Media.SoundPlayer((string)file).Play();
		}
	}
}
