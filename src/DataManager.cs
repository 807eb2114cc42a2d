/*
 * Holds level and face presets keyed by id and serves the ones for the current level. Awk must run
 * first so that LevelData.InitData and FaceData.InitData fill both dictionaries.
 */
using System.Collections.Generic;

public class DataManager
{
    public int LevelIndex = 1;
    public int HongBaoAmount;
    private Dictionary<int, LevelData> LevelDataDictionary = new Dictionary<int, LevelData>();
    private Dictionary<int, FaceData> FaceDataDictionary = new Dictionary<int, FaceData>();

    public DataManager()
    {

    }

    public void Awk()
    {
        LoadData();
        InitLoadData();
    }

    private void LoadData()
    {

    }

    private void InitLoadData()
    {
        LevelData.InitData(LevelDataDictionary);
        FaceData.InitData(FaceDataDictionary);
    }

    public LevelData GetCurLevelData()
    {
        // Throws KeyNotFoundException if LevelIndex has no entry. GetCurFaceData inherits this and
        // then looks up the level's FaceId.
        return LevelDataDictionary[LevelIndex];
    }

    /// <summary>
    /// 当前关卡的面部预设
    /// </summary>
    public FaceData GetCurFaceData()
    {
        return FaceDataDictionary[GetCurLevelData().FaceId];
    }
}
