/*
 * Builds the run score from elapsed time multiplied by the current level, shows it live, and saves
 * a new high score as soon as the old one is passed. Whenever the score passes the level
 * threshold, the threshold doubles and RoosterController.platformBackSpeed rises by speedInc,
 * until Level reaches maxLevels. After game over, Update only writes the final score to YourScore.
 */
using UnityEngine;
using UnityEngine.UI;

public class Score : MonoBehaviour {
    float score;
    public Text scoreTxt, HighScoreTxt;
    int HighScore;
    int maxLevels = 10;
    public float speedInc;
    int Level = 1;
    float levelScore;
    public Text YourScore;
    // Use this for initialization
    void Start () {
        levelScore = 50;
        score = 0;
        HighScore = PlayerPrefs.GetInt("HighScore", 0);

    }
	
	// Update is called once per frame
	void Update () {
	    if(!RoosterController.gameOver)
        {
            // Example: at level 1 the score gains 2 per second, so it passes 50 after 25 s. Level
            // 2 then needs 100 and gains 4 per second.
            score += (Time.deltaTime * 2 * Level);
            scoreTxt.text=((int)score).ToString();
            if((int)score >HighScore)
            {
                HighScore = (int)score;
                HighScoreTxt.gameObject.SetActive(true);
                PlayerPrefs.SetInt("HighScore",HighScore);
                PlayerPrefs.Save();
            }

            if(score >levelScore)
            {
                LevelUp();
            }
        }
        else
        {
            YourScore.text=((int)score).ToString();
        }
	}

    void LevelUp()
    {
        // From level 10 on this returns early, so levelScore stops doubling and LevelUp is called
        // every frame without effect.
        if(Level >= maxLevels)
        {
            return;
        }
        
        levelScore = levelScore * 2;
        Level++;
        RoosterController.platformBackSpeed += speedInc;
    }
}
