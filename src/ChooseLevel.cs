/*
 * Drives the main menu and level-select screen. Start sets up first-run progress and can open the
 * level panel directly. It then marks the levels allowed by the unlockLevel preference by hiding
 * their locks and filling in saved high scores and stars. Each levelN button loads the Loading
 * scene and records N as ParkingPlace, but only when N is within unlockLevel. The arrow buttons
 * slide a three-page panel strip whose position is kept in leftb. Button sounds go through the
 * BGSound component on the forSound object, gated by sound preferences.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;

public class ChooseLevel : MonoBehaviour {


	/// <summary>
	/// One lock image per level, in level order; index k-1 belongs to level k.
	/// </summary>
	public RawImage[] locks;
    public Animation left;
    public Animation right;
    public Animation panel3;
    /// <summary>
    /// Current page of the level strip, 0, 1 or 2. leftclick and rightclick choose their clips from
    /// it and store the next page.
    /// </summary>
    int leftb;
    /// <summary>
    /// Score labels in level order, filled by setScore for unlocked levels only.
    /// </summary>
    public Text[] HighScore;
    /// <summary>
    /// One star container per level. Its child images are retextured by setStars.
    /// </summary>
    public Transform[] StarsC;
    /// <summary>
    /// Rebuilt for each level inside setStars. Index 0 holds the container StarsC[i] itself, not a
    /// star.
    /// </summary>
    public List<Transform> StarPoints;
    /// <summary>
    /// Scratch array of every transform under the current star container, reassigned for each level
    /// in setStars.
    /// </summary>
    Transform[] Star_objs;
    public Texture starT;
    public RawImage Play;
    public RawImage MoreGames;
    public RawImage RateUs;
    public RawImage Policy;
    public Transform PanelChooselevel;
    public Animation Chooselevel;
    public Button left123;
    public Button right123;
    public Button Back123;

    void Start()
    {
        GameObject forad = GameObject.Find("Add");
        GoogleMobileAdsDemoScript add = forad.GetComponent<GoogleMobileAdsDemoScript>();
        add.showB();

        musicOnOff2();
        
        // PlayerPrefs.GetInt returns 0 for a missing key, so this runs only on first launch. It
        // unlocks level 1 and stores a non-zero marker so it never runs again.
        if (PlayerPrefs.GetInt("123456") == 0)
        {
            PlayerPrefs.SetInt("unlockLevel", 1);
            PlayerPrefs.SetInt("123456", 100);
        }

        // When SelectLevel is 1, the menu opens already on the level panel. The three menu buttons
        // get moved pivots and the panel's offsets are zeroed so its edges sit on its anchors. The
        // flag is then cleared so the next start shows the normal menu.
        if (PlayerPrefs.GetInt("SelectLevel") == 1)
        {
            RectTransform GameOverRect = PanelChooselevel.GetComponent<RectTransform>();
            RectTransform GameOverRect1 = Play.GetComponent<RectTransform>();
            RectTransform GameOverRect2 = MoreGames.GetComponent<RectTransform>();
            RectTransform GameOverRect3 = RateUs.GetComponent<RectTransform>();
            GameOverRect3.pivot = new Vector2(1.7f, 5.2f);
            GameOverRect2.pivot = new Vector2(1.7f, 4.0f);
            GameOverRect1.pivot = new Vector2(1.5f, 1.5f);
            GameOverRect.offsetMin = new Vector2(0, 0);
            GameOverRect.offsetMax = new Vector2(0, 0);
            PlayerPrefs.SetInt("SelectLevel", 0);

        }
        // All three passes read unlockLevel, so they depend on the first-run setup above having
        // stored at least 1.
        setLockTexture();
        setScore();
        setStars();
    }

    void Update()
    {

    }


    /// <summary>
    /// Hides the lock on each unlocked level. With unlockLevel 3, locks[0] to locks[2] are
    /// disabled. locks must hold at least unlockLevel entries.
    /// </summary>
    void setLockTexture()
    {
        int n = PlayerPrefs.GetInt("unlockLevel");
        for (int i = 0; i < n; i++)
        {
            locks[i].enabled = false;
        }

    }

    void setScore()
    {
        int n = PlayerPrefs.GetInt("unlockLevel");
        for (int i = 0; i < n; i++)
        {
            // Preference keys are 1-based: index 0 shows HighScore1, index 1 shows HighScore2, and
            // so on.
            HighScore[i].text = PlayerPrefs.GetInt("HighScore" + (i + 1)).ToString();
        }
    }

    /// <summary>
    /// Gives each unlocked level as many filled stars as its saved StarScore. StarScoreN is written
    /// by GameOver and never lowered there.
    /// </summary>
    void setStars()
    {
        int n1 = PlayerPrefs.GetInt("unlockLevel");
        for (int i = 0; i < n1; i++)
        {
            // GetComponentsInChildren includes the container itself, which comes first.
            Star_objs = StarsC[i].GetComponentsInChildren<Transform>();
            StarPoints = new List<Transform>();

            foreach (Transform sp in Star_objs)
            {
                // The comparison is with this menu object's transform, not the container, so the
                // container stays in the list at index 0.
                if (sp != transform)
                {
                    Star_objs = StarsC[i].GetComponentsInChildren<Transform>();
                    StarPoints.Add(sp);
                 
                }
            }
            int n = PlayerPrefs.GetInt("StarScore" + (i + 1));
            for (int j = 0; j < n; j++)
            {
                // The +1 skips the container at index 0. With StarScore2 equal to 2, StarPoints[1]
                // and StarPoints[2] get starT, and the rest keep their current texture.
                StarPoints[j + 1].gameObject.GetComponent<RawImage>().texture = starT;
            }
        }
    }
    /// <summary>
    /// Level 1 has no unlock check because first-run setup always stores unlockLevel of at least 1.
    /// </summary>
    public void level1()
    {
            // Click feedback in this menu is gated by the sound1 preference. A value of 1 silences
            // it.
            int n1 = PlayerPrefs.GetInt("sound1");
            if (n1 != 1)
            {
                GameObject foo = GameObject.Find("forSound");
                BGSound sn = foo.GetComponent<BGSound>();
                sn.BTEffect();
            }
            Application.LoadLevel("Loading");
            // ParkingPlace is the level number that GameOver appends to its BestTime, HighScore
            // and StarScore keys.
            PlayerPrefs.SetInt("ParkingPlace", 1);
    }
    /// <summary>
    /// Levels 2 to 25 share one pattern. The click sound always plays, but the scene loads and
    /// ParkingPlace is stored only when unlockLevel has reached the level's number.
    /// </summary>
    public void level2()
    {
            int n1 = PlayerPrefs.GetInt("sound1");
            if (n1 != 1)
            {
                GameObject foo = GameObject.Find("forSound");
                BGSound sn = foo.GetComponent<BGSound>();
                sn.BTEffect();
            }

            int n = PlayerPrefs.GetInt("unlockLevel");
            // With unlockLevel 1 this test fails, so tapping a locked level 2 gives only the click
            // sound.
            if (n >= 2)
            {
                Application.LoadLevel("Loading");
                PlayerPrefs.SetInt("ParkingPlace", 2);
            }
    }
    public void level3()
    {
            int n1 = PlayerPrefs.GetInt("sound1");
            if (n1 != 1)
            {
                GameObject foo = GameObject.Find("forSound");
                BGSound sn = foo.GetComponent<BGSound>();
                sn.BTEffect();
            }

            int n = PlayerPrefs.GetInt("unlockLevel");
            // Level 3 opens once unlockLevel is 3 or more.
            if (n >= 3)
            {
                Application.LoadLevel("Loading");
                PlayerPrefs.SetInt("ParkingPlace", 3);
            }
    }
    public void level4()
    {
            int n1 = PlayerPrefs.GetInt("sound1");
            if (n1 != 1)
            {
                GameObject foo = GameObject.Find("forSound");
                BGSound sn = foo.GetComponent<BGSound>();
                sn.BTEffect();
            }

            int n = PlayerPrefs.GetInt("unlockLevel");
            // Level 4 opens once unlockLevel is 4 or more.
            if (n >= 4)
            {
                Application.LoadLevel("Loading");
                PlayerPrefs.SetInt("ParkingPlace", 4);
            }
    }
    public void level5()
    {
            int n1 = PlayerPrefs.GetInt("sound1");
            if (n1 != 1)
            {
                GameObject foo = GameObject.Find("forSound");
                BGSound sn = foo.GetComponent<BGSound>();
                sn.BTEffect();
            }

            int n = PlayerPrefs.GetInt("unlockLevel");
            // Level 5 opens once unlockLevel is 5 or more.
            if (n >= 5)
            {
                Application.LoadLevel("Loading");
                PlayerPrefs.SetInt("ParkingPlace", 5);
            }
    }
    public void level6()
    {
            int n1 = PlayerPrefs.GetInt("sound1");
            if (n1 != 1)
            {
                GameObject foo = GameObject.Find("forSound");
                BGSound sn = foo.GetComponent<BGSound>();
                sn.BTEffect();
            }

            int n = PlayerPrefs.GetInt("unlockLevel");
            // Level 6 opens once unlockLevel is 6 or more.
            if (n >= 6)
            {
                Application.LoadLevel("Loading");
                PlayerPrefs.SetInt("ParkingPlace", 6);
            }
    }
    public void level7()
    {
            int n1 = PlayerPrefs.GetInt("sound1");
            if (n1 != 1)
            {
                GameObject foo = GameObject.Find("forSound");
                BGSound sn = foo.GetComponent<BGSound>();
                sn.BTEffect();
            }

            int n = PlayerPrefs.GetInt("unlockLevel");
            // Level 7 opens once unlockLevel is 7 or more.
            if (n >= 7)
            {
                Application.LoadLevel("Loading");
                PlayerPrefs.SetInt("ParkingPlace", 7);
            }
    }
    public void level8()
    {
            int n1 = PlayerPrefs.GetInt("sound1");
            if (n1 != 1)
            {
                GameObject foo = GameObject.Find("forSound");
                BGSound sn = foo.GetComponent<BGSound>();
                sn.BTEffect();
            }

            int n = PlayerPrefs.GetInt("unlockLevel");
            // Level 8 opens once unlockLevel is 8 or more.
            if (n >= 8)
            {
                Application.LoadLevel("Loading");
                PlayerPrefs.SetInt("ParkingPlace", 8);
            }
    }
    public void level9()
    {
            int n1 = PlayerPrefs.GetInt("sound1");
            if (n1 != 1)
            {
                GameObject foo = GameObject.Find("forSound");
                BGSound sn = foo.GetComponent<BGSound>();
                sn.BTEffect();
            }

            int n = PlayerPrefs.GetInt("unlockLevel");
            // Level 9 opens once unlockLevel is 9 or more.
            if (n >= 9)
            {
                Application.LoadLevel("Loading");
                PlayerPrefs.SetInt("ParkingPlace", 9);
            }
    }
    public void level10()
    {
            int n1 = PlayerPrefs.GetInt("sound1");
            if (n1 != 1)
            {
                GameObject foo = GameObject.Find("forSound");
                BGSound sn = foo.GetComponent<BGSound>();
                sn.BTEffect();
            }

            int n = PlayerPrefs.GetInt("unlockLevel");
            // Level 10 opens once unlockLevel is 10 or more.
            if (n >= 10)
            {
                Application.LoadLevel("Loading");
                PlayerPrefs.SetInt("ParkingPlace", 10);
            }
    }
    public void level11()
    {
            int n1 = PlayerPrefs.GetInt("sound1");
            if (n1 != 1)
            {
                GameObject foo = GameObject.Find("forSound");
                BGSound sn = foo.GetComponent<BGSound>();
                sn.BTEffect();
            }

            int n = PlayerPrefs.GetInt("unlockLevel");
            // Level 11 opens once unlockLevel is 11 or more.
            if (n >= 11)
            {
                Application.LoadLevel("Loading");
                PlayerPrefs.SetInt("ParkingPlace", 11);
            }
    }
    public void level12()
    {
            int n1 = PlayerPrefs.GetInt("sound1");
            if (n1 != 1)
            {
                GameObject foo = GameObject.Find("forSound");
                BGSound sn = foo.GetComponent<BGSound>();
                sn.BTEffect();
            }

            int n = PlayerPrefs.GetInt("unlockLevel");
            // Level 12 opens once unlockLevel is 12 or more.
            if (n >= 12)
            {
                Application.LoadLevel("Loading");
                PlayerPrefs.SetInt("ParkingPlace", 12);
            }
    }
    public void level13()
    {
            int n1 = PlayerPrefs.GetInt("sound1");
            if (n1 != 1)
            {
                GameObject foo = GameObject.Find("forSound");
                BGSound sn = foo.GetComponent<BGSound>();
                sn.BTEffect();
            }

            int n = PlayerPrefs.GetInt("unlockLevel");
            // Level 13 opens once unlockLevel is 13 or more.
            if (n >= 13)
            {
                Application.LoadLevel("Loading");
                PlayerPrefs.SetInt("ParkingPlace", 13);
            }
    }
    public void level14()
    {
            int n1 = PlayerPrefs.GetInt("sound1");
            if (n1 != 1)
            {
                GameObject foo = GameObject.Find("forSound");
                BGSound sn = foo.GetComponent<BGSound>();
                sn.BTEffect();
            }

            int n = PlayerPrefs.GetInt("unlockLevel");
            // Level 14 opens once unlockLevel is 14 or more.
            if (n >= 14)
            {
                Application.LoadLevel("Loading");
                PlayerPrefs.SetInt("ParkingPlace", 14);
            }
    }
    public void level15()
    {
            int n1 = PlayerPrefs.GetInt("sound1");
            if (n1 != 1)
            {
                GameObject foo = GameObject.Find("forSound");
                BGSound sn = foo.GetComponent<BGSound>();
                sn.BTEffect();
            }

            int n = PlayerPrefs.GetInt("unlockLevel");
            // Level 15 opens once unlockLevel is 15 or more.
            if (n >= 15)
            {
                Application.LoadLevel("Loading");
                PlayerPrefs.SetInt("ParkingPlace", 15);
            }
    }

    public void level16()
    {
            int n1 = PlayerPrefs.GetInt("sound1");
            if (n1 != 1)
            {
                GameObject foo = GameObject.Find("forSound");
                BGSound sn = foo.GetComponent<BGSound>();
                sn.BTEffect();
            }

            int n = PlayerPrefs.GetInt("unlockLevel");
            // Level 16 opens once unlockLevel is 16 or more.
            if (n >= 16)
            {
                Application.LoadLevel("Loading");
                PlayerPrefs.SetInt("ParkingPlace", 16);
            }
    }
    public void level17()
    {
            int n1 = PlayerPrefs.GetInt("sound1");
            if (n1 != 1)
            {
                GameObject foo = GameObject.Find("forSound");
                BGSound sn = foo.GetComponent<BGSound>();
                sn.BTEffect();
            }

            int n = PlayerPrefs.GetInt("unlockLevel");
            // Level 17 opens once unlockLevel is 17 or more.
            if (n >= 17)
            {
                Application.LoadLevel("Loading");
                PlayerPrefs.SetInt("ParkingPlace", 17);
            }
    }
    public void level18()
    {
            int n1 = PlayerPrefs.GetInt("sound1");
            if (n1 != 1)
            {
                GameObject foo = GameObject.Find("forSound");
                BGSound sn = foo.GetComponent<BGSound>();
                sn.BTEffect();
            }

            int n = PlayerPrefs.GetInt("unlockLevel");
            // Level 18 opens once unlockLevel is 18 or more.
            if (n >= 18)
            {
                Application.LoadLevel("Loading");
                PlayerPrefs.SetInt("ParkingPlace", 18);
            }
    }
    public void level19()
    {
            int n1 = PlayerPrefs.GetInt("sound1");
            if (n1 != 1)
            {
                GameObject foo = GameObject.Find("forSound");
                BGSound sn = foo.GetComponent<BGSound>();
                sn.BTEffect();
            }

            int n = PlayerPrefs.GetInt("unlockLevel");
            // Level 19 opens once unlockLevel is 19 or more.
            if (n >= 19)
            {
                Application.LoadLevel("Loading");
                PlayerPrefs.SetInt("ParkingPlace", 19);
            }
    }
    public void level20()
    {
            int n1 = PlayerPrefs.GetInt("sound1");
            if (n1 != 1)
            {
                GameObject foo = GameObject.Find("forSound");
                BGSound sn = foo.GetComponent<BGSound>();
                sn.BTEffect();
            }

            int n = PlayerPrefs.GetInt("unlockLevel");
            // Level 20 opens once unlockLevel is 20 or more.
            if (n >= 20)
            {
                Application.LoadLevel("Loading");
                PlayerPrefs.SetInt("ParkingPlace", 20);
            }
    }
    public void level21()
    {
            int n1 = PlayerPrefs.GetInt("sound1");
            if (n1 != 1)
            {
                GameObject foo = GameObject.Find("forSound");
                BGSound sn = foo.GetComponent<BGSound>();
                sn.BTEffect();
            }

            int n = PlayerPrefs.GetInt("unlockLevel");
            // Level 21 opens once unlockLevel is 21 or more.
            if (n >= 21)
            {
                Application.LoadLevel("Loading");
                PlayerPrefs.SetInt("ParkingPlace", 21);
            }
    }
    public void level22()
    {
            int n1 = PlayerPrefs.GetInt("sound1");
            if (n1 != 1)
            {
                GameObject foo = GameObject.Find("forSound");
                BGSound sn = foo.GetComponent<BGSound>();
                sn.BTEffect();
            }

            int n = PlayerPrefs.GetInt("unlockLevel");
            // Level 22 opens once unlockLevel is 22 or more.
            if (n >= 22)
            {
                Application.LoadLevel("Loading");
                PlayerPrefs.SetInt("ParkingPlace", 22);
            }
    }
    public void level23()
    {
            int n1 = PlayerPrefs.GetInt("sound1");
            if (n1 != 1)
            {
                GameObject foo = GameObject.Find("forSound");
                BGSound sn = foo.GetComponent<BGSound>();
                sn.BTEffect();
            }

            int n = PlayerPrefs.GetInt("unlockLevel");
            // Level 23 opens once unlockLevel is 23 or more.
            if (n >= 23)
            {
                Application.LoadLevel("Loading");
                PlayerPrefs.SetInt("ParkingPlace", 23);
            }
    }
    public void level24()
    {
            int n1 = PlayerPrefs.GetInt("sound1");
            if (n1 != 1)
            {
                GameObject foo = GameObject.Find("forSound");
                BGSound sn = foo.GetComponent<BGSound>();
                sn.BTEffect();
            }

            int n = PlayerPrefs.GetInt("unlockLevel");
            // Level 24 opens once unlockLevel is 24 or more.
            if (n >= 24)
            {
                Application.LoadLevel("Loading");
                PlayerPrefs.SetInt("ParkingPlace", 24);
            }
    }
    public void level25()
    {
            int n1 = PlayerPrefs.GetInt("sound1");
            if (n1 != 1)
            {
                GameObject foo = GameObject.Find("forSound");
                BGSound sn = foo.GetComponent<BGSound>();
                sn.BTEffect();
            }

            int n = PlayerPrefs.GetInt("unlockLevel");
            // Level 25 opens once unlockLevel is 25 or more.
            if (n >= 25)
            {
                Application.LoadLevel("Loading");
                PlayerPrefs.SetInt("ParkingPlace", 25);
            }
    }

    public void moregameclick()
    {
        int n1 = PlayerPrefs.GetInt("sound1");
        if (n1 != 1)
        {
            GameObject foo = GameObject.Find("forSound");
            BGSound sn = foo.GetComponent<BGSound>();
            sn.BTEffect();
        }
        // Application.OpenURL hands the fixed address to the platform. The menu itself does not
        // change.
        Application.OpenURL("https://play.google.com/store/apps/developer?id=example+studio");
        
    }

    /// <summary>
    /// Reverses playclick. The level panel plays its splash clip and each menu button plays its
    /// back clip, returning to the main menu layout.
    /// </summary>
    public void backclick()
    {
        int n1 = PlayerPrefs.GetInt("sound1");
        if (n1 != 1)
        {
            GameObject foo = GameObject.Find("forSound");
            BGSound sn = foo.GetComponent<BGSound>();
            sn.BTEffect();
        }
        Chooselevel.Play("splash");
        Play.animation.Play("back");
        MoreGames.animation.Play("backmore");
        RateUs.animation.Play("backrate");
        Policy.animation.Play("backpolicy");
    }

    /// <summary>
    /// Page moves are 0 to 1, 1 to 0 and 2 to 1. Any other value of leftb falls to the last branch,
    /// which shows page 0.
    /// </summary>
    public void leftclick()
    {
        int n1 = PlayerPrefs.GetInt("sound1");
        if (n1 != 1)
        {
            GameObject foo = GameObject.Find("forSound");
            BGSound sn = foo.GetComponent<BGSound>();
            sn.BTEffect();
        }
        // From page 0, leftclick plays the same clips and reaches the same page as rightclick does
        // from page 0.
        if (leftb == 0)
        {
           left.Play("panel1left");
            right.Play("panel2left");
            panel3.Play("panel3left1");
            
            leftb = 1;
            // Each move starts ArrowAnim, which blocks the arrows and back button while the panels
            // slide.
            StartCoroutine("ArrowAnim");
        }
        else if (leftb == 1)
        {
            left.Play("panel1right");
            right.Play("panel2right");
            panel3.Play("panel3right2");
            leftb = 0;
            StartCoroutine("ArrowAnim");
        }
        else if (leftb == 2)
        {
            left.Play("panel1right1");
            right.Play("panel2right1");
            panel3.Play("panel3right1");
            leftb = 1;
            StartCoroutine("ArrowAnim");
        }
        else
        {
            left.Play("panel1right");
            right.Play("panel2right");
            panel3.Play("panel3right2");
            leftb = 0;
            StartCoroutine("ArrowAnim");
        }
    }
    /// <summary>
    /// Page moves are 0 to 1, 1 to 2 and 2 to 1. As in leftclick, an unexpected leftb value resets
    /// to page 0.
    /// </summary>
    public void rightclick()
    {
        int n1 = PlayerPrefs.GetInt("sound1");
        if (n1 != 1)
        {
            GameObject foo = GameObject.Find("forSound");
            BGSound sn = foo.GetComponent<BGSound>();
            sn.BTEffect();
        }
        if (leftb == 0)
        {
            left.Play("panel1left");
            right.Play("panel2left");
            panel3.Play("panel3left1");
            leftb = 1;
            StartCoroutine("ArrowAnim");
        }
        else if (leftb == 1)
        {
            left.Play("panel1left1");
            right.Play("panel2left1");
            panel3.Play("panel3left2");
            leftb = 2;
            StartCoroutine("ArrowAnim");
        }
        else if (leftb == 2)
        {
            left.Play("panel1right1");
            right.Play("panel2right1");
            panel3.Play("panel3right1");
            leftb = 1;
            StartCoroutine("ArrowAnim");
        }
        else
        {
            left.Play("panel1right");
            right.Play("panel2right");
            panel3.Play("panel3right2");
            leftb = 0;
            StartCoroutine("ArrowAnim");
        }
    }
    /// <summary>
    /// Turns the two arrows and the back button off for two seconds of scaled game time, then back
    /// on. A press on a non-interactable button is ignored, so a second slide cannot start during
    /// that time.
    /// </summary>
    IEnumerator ArrowAnim()
    {
        left123.interactable = false;
        right123.interactable = false;
        Back123.interactable = false;
        yield return new WaitForSeconds(2);
        left123.interactable = true;
        right123.interactable = true;
        Back123.interactable = true;
        StopCoroutine("ArrowAnim");

    }

    /// <summary>
    /// Plays the forward menu clips that move the main buttons away and bring in the level-select
    /// panel. backclick undoes this.
    /// </summary>
    public void playclick()
    {
        int n1 = PlayerPrefs.GetInt("sound1");
        if (n1 != 1)
        {
            GameObject foo = GameObject.Find("forSound");
            BGSound sn = foo.GetComponent<BGSound>();
            sn.BTEffect();
        }
        Play.animation.Play("play");
        MoreGames.animation.Play("moregame");
        RateUs.animation.Play("rate");
        Chooselevel.Play("chooselevel");

        Policy.animation.Play("policy");

    }

    /// <summary>
    /// Sets menu music from the soundImage preference, where 1 means muted. Either way the
    /// play-area and car engine sounds are stopped, so neither keeps playing in the menu.
    /// </summary>
    public void musicOnOff2()
    {
        int n = PlayerPrefs.GetInt("soundImage");
        if (n != 1)
        {
            GameObject foo = GameObject.Find("forSound");
            BGSound sn = foo.GetComponent<BGSound>();

            sn.bgPlay();
            
            sn.playAreaStop();
            sn.CarEngineStop();
        }
        else
        {
            GameObject foo = GameObject.Find("forSound");
            BGSound sn = foo.GetComponent<BGSound>();

            sn.bgStop();
            
            sn.playAreaStop();
            sn.CarEngineStop();
        }
        
    }

    public void rateusclick()
    {
        // Unlike the other menu buttons, this click sound is gated by soundImage rather than
        // sound1.
        int n1 = PlayerPrefs.GetInt("soundImage");
        if (n1 != 1)
        {
            GameObject foo = GameObject.Find("forSound");
            BGSound sn = foo.GetComponent<BGSound>();
            sn.BTEffect();
        }
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.christmas3dcarparkingmania");
       
    }

    /// <summary>
    /// Plays no click sound before opening the address.
    /// </summary>
    public void PrivacyPolicyClick()
    {
        Application.OpenURL("http://games.example/Example_Studio_Privacy_policy.php");
    }

}
