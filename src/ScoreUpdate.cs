/*
 * Every frame, writes a PlayerPrefs value into this object's Text, choosing which value by the
 * object's name. Awake zeroes "Score" first, so each scene load starts the score at 0.
 */
using UnityEngine;
using UnityEngine.UI;
public class ScoreUpdate : MonoBehaviour {

    void Awake()
    {
        PlayerPrefs.SetInt("Score", 0);
    }
	// Update is called once per frame
	void Update () {
        if (gameObject.name == "Percentage")
        {
            GetComponent<Text>().text = PlayerPrefs.GetInt("PercentageInt").ToString() + "%";
        }
        else if (gameObject.name == "Score Points")
        {
            GetComponent<Text>().text = "" + PlayerPrefs.GetInt("Score");
        }
        else
        {
            // Any other name shows a high score: "Best" plus HighScore when LvlSelected is 0, and
            // "Extreme" plus HighScoreX otherwise.
            if (PlayerPrefs.GetInt("LvlSelected") == 0)
            {
                GetComponent<Text>().text = "Best " + PlayerPrefs.GetInt("HighScore").ToString();

            }
            else
            {
                GetComponent<Text>().text = "Extreme " + PlayerPrefs.GetInt("HighScoreX").ToString();
            }
        }
	}
}
