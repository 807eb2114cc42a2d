using System.Collections.Generic;

public class DataManager
{
    public int LevelIndex = 1;
    public int HongBaoAmount;
    private Dictionary<int, LevelData> LevelDataDictionary = new Dictionary<int, LevelData>();

    public DataManager()
    {

    }

    /// <summary>
    /// Must run before GetCurLevelData, because the dictionary starts out empty.
    /// </summary>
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
    }

    public LevelData GetCurLevelData()
    {
        // The Dictionary indexer throws KeyNotFoundException when no data exists for LevelIndex.
        return LevelDataDictionary[LevelIndex];
    }
}
