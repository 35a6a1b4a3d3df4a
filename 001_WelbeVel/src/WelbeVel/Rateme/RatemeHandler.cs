using UnityEngine;

namespace WelbeVel.Rateme
{
	public class RatemeHandler : MonoBehaviour
	{
		public GameObject _dialog;
		public string _url;

		public void ShowNow()
		{
			if (!FindObjectOfType<GameManager>().GetProgress().IsGameRated())
				_dialog.SetActive(true);
		}

		public void Rate()
		{
			FindObjectOfType<GameManager>().GetProgress().SaveGameRating();
			Application.OpenURL(_url);
			_dialog.SetActive(false);
		}
	}
}
