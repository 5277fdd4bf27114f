/// <summary>
/// Which destination a Teleport uses: another scene, a place, an object, or a URL.
/// </summary>
public enum TeleportTarget {
	AnotherMainScene,
	AnotherPlace,
	AnotherObject,
	OpenURL
}
