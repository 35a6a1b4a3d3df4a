/*
 * Shows the progress of the LoadingScreen on the same GameObject as a fill bar and a percentage
 * label. For example, progress 0.456 shows 45%, because the cast to int drops the fraction.
 */
using UnityEngine;
using UnityEngine.UI;

namespace WelbeVel.LoadingScreen
{
    public class ProgressBar : MonoBehaviour
    {
        public Image Bar;
        public Text Text;
        private LoadingScreen ls;
        // Use this for initialization
        void Start()
        {
            ls = GetComponent<LoadingScreen>();
        }

        // Update is called once per frame
        void Update()
        {

            if (Bar != null)
            {
                Bar.fillAmount = ls.Progress;
            }

            if (Text != null)
            {
                Text.text = ((int)(ls.Progress * 100)) + "%";
            }
        }
    }
}
