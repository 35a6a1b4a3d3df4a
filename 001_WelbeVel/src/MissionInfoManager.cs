using UnityEngine;

public class MissionInfoManager : MonoBehaviour
{
	public MissionInfo[] _missionInfos;

	public int GetMissionInfoIndex(int id)
	{
		for (int i = 0; i < _missionInfos.Length; i++)
		{
			if (_missionInfos[i]._id == id)
				return i;
		}
		return -1;
	}
}
