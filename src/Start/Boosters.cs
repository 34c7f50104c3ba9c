/*
 * Creates the booster parts of the interface in code: the five tray toggles, the paint palette's
 * swatch buttons, and two booster dialog prefabs picked by name. Each piece is built with Build
 * and Dialogs helpers. Buttons are wired to methods of the component they belong to, so that
 * component is added before its method is passed.
 */
using System;
using UnityEngine;

// The boosters' part of the start: the in-level booster tray's toggles, the paint palette and the
// booster dialogs ("Dialogs/BuyBoostDialog", "Dialogs/BoosterUnlockedDialog").
public static class Boosters
{
    // the toggles of the in-level booster tray ("BoosterTray"), in the order BoosterHints counts them
    public static void Tray(Transform trayT)
    {
        // Type names become toggle names: BoostTogOctopus gives ToggleOctopus, whose icon sprite
        // is then ToggleOctopusIcon. Each type is also added to its own toggle. The x position
        // 200*i - 400 gives -400, -200, 0, 200 and 400.
        Type[] kinds = { typeof(BoostTogNarwhal), typeof(BoostTogSwordSideway), typeof(BoostTogSwordUpward), typeof(BoostTogOctopus), typeof(BoostTogRainbow) };
        for (int i = 0; i < kinds.Length; i++)
            Dialogs.BoosterToggle(kinds[i].Name.Replace("BoostTog", "Toggle"), trayT, kinds[i]).transform.localPosition = new Vector3(200f * i - 400f, 0f, 0f);
    }

    // the paint palette's swatches: each recolours the rainbow fish's tile
    public static void Palette(PaintPalette palette)
    {
        Transform t = palette.transform;
        // Each swatch's GameObject is stored on the palette, and its click calls the matching
        // palette method. The cancel button is not stored.
        palette.redSwatch = Build.Button("RedSwatch", t, palette.RedSwatchSelected).gameObject;
        palette.orangeSwatch = Build.Button("OrangeSwatch", t, palette.OrangeSwatchSelected).gameObject;
        palette.yellowSwatch = Build.Button("YellowSwatch", t, palette.YellowSwatchSelected).gameObject;
        palette.greenSwatch = Build.Button("GreenSwatch", t, palette.GreenSwatchSelected).gameObject;
        palette.blueSwatch = Build.Button("BlueSwatch", t, palette.BlueSwatchSelected).gameObject;
        palette.purpleSwatch = Build.Button("PurpleSwatch", t, palette.PurpleSwatchSelected).gameObject;
        Build.Button("CancelButton", t, palette.CancelPaintbrush, "X");
    }

    public static GameObject Dialog(string name)
    {
        Transform panelT;
        GameObject go;
        // Names are compared exactly. Any other name returns null, so Dialogs.Prefab can try the
        // next builder.
        if (name == "BuyBoostDialog")
        {
            go = Dialogs.DialogPrefab(name, out panelT, typeof(BuyBoostDialog));
            Build.Image("BoostIcon", panelT);
            Build.Text("BoostName", panelT);
            Build.Text("DescriptionText", Build.Ui("Inset", panelT).transform);
            // The cost text sits inside the buy button, beside the button's own Text label.
            Build.Text("CostText", Build.Button("BuyButton", panelT, go.GetComponent<BuyBoostDialog>().TryBuyMoreBoosters, "Buy 3").transform);
            Build.Button("CloseButton", panelT, go.GetComponent<DialogAnims>().Hide, "X");
            return go;
        }
        if (name == "BoosterUnlockedDialog")
        {
            go = Dialogs.DialogPrefab(name, out panelT, typeof(BoosterUnlockedDialog));
            Build.Image("Icon", panelT);
            Transform insetT = Build.Ui("Inset", panelT).transform;
            Build.Text("BoostName", insetT);
            Build.Text("BoostDescription", insetT);
            Build.Button("OkayButton", panelT, go.GetComponent<BoosterUnlockedDialog>().Close, "Okay");
            return go;
        }
        return null;
    }
}
