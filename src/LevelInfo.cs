using UnityEngine;

/// <summary>
/// One level's data: its end point and checkpoints, its time and its score goal.
/// </summary>
[System.Serializable]
public class LevelInfo
{
	public GameObject EndPoint;
	public GameObject[] checkPoints;
	public float levelTime;
	public int levelscore;
}
