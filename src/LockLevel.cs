using UnityEngine;

/// <summary>
/// The worlds and their levels that collision.UnlockLevels walks: one world, "World1", of ten levels.
/// </summary>
public class LockLevel : MonoBehaviour {

	public static int worlds = 1;
	public static int levels = 10;
}
