/*
 * Stateless helpers used across the game: a cached lookup of the scene's GlobalRefs, level
 * resource paths, easing curves on a clamped 0..1 input, an in-place list shuffle, pitch and
 * volume maths, time text and angle conversions. The only state is the cached GlobalRefs, which is
 * looked up again whenever Unity reports it destroyed, and the read-only major-scale table.
 */
using System.Collections.Generic;
using UnityEngine;

public static class Util
{
    public enum Ease { None, EaseIn, EaseOut, EaseInOut }

    static GlobalRefs globalRefs;
    /// <summary>
    /// Semitone offsets of the seven major-scale steps from the root; RateForMajorScalePitch
    /// indexes it with 0..6 only.
    /// </summary>
    static readonly int[] majorScaleSteps = { 0, 2, 4, 5, 7, 9, 11 };

    // the one GlobalRefs of the scene; found again after a scene reload destroyed the cached one
    public static GlobalRefs GlobalRefs()
    {
        // Unity's overloaded ! is also true for a destroyed object. If no GlobalRefs exists, null
        // is returned and the search runs again on the next call.
        if (!globalRefs)
        {
            globalRefs = Object.FindObjectOfType<GlobalRefs>();
        }
        return globalRefs;
    }

    public static string LevelPath(int levelNumber)
    {
        // Three-digit zero padding: level 7 gives Levels/Level007, while level 1234 keeps all four
        // digits.
        return "Levels/Level" + levelNumber.ToString("000");
    }

    // Easing

    public static float EaseForType(float t, Ease easeType)
    {
        switch (easeType)
        {
            case Ease.EaseIn:
                return EaseIn(t);
            case Ease.EaseOut:
                return EaseOut(t);
            case Ease.EaseInOut:
                return SmoothStep(t);
            default:
                // Ease.None, and any value outside the enum, is linear but still clamped.
                return Mathf.Clamp01(t);
        }
    }

    public static float EaseIn(float t)
    {
        t = Mathf.Clamp01(t);
        return t * t;
    }

    public static float EaseOut(float t)
    {
        t = Mathf.Clamp01(t);
        return t * (2f - t);
    }

    public static float EaseInExponential(float t)
    {
        t = Mathf.Clamp01(t);
        // t 0 is special-cased because 2^(10*(0-1)) would give about 0.001, not 0. t 0.5 gives
        // 2^-5 = 0.03125, and t 1 gives 1.
        return t == 0f ? 0f : Mathf.Pow(2f, 10f * (t - 1f));
    }

    public static float SmoothStep(float t)
    {
        t = Mathf.Clamp01(t);
        // Hermite curve with zero slope at both ends: t 0.25 gives 0.15625 and t 0.5 gives 0.5.
        return t * t * (3f - 2f * t);
    }

    // Lists

    public static void Shuffle<T>(List<T> list)
    {
        // Fisher–Yates shuffle from the end; lists of 0 or 1 items are left as they are.
        for (int i = list.Count - 1; i > 0; i--)
        {
            // The int overload of Random.Range excludes its max, so j runs 0..i and an item may
            // stay in place.
            int j = Random.Range(0, i + 1);
            T temp = list[i];
            list[i] = list[j];
            list[j] = temp;
        }
    }

    // Tiles

    public static void StopAllFlashing()
    {
        foreach (Glowable glowable in Object.FindObjectsOfType<Glowable>())
        {
            glowable.NormalBrightness();
        }
    }

    // Audio

    // pitch rate of the given step of the major scale; 0 is the root, 7 the octave above
    public static float RateForMajorScalePitch(int scaleIndex)
    {
        // Floor, not truncation, keeps step in 0..6 for negative indexes. Index 9 gives octave 1,
        // step 2, so 12 + 4 = 16 semitones, a rate of about 2.52. Index -1 gives octave -1, step
        // 6, so -1 semitone, a rate of about 0.944.
        int octave = Mathf.FloorToInt(scaleIndex / 7f);
        int step = scaleIndex - octave * 7;
        return RateForChromaticPitch(octave * 12 + majorScaleSteps[step]);
    }

    public static float RateForChromaticPitch(int semitones)
    {
        // Equal temperament: 12 semitones doubles the rate, and 7 gives about 1.498.
        return Mathf.Pow(2f, semitones / 12f);
    }

    public static float RandomPitch()
    {
        return Random.Range(0.9f, 1.1f);
    }

    public static float VelocityToVolumeFactor(Vector2 velocity, float fullVolumeSpeed)
    {
        return Mathf.Clamp01(velocity.magnitude / fullVolumeSpeed);
    }

    // Text

    public static string FormattedTimeCondensed(float seconds)
    {
        // Rounds up, so 59.2 s shows 1:00, and negative input shows 0:00. 3725 s gives 1h 2m, and
        // 90061 s gives 1d 1h.
        int totalSeconds = Mathf.Max(0, Mathf.CeilToInt(seconds));
        int days = totalSeconds / 86400;
        int hours = (totalSeconds % 86400) / 3600;
        int minutes = (totalSeconds % 3600) / 60;
        int secs = totalSeconds % 60;

        if (days > 0) return days + "d " + hours + "h";
        if (hours > 0) return hours + "h " + minutes + "m";
        return minutes + ":" + secs.ToString("00");
    }

    // Angles

    public static Vector2 DegreeToVector2(float degrees)
    {
        float radians = degrees * Mathf.Deg2Rad;
        return new Vector2(Mathf.Cos(radians), Mathf.Sin(radians));
    }

    // wraps an angle into -180..180
    public static float ConstrainDegreesToAngle(float degrees)
    {
        degrees %= 360f;
        // C#'s % keeps the dividend's sign, so -190 stays -190 here and then becomes 170. -180
        // becomes 180, so the result lies in (-180, 180].
        if (degrees > 180f) degrees -= 360f;
        else if (degrees <= -180f) degrees += 360f;
        return degrees;
    }
}
