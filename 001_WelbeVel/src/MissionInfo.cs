using System;

[Serializable]
public class MissionInfo
{
	public int _id;
	public string _title;
	public string _description;
	public int _objective1Prize;
	public int _objective2Prize;
	public int _objective3Prize;
}
