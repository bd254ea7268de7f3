/*
 * Scene helpers that set a layer on a whole hierarchy, turn a direction into a 0 to 360 degree
 * heading about y, attach a sound loaded from Resources, and find a descendant by name.
 */
using UnityEngine;

public class Utilitas {
    public static void MoveToLayer(Transform root, int layer)
    {
        root.gameObject.layer = layer;
        foreach (Transform child in root)
        {
            MoveToLayer(child, layer);
        }
    }
    public static float getHorizontalAngle(Vector3 dif)
    {
        float h = Mathf.Atan2(dif.x, dif.z) * Mathf.Rad2Deg;
        if (h < 0) { h += 360; }
        if (h >= 360) { h -= 360; }

        return h;
    }
    public static AudioSource addSound(string path, Transform p)
    {
        var clip = Resources.Load(path) as AudioClip;
        AudioSource audio = p.gameObject.AddComponent<AudioSource>();
        audio.clip = clip;
        return audio;
    }
    public static Transform deepSearch(Transform t, string s)
    {
        // Checks the direct children first, then recurses depth-first, so a match at a shallower
        // level wins; null means there is no match anywhere below t.
        Transform r = t.Find(s);
        if (r != null) { return r; }
        foreach (Transform c in t)
        {
            r = deepSearch(c, s);
            if (r != null) { return r; }
        }
        return null;
    }
}
