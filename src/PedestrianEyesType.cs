/// <summary>
/// Pedestrian eye states, numbered 0 to 2 in declaration order.
/// </summary>
public enum PedestrianEyesType
{
    Normal,
    Angry,
    Dead
}
