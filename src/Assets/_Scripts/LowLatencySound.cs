/*
 * Pairs a sound file name with its clip and two integer IDs; only the name is set at construction.
 */
using UnityEngine;

public class LowLatencySound
{
    public LowLatencySound(string fileName)
    {
        FileName = fileName;
    }

    public AudioClip MyAudioClip { get; set; }
    public string FileName { get; set; }
    public int AndroidFileID { get; set; }
    public int StreamID { get; set; }
}
