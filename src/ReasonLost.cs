/// <summary>
/// Four causes of losing a run, numbered in declaration order.
/// </summary>
public enum ReasonLost
{
    Obstacle,
    Pedestrian,
    Car,
    Happiness
}
