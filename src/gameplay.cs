/// <summary>
/// The dog chosen to play, 0 to 4, that dogsactive switches on.
/// </summary>
public class gameplay {
	public static int count;
}
