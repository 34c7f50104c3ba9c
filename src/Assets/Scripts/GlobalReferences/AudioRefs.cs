/*
 * Holds audio clips assigned in the inspector and loads a set of low-latency WAV sounds from
 * StreamingAssets. Awake gathers every LowLatencySound into AllSoundsLL and loads each one
 * synchronously. The Next methods cycle round-robin through variant groups, so repeated calls
 * rotate through different clips.
 */
using UnityEngine;
using System.Collections.Generic;

public class AudioRefs : MonoBehaviour
{
    public AudioClip LevelMusic;
    public AudioClip MapMusic;
    public AudioClip WinMusic;

    [Header("UI")]

    public AudioClip PanelSlide;
    public AudioClip BigStarEarned;
    public AudioClip GoalAchievedChimes;
    
    [Header("In Level")]
    public AudioClip MermaidSwim;
    public AudioClip[] MermaidCollected;
    public AudioClip SeaweedGrows;
    public AudioClip OysterDispense;
    public AudioClip ClamDiggerDig1;
    public AudioClip ClamGunExtract;
    public AudioClip BottleMessageSqueek;
    public AudioClip BottleMessagePop;
    public AudioClip RainbowStarRotate;
    public AudioClip BelugaBlow;
    public AudioClip BelugaSuck;

    [Header("Fish")]
    public AudioClip FishLeaves;
    public AudioClip PufferActivate;
    public AudioClip OctopusActivate;
    public AudioClip RainbowFishActivate;
    public AudioClip NarwhalActivate;
    public AudioClip SwordfishActivate;
    public AudioClip[] FishWin;

    /// <summary>
    /// The attribute covers only the Bubble2 declaration that directly follows it.
    /// </summary>
    [System.NonSerialized]
    public LowLatencySound Bubble2 = new LowLatencySound("Bubble2.wav");
    public LowLatencySound Bubble3 = new LowLatencySound("Bubble3.wav");
    public LowLatencySound Bubble4 = new LowLatencySound("Bubble4.wav");
    public LowLatencySound FishBlastText = new LowLatencySound("FishBlastText.wav");
    public LowLatencySound ShellBreak1 = new LowLatencySound("ShellsBreaking01.wav");
    public LowLatencySound ShellBreak2 = new LowLatencySound("ShellsBreaking02.wav");
    public LowLatencySound ShellBreak3 = new LowLatencySound("ShellsBreaking03.wav");
    public LowLatencySound ShellCollect = new LowLatencySound("ShellCollect.wav");

    public LowLatencySound TogglePress = new LowLatencySound("TogglePress.wav");
    public LowLatencySound ToggleRelease = new LowLatencySound("ToggleRelease.wav");
    public LowLatencySound Bwoop = new LowLatencySound("Bwoop.wav");
    public LowLatencySound FishFormed = new LowLatencySound("FishFormed.wav");
    public LowLatencySound BarnacleCounterCleared = new LowLatencySound("BarnacleCounter.wav");
    public LowLatencySound Plink1 = new LowLatencySound("Plink1.wav");

    private List<LowLatencySound> bubblePops;
    private List<LowLatencySound> shellBreaks;
    public AudioClip ShellWhoosh;

    private int shellBreakIndex;
    private int popIndex;
    private int iMermaid;
    private int iFishWin;

    public List<LowLatencySound> AllSoundsLL = new List<LowLatencySound>();

    private void Awake()
    {
        // Assigning a new list here discards anything set on AllSoundsLL in the inspector.
        AllSoundsLL = new List<LowLatencySound>() { FishBlastText, Plink1, ShellCollect, TogglePress, ToggleRelease, Bwoop, FishFormed, BarnacleCounterCleared};
        bubblePops = new List<LowLatencySound>() { Bubble2, Bubble3, Bubble4 };
        shellBreaks = new List<LowLatencySound>() { ShellBreak1, ShellBreak2, ShellBreak3 };
        // The bubble and shell groups are appended so that Awake loads them along with the rest.
        AllSoundsLL.AddRange(bubblePops);
        AllSoundsLL.AddRange(shellBreaks);
        foreach(LowLatencySound lLS in AllSoundsLL)
        {
            SetLowLatencyClip(lLS);
        }
    }

    void SetLowLatencyClip(LowLatencySound lLS)
    {
        string filePath = Application.streamingAssetsPath;
        // On Android, streamingAssetsPath is already a URL inside the package, so the "file:"
        // scheme is added only on other platforms.
        if (Application.platform != RuntimePlatform.Android)
        {
            filePath = "file:" + filePath;
        }
        filePath = System.IO.Path.Combine(filePath, lLS.FileName);
        using WWW fileWWW = new WWW(filePath);
        // Busy-waits on the main thread until the request finishes, so Awake blocks until every
        // sound is loaded.
        while (!fileWWW.isDone)
        {
            //Wait
        }
        lLS.MyAudioClip = fileWWW.GetAudioClip(false, false, AudioType.WAV);
        // A missing file yields a zero-length clip, which is still assigned; only a warning is
        // logged.
        if(lLS.MyAudioClip.length == 0f)
        {
            Debug.LogWarning("can't find audio clip: " + lLS.FileName);
        }
    }

    public LowLatencySound NextShellBreak()
    {
        // The index is incremented before use and wraps past the end, so with three entries the
        // calls return items 1, 2, 0, 1 and so on.
        shellBreakIndex++;
        if(shellBreakIndex > shellBreaks.Count - 1)
        {
            shellBreakIndex = 0;
        }
        return shellBreaks[shellBreakIndex];
    }

    public LowLatencySound NextBubblePop()
    {
        popIndex++;
        if (popIndex > bubblePops.Count - 1)
        {
            popIndex = 0;
        }
        return bubblePops[popIndex];
    }

    public AudioClip NextMermaidCollected()
    {
        iMermaid++;
        // With an empty array, the index resets to 0 and the lookup below throws.
        if (iMermaid > MermaidCollected.Length - 1)
        {
            iMermaid = 0;
        }
        return MermaidCollected[iMermaid];
    }

    public AudioClip NextFishWin()
    {
        iFishWin++;
        if (iFishWin > FishWin.Length - 1)
        {
            iFishWin = 0;
        }
        return FishWin[iFishWin];
    }
}
