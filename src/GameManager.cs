using UnityEngine;

// Hands control from the sniper to the chase when the last enemy dies in a level with a car (Bullet).
// The scene sets sniperRig (the sniper's rig with FPS) and raceControls (the car's controls, "RaceControls").
public class GameManager : MonoBehaviour
{
	public GameObject sniperRig;
	public GameObject raceControls;

	public void SwitchControl ()
	{
		sniperRig.SetActive(false);
		raceControls.SetActive(true);
	}
}
