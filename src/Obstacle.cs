/*
 * Tags a scene object with its obstacle type, defaulting to None.
 */
using UnityEngine;

public class Obstacle : MonoBehaviour {
	public ObstacleTypes type = ObstacleTypes.None;

	public void StartObstacle() {
	}
}
