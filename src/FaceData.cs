/*
 * Builds three fixed face presets, each a FaceData that maps PartType keys to Part records holding
 * a texture path string and a use flag. InitData is the single entry point: it fills a dictionary
 * supplied by the caller under keys 0, 1 and 2, setting each preset's FaceId equal to its key. The
 * presets set the same 18 part keys, all flagged true. Only earL, earR, neck and faceDi differ
 * between them; the other 14 entries are identical across all three.
 */
using System.Collections.Generic;
using UnityEngine;
[System.Serializable]
public class FaceData 
{
    /// <summary>
    /// InitData sets this to the same number used as the preset's key in the caller's dictionary,
    /// so a preset can be found from its id either way.
    /// </summary>
    public int FaceId;
    /// <summary>
    /// Each instance gets its own empty dictionary. A key appears at most once, so assigning a part
    /// type again replaces the earlier Part.
    /// </summary>
    public Dictionary<PartType, Part> PartDictionary = new Dictionary<PartType, Part>();
    /// <summary>
    /// Part is a struct, so reading PartDictionary[key] returns a copy. To change isUse or
    /// texture2DName, assign the changed Part back to the dictionary.
    /// </summary>
    public struct Part
    {
        /// <summary>
        /// Duplicates the dictionary key under which InitData stores the Part, so a Part taken out
        /// of the dictionary still carries its type.
        /// </summary>
        public PartType partType;
        public string texture2DName;
        /// <summary>
        /// Every entry in InitData sets this to true.
        /// </summary>
        public bool isUse;
        public Part(PartType partType, string texture2DName,bool isUse)
        {
            this.partType = partType;
            this.texture2DName = texture2DName;
            this.isUse = isUse;
        }
    }

    /// <summary>
    /// Writes through the indexer rather than Add. Calling it again, or with keys 0 to 2 already
    /// present, replaces those presets instead of throwing. Entries under other keys are left
    /// alone, and the dictionary is never cleared.
    /// </summary>
    public static void InitData(Dictionary<int, FaceData> FaceDataDictionary)
    {
        // Preset 0 takes its ears and faceDi from the type_1 folder. Its neck path sits directly
        // under Sprites/face, outside any type folder.
        var id = 0;
        var faceData = new FaceData();
        faceData.FaceId = id;
        faceData.PartDictionary[PartType.earL] = new Part(PartType.earL, "Sprites/face/type_1/earL",true);
        faceData.PartDictionary[PartType.earR] = new Part(PartType.earR, "Sprites/face/type_1/earR",true);
        faceData.PartDictionary[PartType.neck] = new Part(PartType.neck, "Sprites/face/neck" ,true);
        faceData.PartDictionary[PartType.faceDi] = new Part(PartType.faceDi, "Sprites/face/type_1/face1_1",true);

        // Paired parts differ in how they use textures. eyeR/eyeL, yanyingL/yanyingR and meiR/meiL
        // each share one texture path, while yanbaiR and yanbaiL use different ones.
        faceData.PartDictionary[PartType.yanbaiR] = new Part(PartType.yanbaiR, "Sprites/face/type_1/face1_7",true);
        faceData.PartDictionary[PartType.yanbaiL] = new Part(PartType.yanbaiL, "Sprites/face/type_1/face1_6",true);
        faceData.PartDictionary[PartType.eyeR] = new Part(PartType.eyeR, "Sprites/face/type_1/face1_5",true);
        faceData.PartDictionary[PartType.eyeL] = new Part(PartType.eyeL, "Sprites/face/type_1/face1_5",true);
        faceData.PartDictionary[PartType.yanyingL] = new Part(PartType.yanyingL, "Sprites/face/type_1/face1_4",true);
        faceData.PartDictionary[PartType.yanyingR] = new Part(PartType.yanyingR, "Sprites/face/type_1/face1_4", true);
        faceData.PartDictionary[PartType.hear] = new Part(PartType.hear, "Sprites/face/type_1/face1_11",true);
        faceData.PartDictionary[PartType.faqia] = new Part(PartType.faqia, "Sprites/face/type_1/face1_10",true);
        faceData.PartDictionary[PartType.nose] = new Part(PartType.nose, "Sprites/face/type_1/face1_3",true);
        faceData.PartDictionary[PartType.meiR] = new Part(PartType.meiR, "Sprites/face/type_1/face1_2",true);
        faceData.PartDictionary[PartType.meiL] = new Part(PartType.meiL, "Sprites/face/type_1/face1_2",true);

        faceData.PartDictionary[PartType.face1_13] = new Part(PartType.face1_13, "Sprites/face/type_1/face1_13",true);
        faceData.PartDictionary[PartType.face1_12] = new Part(PartType.face1_12, "Sprites/face/type_1/face1_12",true);
        faceData.PartDictionary[PartType.mouses] = new Part(PartType.mouses, "Sprites/face/type_1/0-1 #1962",true);
        // The preset is stored only after all 18 parts are set, so the caller never sees a partly
        // filled preset.
        FaceDataDictionary[id] = faceData;

        // Preset 1 differs from preset 0 only in earL, earR and faceDi, which come from the type_2
        // folder, and in its neck path. The eye, brow, hair, nose and mouth entries below match
        // preset 0.
        var id1 = 1;
        var faceData1 = new FaceData();
        faceData1.FaceId = id1;
        faceData1.PartDictionary[PartType.earL] = new Part(PartType.earL, "Sprites/face/type_2/Face2_2",true);
        faceData1.PartDictionary[PartType.earR] = new Part(PartType.earR, "Sprites/face/type_2/Face2_3",true);
        // Presets 1 and 2 both use this neck path.
        faceData1.PartDictionary[PartType.neck] = new Part(PartType.neck, "Sprites/face/Face2_19",true);
        faceData1.PartDictionary[PartType.faceDi] = new Part(PartType.faceDi, "Sprites/face/type_2/Face2_0",true);

        faceData1.PartDictionary[PartType.yanbaiR] = new Part(PartType.yanbaiR, "Sprites/face/type_1/face1_7", true);
        faceData1.PartDictionary[PartType.yanbaiL] = new Part(PartType.yanbaiL, "Sprites/face/type_1/face1_6", true);
        faceData1.PartDictionary[PartType.eyeR] = new Part(PartType.eyeR, "Sprites/face/type_1/face1_5", true);
        faceData1.PartDictionary[PartType.eyeL] = new Part(PartType.eyeL, "Sprites/face/type_1/face1_5", true);
        faceData1.PartDictionary[PartType.yanyingL] = new Part(PartType.yanyingL, "Sprites/face/type_1/face1_4", true);
        faceData1.PartDictionary[PartType.yanyingR] = new Part(PartType.yanyingR, "Sprites/face/type_1/face1_4", true);
        faceData1.PartDictionary[PartType.hear] = new Part(PartType.hear, "Sprites/face/type_1/face1_11", true);
        faceData1.PartDictionary[PartType.faqia] = new Part(PartType.faqia, "Sprites/face/type_1/face1_10", true);
        faceData1.PartDictionary[PartType.nose] = new Part(PartType.nose, "Sprites/face/type_1/face1_3", true);
        faceData1.PartDictionary[PartType.meiR] = new Part(PartType.meiR, "Sprites/face/type_1/face1_2", true);
        faceData1.PartDictionary[PartType.meiL] = new Part(PartType.meiL, "Sprites/face/type_1/face1_2", true);

        faceData1.PartDictionary[PartType.face1_13] = new Part(PartType.face1_13, "Sprites/face/type_1/face1_13", true);
        faceData1.PartDictionary[PartType.face1_12] = new Part(PartType.face1_12, "Sprites/face/type_1/face1_12", true);
        faceData1.PartDictionary[PartType.mouses] = new Part(PartType.mouses, "Sprites/face/type_1/0-1 #1962", true);
        FaceDataDictionary[id1] = faceData1;

        // Preset 2 keeps the faceDi of preset 0 and the neck of preset 1. Its ears are different
        // type_1 textures from preset 0's: earL uses face1_9 and earR uses face1_8.
        var id2 = 2;
        var faceData2 = new FaceData();
        faceData2.FaceId = id2;
        faceData2.PartDictionary[PartType.earL] = new Part(PartType.earL, "Sprites/face/type_1/face1_9", true);
        faceData2.PartDictionary[PartType.earR] = new Part(PartType.earR, "Sprites/face/type_1/face1_8", true);
        faceData2.PartDictionary[PartType.neck] = new Part(PartType.neck, "Sprites/face/Face2_19", true);
        faceData2.PartDictionary[PartType.faceDi] = new Part(PartType.faceDi, "Sprites/face/type_1/face1_1", true);

        faceData2.PartDictionary[PartType.yanbaiR] = new Part(PartType.yanbaiR, "Sprites/face/type_1/face1_7", true);
        faceData2.PartDictionary[PartType.yanbaiL] = new Part(PartType.yanbaiL, "Sprites/face/type_1/face1_6", true);
        faceData2.PartDictionary[PartType.eyeR] = new Part(PartType.eyeR, "Sprites/face/type_1/face1_5", true);
        faceData2.PartDictionary[PartType.eyeL] = new Part(PartType.eyeL, "Sprites/face/type_1/face1_5", true);
        faceData2.PartDictionary[PartType.yanyingL] = new Part(PartType.yanyingL, "Sprites/face/type_1/face1_4", true);
        faceData2.PartDictionary[PartType.yanyingR] = new Part(PartType.yanyingR, "Sprites/face/type_1/face1_4", true);
        faceData2.PartDictionary[PartType.hear] = new Part(PartType.hear, "Sprites/face/type_1/face1_11", true);
        faceData2.PartDictionary[PartType.faqia] = new Part(PartType.faqia, "Sprites/face/type_1/face1_10", true);
        faceData2.PartDictionary[PartType.nose] = new Part(PartType.nose, "Sprites/face/type_1/face1_3", true);
        faceData2.PartDictionary[PartType.meiR] = new Part(PartType.meiR, "Sprites/face/type_1/face1_2", true);
        faceData2.PartDictionary[PartType.meiL] = new Part(PartType.meiL, "Sprites/face/type_1/face1_2", true);

        faceData2.PartDictionary[PartType.face1_13] = new Part(PartType.face1_13, "Sprites/face/type_1/face1_13", true);
        faceData2.PartDictionary[PartType.face1_12] = new Part(PartType.face1_12, "Sprites/face/type_1/face1_12", true);
        faceData2.PartDictionary[PartType.mouses] = new Part(PartType.mouses, "Sprites/face/type_1/0-1 #1962", true);
        // After this line the caller's dictionary holds keys 0, 1 and 2, each with 18 parts.
        FaceDataDictionary[id2] = faceData2;
    }

}
