/*
 * Each time the object is enabled, starts an endlessly looping DOTween sequence on the
 * RectTransform. It tilts to 20 and then −20 degrees around Z and back to zero, then to 45 and −45
 * degrees around X and back, and one loop takes 5.4 seconds.
 */
using UnityEngine;
using DG.Tweening;

public class TurningAnimation : MonoBehaviour {

  private RectTransform _rectTransform;

  private void OnEnable() {
    this._rectTransform = this.GetComponent<RectTransform>();
    this.Rotate();
  }

  private void Rotate() {
    Sequence mySequence = DOTween.Sequence();
    mySequence.SetLoops(-1);
    mySequence.Append(this._rectTransform.DOLocalRotate(new Vector3(0, 0, 20), 0.7f));
    mySequence.Append(this._rectTransform.DOLocalRotate(new Vector3(0, 0, -20), 0.7f));
    mySequence.Append(this._rectTransform.DOLocalRotate(new Vector3(0, 0, 0), 1f));
    mySequence.Append(this._rectTransform.DOLocalRotate(new Vector3(45, 0, 0), 1f));
    mySequence.Append(this._rectTransform.DOLocalRotate(new Vector3(-45, 0, 0), 1f));
    mySequence.Append(this._rectTransform.DOLocalRotate(new Vector3(0, 0, 0), 1f));
  }
}
