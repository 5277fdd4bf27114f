/// <summary>
/// Enemy movement: patrol between points or stay idle, chosen per enemy by EnemyAt.
/// </summary>
public enum movementType {
	MovingBetweenPoints,
	Idle
}
