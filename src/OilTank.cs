using UnityEngine;

// An oil barrel (tag "Barrel") that FPS blows up after enough hits.
public class OilTank : MonoBehaviour
{
	public int health = 2;

	// takes one hit; true once, on the hit that destroys it
	public bool DoDamage ()
	{
		if (health <= 0)
			return false;
		health--;
		return health == 0;
	}
}
