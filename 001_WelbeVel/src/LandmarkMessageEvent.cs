using UnityEngine;
using System;

public enum MissionType
{
	CheckPoint,
	Drop
}

public class LandmarkMessageEvent : EventArgs
{
	public string MarkID;
	public MissionType Objective;
	public Vector3 Position;
}
