// Replacement of the PathManager of the Simple Waypoint System asset (not its code): the waypoints a hoMove walks.
using UnityEngine;

public class PathManager : MonoBehaviour
{
	public Transform[] waypoints = new Transform[0];
}
