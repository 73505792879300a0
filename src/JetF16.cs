using UnityEngine;

// A jet (tag "Plane") that FPS blows up after enough hits.
public class JetF16 : MonoBehaviour
{
	public int health = 3;

	// takes one hit; true once, on the hit that destroys it
	public bool DoDamage ()
	{
		if (health <= 0)
			return false;
		health--;
		return health == 0;
	}
}
