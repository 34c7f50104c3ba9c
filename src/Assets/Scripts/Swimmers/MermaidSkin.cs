/*
 * Dresses the mermaid puppet in one of five sprite sets chosen by goal type. SetRefs walks a fixed
 * bone chain under the puppet: Hips, TorsoLower, TorsoUpper, then the head and both arms. It
 * caches the SpriteRenderer on each bone's named sprite child. SetSkin calls SetRefs itself, so it
 * works even if Awake has not yet run. SetSpritesToRegion then copies all eighteen renderer slots
 * from a SkinType.
 */
using UnityEngine;

public class MermaidSkin : MonoBehaviour
{   
    GlobalRefs r;

    /// <summary>
    /// Bone transforms are cached once. Each one is found under the one before it, so these names
    /// must match the puppet's hierarchy.
    /// </summary>
    Transform hipsT;
    Transform torsoLowerT;
    Transform torsoUpperT;
    Transform headT;
    Transform hairBackT;
    Transform armUpperLeftT;
    Transform armLowerLeftT;
    Transform handLeftT;
    Transform armUpperRightT;
    Transform armLowerRightT;
    Transform handRightT;

    /// <summary>
    /// These are the renderers on the bones' sprite children. SetSpritesToRegion assigns every one
    /// of them.
    /// </summary>
    SpriteRenderer hips;
    SpriteRenderer torsoLower;
    SpriteRenderer torsoUpper;
    SpriteRenderer hairFront;
    SpriteRenderer hairBack;
    SpriteRenderer head;
    SpriteRenderer eyes;
    SpriteRenderer mouthContent;
    SpriteRenderer mouthHappy;
    SpriteRenderer mouthSad;
    SpriteRenderer brows;
    SpriteRenderer browsSad;
    SpriteRenderer armUpperLeft;
    SpriteRenderer armLowerLeft;
    SpriteRenderer handLeft;
    SpriteRenderer armUpperRight;
    SpriteRenderer armLowerRight;
    SpriteRenderer handRight;

    void Awake()
    {
        SetRefs();
    }

    /// <summary>
    /// Each block is guarded by its first field, hipsT or hips, so once that field is set, repeat
    /// calls skip the lookups. The global refs are fetched again on every call.
    /// </summary>
    void SetRefs()
    {
        r = Util.GlobalRefs();

        if (!hipsT)
        {
            hipsT = transform.Find("Hips");
            torsoLowerT = hipsT.Find("TorsoLower");
            torsoUpperT = torsoLowerT.Find("TorsoUpper");
            headT = torsoUpperT.Find("Head");
            hairBackT = headT.Find("HairBack");
            armUpperLeftT = torsoUpperT.Find("ArmUpperLeft");
            armLowerLeftT = armUpperLeftT.Find("ArmLowerLeft");
            handLeftT = armLowerLeftT.Find("HandLeft");
            armUpperRightT = torsoUpperT.Find("ArmUpperRight");
            armLowerRightT = armUpperRightT.Find("ArmLowerRight");
            handRightT = armLowerRightT.Find("HandRight");
        }

        // Eight sprites sit directly under Head, including all three mouths and both brow sets.
        // The back hair has its own HairBack bone.
        if (!hips){
            hips = hipsT.Find("spriteHips").GetComponent<SpriteRenderer>();
            torsoLower = torsoLowerT.Find("spriteTorsoLower").GetComponent<SpriteRenderer>();
            torsoUpper = torsoUpperT.Find("spriteTorsoUpper").GetComponent<SpriteRenderer>();
            hairFront = headT.Find("spriteHairFront").GetComponent<SpriteRenderer>();
            hairBack = hairBackT.Find("spriteHairBack").GetComponent<SpriteRenderer>();
            head = headT.Find("spriteHead").GetComponent<SpriteRenderer>();
            eyes = headT.Find("spriteEyes").GetComponent<SpriteRenderer>();
            mouthContent = headT.Find("spriteMouthContent").GetComponent<SpriteRenderer>();
            mouthHappy = headT.Find("spriteMouthHappy").GetComponent<SpriteRenderer>();
            mouthSad = headT.Find("spriteMouthSad").GetComponent<SpriteRenderer>();
            brows = headT.Find("spriteBrows").GetComponent<SpriteRenderer>();
            browsSad = headT.Find("spriteBrowsSad").GetComponent<SpriteRenderer>();
            armUpperLeft = armUpperLeftT.Find("spriteArmUpperLeft").GetComponent<SpriteRenderer>();
            armLowerLeft = armLowerLeftT.Find("spriteArmLowerLeft").GetComponent<SpriteRenderer>();
            handLeft = handLeftT.Find("spriteHandLeft").GetComponent<SpriteRenderer>();
            armUpperRight = armUpperRightT.Find("spriteArmUpperRight").GetComponent<SpriteRenderer>();
            armLowerRight = armLowerRightT.Find("spriteArmLowerRight").GetComponent<SpriteRenderer>();
            handRight = handRightT.Find("spriteHandRight").GetComponent<SpriteRenderer>();
        }
    }

    /// <summary>
    /// The goal type is compared against the five mermaid goal types in turn, and any other type
    /// leaves the current sprites unchanged. For example, Mermaid3 selects r.multiSprites.Native.
    /// </summary>
    public void SetSkin(GoalType goalType)
    {
        SetRefs();

        if (goalType == r.goalTypes.Mermaid1)
        {
            SetSpritesToRegion(r.multiSprites.Africa);
        }
        else if (goalType == r.goalTypes.Mermaid2)
        {
            SetSpritesToRegion(r.multiSprites.Japan);
        }
        else if (goalType == r.goalTypes.Mermaid3)
        {
            SetSpritesToRegion(r.multiSprites.Native);
        }
        else if (goalType == r.goalTypes.Mermaid4)
        {
            SetSpritesToRegion(r.multiSprites.Euro);
        }
        else if (goalType == r.goalTypes.Mermaid5)
        {
            SetSpritesToRegion(r.multiSprites.India);
        }
    }
    
    /// <summary>
    /// The alternative mouth and brow sprites are all assigned together. This method does not
    /// choose which of them is visible.
    /// </summary>
    private void SetSpritesToRegion(SkinType type){
        hips.sprite = type.Hips;
        torsoLower.sprite = type.TorsoLower;
        torsoUpper.sprite = type.TorsoUpper;
        hairFront.sprite = type.HairFront;
        hairBack.sprite = type.HairBack;
        head.sprite = type.Head;
        eyes.sprite = type.Eyes;
        mouthContent.sprite = type.MouthContent;
        mouthHappy.sprite = type.MouthHappy;
        mouthSad.sprite = type.MouthSad;
        brows.sprite = type.Brows;
        browsSad.sprite = type.BrowsSad;
        armUpperLeft.sprite = type.ArmUpperLeft;
        armLowerLeft.sprite = type.ArmLowerLeft;
        handLeft.sprite = type.HandLeft;
        armUpperRight.sprite = type.ArmUpperRight;
        armLowerRight.sprite = type.ArmLowerRight;
        handRight.sprite = type.HandRight;
    }
}
