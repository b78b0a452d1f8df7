/*
 * Scores a finished level and plays the result screen. gameover stops audio and the player's car,
 * then reads the finishing seconds from Timer. It updates per-level PlayerPrefs records keyed by
 * the ParkingPlace number (BestTime, HighScore, StarScore), plus a Stars value for this run. Three
 * coroutines then animate the result: StarImages reveals the stars and finally freezes game time,
 * while BestTimer and HighscoreTimer count the saved records up on screen.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class GameOver : MonoBehaviour 
{
	CarCamera carCamera;
	public Text YourTime;
	public Text BestTime;
	public Text TargetTime;
	public Text HighScore;
	public Canvas levelcompleted;
	public int scoresecond;
	public RawImage[] stars;
	public Texture starsT;
	public int starscore;
	/// <summary>
	/// Target time in seconds. Start shows it as mm:ss, so 95 displays as 01:35.
	/// </summary>
	public int tTime;
	public Animation levelcompleteA;
	public RawImage LevelName;
	public Texture WellDone;
	public Texture Excellent;

	void Start()
	{
		levelcompleted.enabled = false;
		int minutes = tTime/60;
		int seconds = tTime%60;
		TargetTime.text = minutes.ToString("00")+":"+seconds.ToString("00");
	}

	void Update()
	{
 
	}

	public void gameover()
	{
        // The soundImage value is read once here and reused for the result sounds further down. 1
        // means muted.
        int n = PlayerPrefs.GetInt("soundImage");
        if (n != 1)
        {
            GameObject foo = GameObject.Find("forSound");
            BGSound sn = foo.GetComponent<BGSound>();


            sn.bgStop();
            sn.CarEngineStop();
            sn.playAreaStop();

        }
        

        GameObject mainCamera = GameObject.Find("MainCamera");
        Level l = mainCamera.GetComponent<Level>();
        // MyCar indexes Level.UserCar, so it must be a valid index into that array.
        l.UserCar[PlayerPrefs.GetInt("MyCar")].GetComponent<CarDriver>().breakCar();

        Timer t = mainCamera.GetComponent<Timer>();
        scoresecond = t.i;
			
		int minutes = scoresecond/60;
		int seconds = scoresecond%60;
		YourTime.text = minutes.ToString("00")+":"+seconds.ToString("00");

		int pp = PlayerPrefs.GetInt("ParkingPlace");
        string s = "" + pp;

        // A zero FirstBestTime means no record yet. The first finish seeds BestTime with its own
        // time and marks the flag non-zero, so a stored 0 is never treated as a best time.
        int tscore = PlayerPrefs.GetInt("FirstBestTime"+s);
		if(tscore==0)
		{
			PlayerPrefs.SetInt("BestTime"+s,scoresecond);
			PlayerPrefs.SetInt("FirstBestTime"+s,50);
		}
			
		int cscore = PlayerPrefs.GetInt("BestTime"+s);
        if(scoresecond < cscore)
			{
				PlayerPrefs.SetInt("BestTime"+s,scoresecond);
			}
			
        if (t.scoreL > 2)
        {
            // starscore * scoreL / 2 is integer division before the float scale. With starscore 60
            // and scoreL 5 that gives 150, then 307.5, truncated to 307. HighScore only ever
            // rises.
            int totalscore = (int)((starscore * t.scoreL / 2) * 2.05f);
            if (totalscore > PlayerPrefs.GetInt("HighScore" + s))
            {
                PlayerPrefs.SetInt("HighScore" + s, totalscore);
            }
		        }
        else
        {
            // With scoreL 2 or less the multiplier is 1: starscore 60 gives 30, then 61.5, stored
            // as 61 if higher.
            int totalscore = (int)((starscore * 1 / 2) * 2.05f);
            if (totalscore > PlayerPrefs.GetInt("HighScore" + s))
            {
                PlayerPrefs.SetInt("HighScore" + s, totalscore);
            }
        }

        // Star thresholds come from starscore. With starscore 60, starimg is 30 and starimgextra
        // is 15. A finish in 30 s or less earns 3 stars, 45 s or less earns 2, and anything slower
        // earns 1.
        int starimg = starscore/2;
		int starimgextra = starimg / 2;
		
		if(scoresecond<=starimg)
		{
			// StarScore keeps the best rating ever reached, while Stars holds only this run's
			// count for StarImages.
			if(PlayerPrefs.GetInt("StarScore"+s) < 3)
			{
				PlayerPrefs.SetInt("StarScore"+s,3);
				
			}
			LevelName.texture = Excellent;
			PlayerPrefs.SetInt("Stars",3);

            GameObject foo = GameObject.Find("forSound");
            BGSound sn = foo.GetComponent<BGSound>();
            if (n != 1)
                sn.ExcellentPlay();
           
            

        }
		else if(scoresecond<=starimg+starimgextra)
		{
			if(PlayerPrefs.GetInt("StarScore"+s) < 2)
			{
				PlayerPrefs.SetInt("StarScore"+s,2);
				
			}
			LevelName.texture = WellDone;
			PlayerPrefs.SetInt("Stars",2);

            GameObject foo = GameObject.Find("forSound");
            BGSound sn = foo.GetComponent<BGSound>();
            if (n != 1)
                sn.BrilliantPlay();

        }
		else
		{
			if(PlayerPrefs.GetInt("StarScore"+s) < 1)
			{
				PlayerPrefs.SetInt("StarScore"+s,1);
				
			}
			LevelName.texture = WellDone;
			PlayerPrefs.SetInt("Stars",1);

            GameObject foo = GameObject.Find("forSound");
            BGSound sn = foo.GetComponent<BGSound>();
            if (n != 1)
                sn.GoodPlay();

        }
        
		carCamera = GetComponent<CarCamera> ();
	
		carCamera.height = 50; 
		carCamera.speed = 0.02f;

		// The three coroutines run side by side. StarImages sets timeScale to 0 at its end, and
		// WaitForSeconds uses scaled time, so any counter still waiting then stays paused until
		// timeScale is restored.
		StartCoroutine("StarImages");
		StartCoroutine("BestTimer");
		StartCoroutine("HighscoreTimer");
		levelcompleted.enabled = true;
		levelcompleteA.Play("welldone");
		 
	}
	
	/// <summary>
	/// Reveals one star every 0.7 s, each with a star sound unless muted. After a two-second pause
	/// it calls showI on the Add object and stops game time.
	/// </summary>
	IEnumerator StarImages() 
	{
		int n = PlayerPrefs.GetInt("Stars");
		for (int i= 0; i < n; i++)
        {
			stars[i].texture = starsT;
           
            int sa = PlayerPrefs.GetInt("soundImage");
            if (sa != 1)
            {
                GameObject foo = GameObject.Find("forSound");
                BGSound sn = foo.GetComponent<BGSound>();
                sn.Starsoundplay();
            }
            yield return new WaitForSeconds(0.7f);
        }
		yield return new WaitForSeconds(2);
		GameObject go1 = GameObject.Find("Add");
		GoogleMobileAdsDemoScript add = go1.GetComponent<GoogleMobileAdsDemoScript>();
		add.showI();

        Time.timeScale = 0.0f;
		StopCoroutine("StarImages");
	}

	IEnumerator BestTimer()
	{
		int pp = PlayerPrefs.GetInt("ParkingPlace");
        string s = "" + pp;
        // A stored 125 gives minutes 2 and seconds 5. The label steps through 00: and 01:, then
        // 02:00 up to 02:05.
        int s1 = PlayerPrefs.GetInt("BestTime"+s);
		
		int minutes = s1 / 60;
		int seconds = s1 % 60;
		
		
		for(int i = 0; i < minutes; i++)
		{
			yield return new WaitForSeconds(0.1f);
			BestTime.text = i.ToString("00") + ":";
		}
		for(int i = 0; i<= seconds; i++)
		{
			yield return new WaitForSeconds(0.01f);
			BestTime.text = minutes.ToString("00")+":"+i.ToString("00");
		}
		StopCoroutine("BestTimer");

	}
	IEnumerator HighscoreTimer()
	{
		int pp = PlayerPrefs.GetInt("ParkingPlace");
        string s = "" + pp;
        int s1 = PlayerPrefs.GetInt("HighScore"+s);


        // Each pass adds 112 (111 here plus the ++i), so a 300 high score shows 0, 112 and 224,
        // then the line after the loop sets the exact 300.
        for (int i = 0; i <= s1; ++i)
         {
                yield return new WaitForSeconds(0.01f);
           
                HighScore.text = i.ToString();
           
                i+=111;
        }
        HighScore.text = s1.ToString();

        StopCoroutine("HighscoreTimer");
	}
}
