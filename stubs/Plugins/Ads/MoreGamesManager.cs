// Stand-in for the more-games plugin: no page is shown here; it logs what it would show.
using UnityEngine;

public class MoreGamesManager
{
	private static MoreGamesManager _instance;

	public static MoreGamesManager Instance
	{
		get
		{
			if (_instance == null)
				_instance = new MoreGamesManager();
			return _instance;
		}
	}

	public void Show()
	{
		Debug.Log("More games: would show the more-games page");
	}
}
