/// <summary>
/// 面部部件，the keys of FaceData.PartDictionary.
/// </summary>
public enum PartType
{
    earL,
    earR,
    neck,
    faceDi,
    yanbaiR,
    yanbaiL,
    eyeR,
    eyeL,
    yanyingL,
    yanyingR,
    hear,
    faqia,
    nose,
    meiR,
    meiL,
    face1_13,
    face1_12,
    mouses,
}
