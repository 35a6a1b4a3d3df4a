/*
 * Runs the hangar screen, where the player pages through plane models one at a time, each with its
 * dot, name and, if still locked, a buy button. The selected index is kept in
 * GameManager.CurrentPlane, so other scripts share it, and the mission buttons are refreshed after
 * each change. Init runs lazily from Start and from each public entry point, so calls made before
 * Start still find the GameManager.
 */
using UnityEngine;
using UnityEngine.UI;

public class Hangar : MonoBehaviour {
	/// <summary>
	/// All four arrays are read with the same plane index, so each needs at least _planes.Length
	/// entries.
	/// </summary>
	public GameObject[] _planes;
	public string[] _planeNames;
	public int[] _planeCost;
	public GameObject[] _dots;
	public Text _nameLabel;
	public GameProgress _gameProgress;
	public GameObject _buyButton;
	public GameObject _goldBuyButton;
	public Text _priceTag;
	public Text _goldPriceTag;
	public GameObject _shop;
	public GameObject _notEnoughGold;

	public Gold _gold;

	public MissionButtonsArea _missionButtonsArea;

	private GameManager _gameman;

	private bool _initOK = false;

	void Start () {
		Init();
	}
	
	public void NextPlane () {
		CyclePlane(true);
	}

	public void PreviousPlane () {
		CyclePlane(false);
	}

	public void UnlockPlane() {
		Init();
		int current_plane = _gameman.CurrentPlane;
		// Unlocking happens only when _gold.Remove reports success; otherwise the shop opens on
		// the not-enough-gold panel.
		if( _gold.Remove( _planeCost[current_plane] )) {
			// Plane 2 is a bundle: one charge of _planeCost[2] unlocks planes 0, 1 and 2 and logs
			// a purchase for each.
			if(current_plane == 2){
				_gameProgress.UnlockPlane(0);
				_gameProgress.UnlockPlane(1);
				_gameProgress.UnlockPlane(2); 
				_buyButton.SetActive(false);
				_goldBuyButton.SetActive(false);
				string b = _planeNames[0];
				AnalyticEvents.BoughtPlane(b);
				b = _planeNames[1];
				AnalyticEvents.BoughtPlane(b);
				b = _planeNames[2];
				AnalyticEvents.BoughtPlane(b);
			}
			else{
				_gameProgress.UnlockPlane(current_plane);
				_buyButton.SetActive(false);
				string b = _planeNames[current_plane];
				AnalyticEvents.BoughtPlane(b);
			}
			
		}
		else {
			_shop.SetActive(true);
			_notEnoughGold.SetActive(true);
		}
	}

	// Private methods
	private void CyclePlane(bool forward) {
		// Hide current plane
		Init();
		_planes[_gameman.CurrentPlane].SetActive(false);
		_dots[_gameman.CurrentPlane].SetActive(false);

		// Set plane
		if (forward) {
			_gameman.CurrentPlane++;
			// Wraps around: with three planes, forward from 2 gives 0 and back from 0 gives 2.
			if (_gameman.CurrentPlane >= _planes.Length) {
				_gameman.CurrentPlane = 0;
			}
		}
		else {
			_gameman.CurrentPlane--;
			if (_gameman.CurrentPlane < 0) {
				_gameman.CurrentPlane = _planes.Length - 1;
			}
		}

		// Show current spinning plane
		ActivatePlane();

		_missionButtonsArea.UpdateButtons();
	}

	private void ActivatePlane() {
		// Reset new plane rotation
		_planes[_gameman.CurrentPlane].transform.localRotation = Quaternion.identity;

		_planes[_gameman.CurrentPlane].SetActive(true);
		_dots[_gameman.CurrentPlane].SetActive(true);

		// Setup label
		_nameLabel.text = _planeNames[_gameman.CurrentPlane];
		// Setup buy button if plane is locked
		bool unlocked = _gameProgress.IsPlaneUnlocked( _gameman.CurrentPlane);
		if( _gameman.CurrentPlane == 2){
			_goldBuyButton.SetActive(!unlocked);
			_buyButton.SetActive(false);
		} else {
			_goldBuyButton.SetActive(false);
			_buyButton.SetActive(!unlocked);
			_priceTag.text = Gold.Format( _planeCost[_gameman.CurrentPlane] );
		}

		
	}

	private void Init() {
		if (_initOK == true) {
			return;
		}
		_gameman = FindObjectOfType<GameManager>();
		
		// Initialize to first
		ActivatePlane();

		_initOK = true;
	}
}
