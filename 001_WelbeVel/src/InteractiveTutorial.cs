/*
 * Steps a tutorial through states 0 to 5 by switching tutorialScreens and textScreens on and off.
 * NextScreen only advances when the caller passes the current state, so a call carrying an earlier
 * step's number does nothing once the tutorial has moved on. The indices used require at least six
 * tutorialScreens and seven textScreens.
 */
using UnityEngine;

public class InteractiveTutorial : MonoBehaviour {
    public GameObject[] tutorialScreens;
    public GameObject[] textScreens;

    public int tutState = 0;

    // Use this for initialization
    void Start () {
        // State 0 shows the first screen and the first text.
        tutorialScreens[0].SetActive(true);
        textScreens[0].SetActive(true);
	}

    public void NextScreen(int state)
    {
        if (state == tutState)
        {
            if (tutState == 0)
            {
                tutorialScreens[1].SetActive(true);
                textScreens[0].SetActive(false);
                textScreens[1].SetActive(true);
                tutState = 1;
            }
            else if (tutState == 1)
            {
                tutorialScreens[2].SetActive(true);
                textScreens[1].SetActive(false);
                textScreens[2].SetActive(true);
                tutState = 2;
            }
            else if (tutState == 2)
            {
                // Leaving state 2 clears the first three screens and starts a second group at
                // index 3. textScreens 3 stays on through states 3 to 5 while the text beside it
                // changes.
                tutorialScreens[0].SetActive(false);
                tutorialScreens[1].SetActive(false);
                tutorialScreens[2].SetActive(false);
                tutorialScreens[3].SetActive(true);
                textScreens[2].SetActive(false);
                textScreens[3].SetActive(true);
                textScreens[4].SetActive(true);
                tutState = 3;
            }
            else if (tutState == 3)
            {
                tutorialScreens[4].SetActive(true);
                textScreens[4].SetActive(false);
                textScreens[5].SetActive(true);
                tutState = 4;
            }
            else if (tutState == 4)
            {
                tutorialScreens[5].SetActive(true);
                textScreens[5].SetActive(false);
                textScreens[6].SetActive(true);
                tutState = 5;
            }
            else
            {
                // A matching call at state 5 ends the tutorial.
                EndTutorial();
            }
        }
        
    }

    /// <summary>
    /// Hides the second group of screens and texts, then deactivates this GameObject.
    /// </summary>
    void EndTutorial()
    {
        tutorialScreens[3].SetActive(false);
        tutorialScreens[4].SetActive(false);
        tutorialScreens[5].SetActive(false);

        textScreens[3].SetActive(false);
        textScreens[6].SetActive(false);

        gameObject.SetActive(false);
    }
}
