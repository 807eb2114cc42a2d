/// <summary>
/// 水果种类，none means no fruit.
/// </summary>
public enum FruitType
{
    none,
    chocolate,
    milk,
    coffee,
    strawberry,
    blueberry,
    avocado,
    banana,
    grape,
    watermelon,
    orange,
    shinning,
}
