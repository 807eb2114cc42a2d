/// <summary>
/// 发型，one per hairstyle prefab under animation/.
/// </summary>
public enum HairType
{
    faxing1_1,
    faxing1_2,
    faxing2_1,
    faxing3_1,
}
