// Stand-in for the Android Native Audio plugin (AndroidNativeAudio): no sound is played;
// load and play hand out file and stream ids counting from 1 in each pool, as Android's SoundPool does.
public static class AndroidNativeAudio {
	static int lastFileID, lastStreamID;

	public static void makePool(int maxStreams = 16) { lastFileID = 0; lastStreamID = 0; }

	public static int load(string audioFile, bool usePersistentDataPath = false) { return ++lastFileID; }

	public static int play(int fileID, float leftVolume = 1, float rightVolume = -1, int priority = 1, int loop = 0, float rate = 1) {
		return ++lastStreamID;
	}

	public static void stop(int streamID) {}
}
