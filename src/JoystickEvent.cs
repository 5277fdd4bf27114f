/// <summary>
/// Whether the joystick may fly the player, set by PlayerController's zones.
/// </summary>
public class JoystickEvent {
	public static bool fly;
}
