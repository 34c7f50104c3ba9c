/*
 * Supplies the low-level builders that the code-made scenes rely on: plain and UI GameObjects,
 * text, images, buttons, toggles and sprite renderers, plus one shared inactive holder for
 * prefabs. Sprites and clips are cached by name, so repeated requests share one object. Reflection
 * helpers fill private inspector fields by name and give empty public art fields generated assets.
 * The holder is reached only through PrefabHolder, which rebuilds it if it was destroyed.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

// The start's tools: they make the objects that the Unity scenes and prefabs held.
// Prefabs live under one inactive holder that outlives scene loads, so they never wake, as prefab assets.
// Art is a blank placeholder named after its field or file.
public static class Build
{
    static GameObject prefabHolder;
    static readonly Dictionary<string, Sprite> sprites = new Dictionary<string, Sprite>();
    static readonly Dictionary<string, AudioClip> clips = new Dictionary<string, AudioClip>();

    public static Transform PrefabHolder()
    {
        if (!prefabHolder)
        {
            prefabHolder = new GameObject("Prefabs");
            // While the holder is inactive, its children stay inactive in the hierarchy, and their
            // Awake and Start wait. DontDestroyOnLoad keeps the holder across scene loads.
            prefabHolder.SetActive(false);
            UnityEngine.Object.DontDestroyOnLoad(prefabHolder);
        }
        return prefabHolder.transform;
    }

    public static GameObject Go(string name, Transform parent, params Type[] components)
    {
        var go = new GameObject(name);
        // SetParent with worldPositionStays false keeps the default local position, rotation and
        // scale. A null parent leaves the object at the scene root.
        if (parent) go.transform.SetParent(parent, false);
        foreach (Type t in components) go.AddComponent(t);
        return go;
    }

    public static GameObject Go(string name, Transform parent, Vector3 localPos, params Type[] components)
    {
        GameObject go = Go(name, parent, components);
        go.transform.localPosition = localPos;
        return go;
    }

    public static GameObject Ui(string name, Transform parent, params Type[] components)
    {
        // Created with a RectTransform, as UI layout needs, instead of a plain Transform.
        var go = new GameObject(name, typeof(RectTransform));
        if (parent) go.transform.SetParent(parent, false);
        foreach (Type t in components) go.AddComponent(t);
        return go;
    }

    public static GameObject Prefab(string name, params Type[] components)
    {
        return Go(name, PrefabHolder(), components);
    }

    public static GameObject UiPrefab(string name, params Type[] components)
    {
        return Ui(name, PrefabHolder(), components);
    }

    public static GameObject Inactive(GameObject go)
    {
        go.SetActive(false);
        return go;
    }

    public static T Add<T>(GameObject go) where T : Component
    {
        // An existing T is returned as it is, so a second call adds no second component.
        return go.GetComponent<T>() ?? go.AddComponent<T>();
    }

    // an inspector field the code keeps private ([SerializeField])
    public static void Set(Component component, string field, object value)
    {
        // Searches the public and non-public instance fields of the runtime type. A name that
        // isn't found gives null from GetField, and the SetValue call then throws a
        // NullReferenceException.
        component.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(component, value);
    }

    public static TextMeshProUGUI Text(string name, Transform parent, string text = "")
    {
        var t = Ui(name, parent).AddComponent<TextMeshProUGUI>();
        t.text = text;
        return t;
    }

    public static Image Image(string name, Transform parent, Sprite sprite = null)
    {
        var image = Ui(name, parent).AddComponent<Image>();
        image.sprite = sprite;
        return image;
    }

    public static Button Button(string name, Transform parent, UnityAction onClick, string label = null)
    {
        GameObject go = Ui(name, parent, typeof(Image));
        var button = go.AddComponent<Button>();
        // A null onClick adds no listener, and a null label adds no Text child.
        if (onClick != null) button.onClick.AddListener(onClick);
        if (label != null) Text("Text", go.transform, label);
        return button;
    }

    public static Toggle Toggle(string name, Transform parent)
    {
        GameObject go = Ui(name, parent, typeof(Image));
        return go.AddComponent<Toggle>();
    }

    public static SpriteRenderer SpriteGo(string name, Transform parent, Sprite sprite)
    {
        var sr = Go(name, parent).AddComponent<SpriteRenderer>();
        sr.sprite = sprite;
        return sr;
    }

    public static Sprite Sprite(string name)
    {
        Sprite s;
        // Cached by name, so every request for "Star" returns the same Sprite object.
        if (!sprites.TryGetValue(name, out s)) sprites[name] = s = UnityEngine.Sprite.Placeholder(name);
        return s;
    }

    public static AudioClip Clip(string name)
    {
        AudioClip c;
        if (!clips.TryGetValue(name, out c)) clips[name] = c = AudioClip.Placeholder(name);
        return c;
    }

    // every empty Sprite or AudioClip field (and array) of a component gets placeholders named after it
    public static T Placeholders<T>(T component, int arrayLength = 6) where T : Component
    {
        // Only public instance fields are examined.
        foreach (FieldInfo f in component.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
        {
            // A field is kept if it holds a value, unless that value is a destroyed Unity object.
            // So an existing array, even of length 0, is left alone, while null or destroyed
            // fields are filled.
            if (f.GetValue(component) != null && !(f.GetValue(component) is UnityEngine.Object o && !o)) continue;
            if (f.FieldType == typeof(Sprite)) f.SetValue(component, Sprite(f.Name));
            else if (f.FieldType == typeof(AudioClip)) f.SetValue(component, Clip(f.Name));
            else if (f.FieldType == typeof(Sprite[]))
            {
                var array = new Sprite[arrayLength];
                // With the default length 6, a field named icons gets icons0 to icons5.
                for (int i = 0; i < arrayLength; i++) array[i] = Sprite(f.Name + i);
                f.SetValue(component, array);
            }
            else if (f.FieldType == typeof(AudioClip[]))
            {
                var array = new AudioClip[arrayLength];
                for (int i = 0; i < arrayLength; i++) array[i] = Clip(f.Name + i);
                f.SetValue(component, array);
            }
        }
        return component;
    }
}
