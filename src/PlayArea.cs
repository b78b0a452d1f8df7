/*
 * Runs the menus and settings of a parking level. At scene start it reads saved choices from
 * PlayerPrefs and sets up sound, steering controls, sensitivity bars, car tuning for some levels,
 * target and best times, and the starting camera view. Button handlers write those choices back to
 * PlayerPrefs. They also call into the BGSound on the forSound object, the Level, Timer and
 * GameOver components on MainCamera, and the CarCamera on this object. Pausing and a failed level
 * freeze play through Time.timeScale, so every handler that loads another scene also sets it back
 * to 1.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class PlayArea : MonoBehaviour
{

    /// <summary>
    /// Not assigned in Start. Each point method and LevelFailed fetch it again from this GameObject
    /// before they use it.
    /// </summary>
    CarCamera carCamera;

    /// <summary>
    /// Cleared after the crash sound first plays, so LevelFailed plays that sound at most once per
    /// scene.
    /// </summary>
    public bool crash123 = true;

    /// <summary>
    /// Cleared by the first LevelFailed call, so any later call in the same scene does nothing.
    /// </summary>
    public bool failed123 = true;
    public Canvas optionlalert;

    public Canvas levelfailedalert;

    public RawImage Tilt;

    public RawImage Steering;

    public RawImage Buttons;

    public RawImage Sound;

    public Texture SoundOn;

    public Texture SoundOff;

    public Texture SensivityOnT;

    public Texture SensivityOffT;

    public RawImage[] SensivityR;

    /// <summary>
    /// Index of the highest lit bar in SensivityR. Bars 0 through SensivityNo show SensivityOnT.
    /// </summary>
    public int SensivityNo;

    public RawImage Left;

    public RawImage Right;

    public RawImage Wheel;

    public RawImage Crash;

    public Text targetTime;

    public Text BestTime;

    public Text Highscore;

    /// <summary>
    /// A count of seconds. Start shows it in mm:ss form in targetTime.
    /// </summary>
    public int time;

    public int NextL;

    /// <summary>
    /// One marker per view, with indices 0–5 matching point0 through point5. Each point method
    /// lights only its own marker.
    /// </summary>
    public RawImage[] Point;

    /// <summary>
    /// Indexed by the MyCar pref. point4 enables the camera at that index.
    /// </summary>
    public Camera[] cameras;

    public Texture CameraOn;

    public Texture CameraOff;

    public Animation LevelFailedAnimation;

    public Text CollectedPoints;

    public Animation CheckPointCollected;

    public RawImage LevelNoLevelFailed;

    /// <summary>
    /// Indexed by level number minus one, so level 1 uses element 0.
    /// </summary>
    public Texture[] LevelChangeNo;

    public RawImage LevelNoLevelCompleted;

    public Canvas ratealert;

    /// <summary>
    /// Records which flow opened the rate alert: 0 from rateclick, 1 from failedhomeclick, 2 from
    /// NextLevelClick. ratemaybeclick and dontshowagainclick branch on it.
    /// </summary>
    public int rate;

    public Animation pause;

    // Use this for initialization
	
	void Start()
    {
        // FCheck reads 0 until it is first set to 50. musicOnOff runs with sound1 at 0, so it sets
        // sound1, soundImage and allSound to 1. The two lines below then put sound1 and soundImage
        // back to 0. After a first run, allSound is 1 and sound is on.
        int FCheck = PlayerPrefs.GetInt("FCheck");

        if (FCheck == 0)
        {
            musicOnOff();
            PlayerPrefs.SetInt("FCheck", 50);
            PlayerPrefs.SetInt("sound1", 0);
            PlayerPrefs.SetInt("soundImage", 0);
        }
        int allSound = PlayerPrefs.GetInt("allSound");

        if (allSound == 1)
        {

            VolumeONOFF();
        }
        
        
        
        // This value is replaced by whichever of the bar loops below runs.
        SensivityNo = PlayerPrefs.GetInt("Sensivity");

        optionlalert.enabled = false;
        ratealert.enabled = false;
        levelfailedalert.enabled = false;
        Crash.enabled = false;

        // VolumeONOFF below overwrites this icon, so the final icon follows soundImage.
        Sound.texture = SoundOn;

        PlayerPrefs.SetInt("camera0", 0);
        
        VolumeONOFF();


        // PlayerPrefs.GetInt gives 0 for a key that was never saved, and both 0 and 3 show the
        // wheel. TiltClick saves 1, which shows no on-screen control. ButtonsClick saves 2, which
        // shows left and right. WheelClick saves 3.
        int controller = PlayerPrefs.GetInt("Controller");
        if (controller == 0) {
            Left.enabled = false;
            Right.enabled = false;
            Wheel.enabled = true;
        }else if (controller == 1) {
            Left.enabled = false;
            Right.enabled = false;
            Wheel.enabled = false;
        }else if (controller == 2) {
            Left.enabled = true;
            Right.enabled = true;
            Wheel.enabled = false;
        }else if (controller == 3) {
            Left.enabled = false;
            Right.enabled = false;
            Wheel.enabled = true;
        }


        // These levels override engine values on the car that Level.Start gives them. Levels 11 and
        // 14 share car 1 and the same values; level 15 drives car 2, as level 10 does.
        if (PlayerPrefs.GetInt("ParkingPlace") == 10)
        {
            GameObject mainCamera = GameObject.Find("MainCamera");
            Level level = mainCamera.GetComponent<Level>();
            CarDriver car = level.UserCar[2].GetComponent<CarDriver>();
            car.maxTroque = 24;
            car.topSpeed = 34;
        }
        else if (PlayerPrefs.GetInt("ParkingPlace") == 11 || PlayerPrefs.GetInt("ParkingPlace") == 14)
        {
            GameObject mainCamera = GameObject.Find("MainCamera");
            Level level = mainCamera.GetComponent<Level>();
            CarDriver car = level.UserCar[1].GetComponent<CarDriver>();
            car.maxTroque = 22;
            car.topSpeed = 47;
        }
        else if (PlayerPrefs.GetInt("ParkingPlace") == 15)
        {
            GameObject mainCamera = GameObject.Find("MainCamera");
            Level level = mainCamera.GetComponent<Level>();
            CarDriver car = level.UserCar[2].GetComponent<CarDriver>();
            car.maxTroque = 24;
            car.topSpeed = 39;
        }

        // On the first run, all five bars are lit and the loop saves 4, the value of its last
        // pass. SensivityR needs at least five entries. The car is then told through Sensivity,
        // and the flag is set to 50 so this branch runs once.
        if(PlayerPrefs.GetInt("FirstTimeSensivity")== 0)
        {
            for (int i =0; i < 5; i++)
            {

                SensivityR[i].texture = SensivityOnT;
                SensivityNo = i;
                PlayerPrefs.SetInt("Sensivity", SensivityNo);

            }

            int UserCarNo = PlayerPrefs.GetInt("MyCar");
            GameObject mainCamera = GameObject.Find("MainCamera");
            Level level = mainCamera.GetComponent<Level>();
            CarDriver car = level.UserCar[UserCarNo].GetComponent<CarDriver>();

            car.Sensivity();


            PlayerPrefs.SetInt("FirstTimeSensivity",50);


        }
        else
        {

        // Lights bars 0 through the saved value and leaves SensivityNo on that value. Bars above
        // it keep the texture they already have.
        for (int i =0; i <= PlayerPrefs.GetInt("Sensivity"); i++)
        {

            SensivityR[i].texture = SensivityOnT;
            SensivityNo = i;

        }
        }




        // With time = 125, mins is 2 and secs is 5, so the text reads "02:05".
        int mins = time / 60;
        int secs = time % 60;
        targetTime.text = mins.ToString("00") + ":" + secs.ToString("00");


        //hightscore

        int levelno = PlayerPrefs.GetInt("ParkingPlace");

        string levelnoString = "" + levelno;


        // A stored high score of 0 counts as no record, and both texts show NA.
        if (PlayerPrefs.GetInt("HighScore"+levelnoString) == 0)
        {
            Highscore.text = "NA";
            BestTime.text = "NA";
        }
        else
        {
          Highscore.text = PlayerPrefs.GetInt("HighScore"+levelnoString).ToString();

            {
                // BestTime is shown in the same mm:ss form as the target time.
                var v = PlayerPrefs.GetInt("BestTime"+levelnoString);
                int mins1 = v/60;
                int secs1 = v%60;
                BestTime.text = mins1.ToString("00")+":"+secs1.ToString("00");

            }
        }


        NextL = PlayerPrefs.GetInt("ParkingPlace");


        // The starting view lights marker 5 and disables every extra camera. It does not set
        // CarCamera values, unlike point5.
        foreach(RawImage image in Point){

           image.texture = CameraOff;
        }
        Point[5].texture = CameraOn;

        foreach (Camera camera in cameras){
            camera.enabled = false;
        }

       // ParkingPlace must be at least 1 here, or the index falls below 0.
       LevelNoLevelFailed.texture= LevelChangeNo[PlayerPrefs.GetInt("ParkingPlace")-1];

       LevelNoLevelCompleted.texture= LevelChangeNo[PlayerPrefs.GetInt("ParkingPlace") - 1];

	}
	
	// Update is called once per frame
	void Update () {
	
	}

    public void PauseClick(){


        // musicOnOff sets sound1 to 1 when it turns sound off. The click effect below therefore
        // plays only while sound is on.
        int sound1 = PlayerPrefs.GetInt("sound1");

        if (sound1 != 1)
        {

            GameObject forSound = GameObject.Find("forSound");
            BGSound sound = forSound.GetComponent<BGSound>();

            sound.BTEffect();

        }


        
        optionlalert.enabled = true;
        pause.Play("pause");

        // Freezing time is delayed 0.25 s by the coroutine, so the pause animation can run before
        // timeScale drops to 0.
        StartCoroutine("AnimPause");
        GameObject mainCamera = GameObject.Find("MainCamera");
        Timer timer = mainCamera.GetComponent<Timer>();
        // Timer pauses through timemilli. ResumeClick sets it back to true.
        timer.timemilli = false;//pause timer
        
    }

    IEnumerator AnimPause()
    {
        // WaitForSeconds counts scaled time, so this wait finishes because timeScale is still 1
        // here.
        yield return new WaitForSeconds(0.25f);
        Time.timeScale = 0;
        StopCoroutine("AnimPause");
    }


    public void selectlevelclick() {


        int sound1 = PlayerPrefs.GetInt("sound1");

        if (sound1 != 1)
        {
            GameObject forSound = GameObject.Find("forSound");
            BGSound sound = forSound.GetComponent<BGSound>();
            sound.BTEffect();
        }



       // Calls showI on the component found on the object named Add before it leaves the scene.
       GameObject add = GameObject.Find("Add");
       GoogleMobileAdsDemoScript s = add.GetComponent<GoogleMobileAdsDemoScript>();
       s.showI();

            // A pause may have left timeScale at 0. This line restores it for the next scene.
            Time.timeScale = 1;

            PlayerPrefs.SetInt("SelectLevel", 1);
            Application.LoadLevel("ChooseLevel");
        
   }

    public void moregameclick(){


        int sound1 = PlayerPrefs.GetInt("sound1");

        if (sound1 != 1)
        {

            GameObject forSound = GameObject.Find("forSound");
            BGSound sound = forSound.GetComponent<BGSound>();

            sound.BTEffect();

        }

        Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Studio");

    }

    /// <summary>
    /// soundImage decides the branch. When it is not 1, the level sounds are started and the icon
    /// shows SoundOn. When it is 1, background, engine and level sounds are stopped and the icon
    /// shows SoundOff. The pref itself is never changed here.
    /// </summary>
    public void VolumeONOFF()
    {

        int soundImage = PlayerPrefs.GetInt("soundImage");

        if (soundImage != 1)
        {

            GameObject forSound = GameObject.Find("forSound");
            BGSound sound = forSound.GetComponent<BGSound>();
            sound.bgStop();

            sound.PlayAreaStart();
            sound.CarEnginePlay();
            sound.playAreaPlay();
           
            Sound.texture = SoundOn;

        }

        else
        {

            GameObject forSound = GameObject.Find("forSound");
            BGSound sound = forSound.GetComponent<BGSound>();

            sound.bgStop();
            sound.CarEngineStop();
            sound.playAreaStop();
            
            Sound.texture = SoundOff;

        }

    }

    /// <summary>
    /// Reloads through the Loading scene without changing ParkingPlace, unlike RetryClick.
    /// </summary>
    public void RestartClick()
    {

        int sound1 = PlayerPrefs.GetInt("sound1");

        if (sound1 != 1)
        {

            GameObject forSound = GameObject.Find("forSound");
            BGSound sound = forSound.GetComponent<BGSound>();

            sound.BTEffect();
            // While sound is off, musicOnOff has already stopped these sounds, so they are stopped
            // here only while it is on.
            sound.playAreaStop();
            sound.CarEngineStop();

        }
       Time.timeScale = 1;
       Application.LoadLevel("Loading");

   }

   
    public void HomeClick()
    {
        int sound1 = PlayerPrefs.GetInt("sound1");

        if (sound1 != 1)
        {

            GameObject forSound = GameObject.Find("forSound");
            BGSound sound = forSound.GetComponent<BGSound>();

            sound.BTEffect();

        }

        

        Time.timeScale = 1;
		
		   Application.LoadLevel("ChooseLevel");
         
   }


    public void ResumeClick(){

       
        int sound1 = PlayerPrefs.GetInt("sound1");

        if (sound1 != 1)
        {

            GameObject forSound = GameObject.Find("forSound");
            BGSound sound = forSound.GetComponent<BGSound>();

            sound.BTEffect();

        }


        // timeScale must go back to 1 before AnimPauseClose starts. Its WaitForSeconds counts
        // scaled time and would never finish at 0.
        Time.timeScale = 1;
        pause.Play("closepause");

        StartCoroutine("AnimPauseClose");
        GameObject mainCamera = GameObject.Find("MainCamera");
        Timer timer = mainCamera.GetComponent<Timer>();
        timer.timemilli = true;//resume timer
        
      
    }
    IEnumerator AnimPauseClose() {

        yield return new WaitForSeconds(0.25f);
        // The options canvas is hidden only after the closepause animation has had its 0.25 s.
        optionlalert.enabled = false;
        
        StopCoroutine("AnimPauseClose");
    }

    public void NextLevelClick() {

        int sound1 = PlayerPrefs.GetInt("sound1");

        if (sound1 != 1)
        {

            GameObject forSound = GameObject.Find("forSound");
            BGSound sound = forSound.GetComponent<BGSound>();

            sound.BTEffect();

        }

        

            // While RateUs is still 0, the rate alert replaces the level-completed canvas on
            // GameOver instead of loading the next scene.
            if (PlayerPrefs.GetInt("RateUs") == 0)
            {
                ratealert.enabled = true;

                GameObject mainCamera = GameObject.Find("MainCamera");
                GameOver gameOver = mainCamera.GetComponent<GameOver>();
                gameOver.levelcompleted.enabled = false;

            }
            else
            {
                Application.LoadLevel("Loading");
                Time.timeScale = 1;
            }
        
        // Set on both branches. If the rate alert opened, its later buttons read 2 and load the
        // Loading scene.
        rate = 2;

    }

    /// <summary>
    /// Advances the stored level by one and stops at 25. For example, level 3 with unlockLevel 3
    /// saves ParkingPlace 4 and unlockLevel 4. With unlockLevel 7, only ParkingPlace changes.
    /// </summary>
    public void levelUpValueSet()
    {
        int levelNo = PlayerPrefs.GetInt("ParkingPlace");

        if (levelNo == 25)
        {
            return;
        }

        PlayerPrefs.SetInt("ParkingPlace", levelNo + 1);


        int unlockLevelNo = PlayerPrefs.GetInt("unlockLevel");

        if ((levelNo + 1) > unlockLevelNo)
        {
            PlayerPrefs.SetInt("unlockLevel", unlockLevelNo + 1);
        }
    }

    public void RetryClick()
    {
        int sound1 = PlayerPrefs.GetInt("sound1");

        if (sound1 != 1)
        {

            GameObject forSound = GameObject.Find("forSound");
            BGSound sound = forSound.GetComponent<BGSound>();

            sound.BTEffect();
            sound.playAreaStop();

        }

        Time.timeScale = 1;
        // Lowers the stored level by one before loading the Loading scene, so level 5 is saved as
        // 4.
        int a = PlayerPrefs.GetInt("ParkingPlace");
        PlayerPrefs.SetInt("ParkingPlace", a - 1);


        Application.LoadLevel("Loading");

    }

    public void TiltClick() {


        int sound1 = PlayerPrefs.GetInt("sound1");

        if (sound1 != 1)
        {

            GameObject forSound = GameObject.Find("forSound");
            BGSound sound = forSound.GetComponent<BGSound>();

            sound.BTEffect();

        }

        


        Left.enabled = false;
        Right.enabled = false;
        Wheel.enabled = false;
        // Saves 1, which Start maps to no on-screen control.
        PlayerPrefs.SetInt("Controller", 1);

    }

    public void ButtonsClick() {

        int sound1 = PlayerPrefs.GetInt("sound1");

        if (sound1 != 1)
        {

            GameObject forSound = GameObject.Find("forSound");
            BGSound sound = forSound.GetComponent<BGSound>();

            sound.BTEffect();

        }

       


        Left.enabled = true;
        Right.enabled = true;
        Wheel.enabled = false;
        // Saves 2, which Start maps to the left and right buttons.
        PlayerPrefs.SetInt("Controller", 2);


    }

    public void WheelClick() {

        int sound1 = PlayerPrefs.GetInt("sound1");

        if (sound1 != 1)
        {

            GameObject forSound = GameObject.Find("forSound");
            BGSound sound = forSound.GetComponent<BGSound>();

            sound.BTEffect();

        }

        



        Left.enabled = false;
        Right.enabled = false;
        Wheel.enabled = true;
        // Saves 3, which Start treats like 0 and shows the wheel.
        PlayerPrefs.SetInt("Controller", 3);
    }

    public void LeftClickSensivity() {

        int sound1 = PlayerPrefs.GetInt("sound1");

        if (sound1 != 1)
        {

            GameObject forSound = GameObject.Find("forSound");
            BGSound sound = forSound.GetComponent<BGSound>();

            sound.BTEffect();

        }

        

        // Bar 0 is never switched off. The lowest value is 0, and a click there changes nothing.
        if (SensivityNo > 0) {

            // Dims the current top bar first, then moves the index down. For example, going from 3
            // to 2 dims bar 3.
            SensivityR[SensivityNo].texture = SensivityOffT;

            SensivityNo -= 1;
            PlayerPrefs.SetInt("Sensivity", SensivityNo);


            // The pref is saved before car.Sensivity is called on the user's car, found in
            // Level.UserCar at the MyCar index.
            int UserCarNo = PlayerPrefs.GetInt("MyCar");
            GameObject mainCamera = GameObject.Find("MainCamera");
            Level level = mainCamera.GetComponent<Level>();
            CarDriver car = level.UserCar[UserCarNo].GetComponent<CarDriver>();

            car.Sensivity();


        }


    }

    public void RightClickSensivity() {

        int sound1 = PlayerPrefs.GetInt("sound1");

        if (sound1 != 1)
        {

            GameObject forSound = GameObject.Find("forSound");
            BGSound sound = forSound.GetComponent<BGSound>();

            sound.BTEffect();

        }

        // The highest value is the last bar. For example, with five bars and SensivityNo 3, the
        // value becomes 4, bar 4 lights, and 4 is saved. At 4 the click changes nothing.
        if (SensivityNo < SensivityR.Length-1) {

            SensivityNo += 1;
            SensivityR[SensivityNo].texture = SensivityOnT;

            PlayerPrefs.SetInt("Sensivity", SensivityNo);

            int UserCarNo = PlayerPrefs.GetInt("MyCar");
            GameObject mainCamera = GameObject.Find("MainCamera");
            Level level = mainCamera.GetComponent<Level>();
            CarDriver car = level.UserCar[UserCarNo].GetComponent<CarDriver>();

            car.Sensivity();


        }

    }

    /// <summary>
    /// The whole body runs once per scene because of failed123. It stops sounds and the timer,
    /// shows the crash image, and starts LevelFailTimer.
    /// </summary>
    public void LevelFailed() {

       
        if (failed123)
        {

            int soundImage = PlayerPrefs.GetInt("soundImage");
            if (soundImage != 1)
            {

                GameObject forSound = GameObject.Find("forSound");
                BGSound sound = forSound.GetComponent<BGSound>();
                sound.bgStop();
                sound.CarEngineStop();
                sound.playAreaStop();

                // crash123 is cleared only inside the sound-on branch. With sound off, a later
                // call would still see it set, but failed123 already blocks any later call.
                if (crash123)
                {

                    sound.crashplay();
                    crash123 = false;

                }



            }

            GameObject mainCamera = GameObject.Find("MainCamera");
            Timer timer = mainCamera.GetComponent<Timer>();
            // Both the GoTimer coroutine and the timemilli flag are stopped so the Timer does not
            // keep counting.
            timer.StopCoroutine("GoTimer");
            timer.timemilli = false;



            Crash.enabled = true;

            Crash.animation.Play("crash");

            carCamera = GetComponent<CarCamera>();
            // Raises the follow camera to height 100 and slows it to 0.02 for the failed view.
            carCamera.height = 100;
            carCamera.speed = 0.02f;

            StartCoroutine("LevelFailTimer");
            failed123 = false;
            

        }

    }


    /// <summary>
    /// After 2 s the crash image gives way to the level-failed canvas and its animation. After 1.3
    /// s more, the click effect plays if sound is on. After 1 s more, showI is called and time is
    /// frozen, about 4.3 s in scaled time in all.
    /// </summary>
    IEnumerator LevelFailTimer()
    {
        yield return new WaitForSeconds(2);
        GameObject forSound = GameObject.Find("forSound");
        BGSound sound = forSound.GetComponent<BGSound>();

        sound.GameOverPlay();

        Crash.enabled = false;
         levelfailedalert.enabled = true;
         LevelFailedAnimation.Play("levelfailed");

         yield return new WaitForSeconds(1.3f);

         int soundImage = PlayerPrefs.GetInt("soundImage");
         if (soundImage != 1)
         {

             sound.BTEffect();

         }

        yield return new WaitForSeconds(1);

        GameObject add = GameObject.Find("Add");
        GoogleMobileAdsDemoScript adds = add.GetComponent<GoogleMobileAdsDemoScript>();
        adds.showI();

        // Play stays frozen here until a button on the failed screen loads a scene and sets
        // timeScale back to 1.
        Time.timeScale = 0;


        StopCoroutine("LevelFailTimer");
    }
    /// <summary>
    /// The click effect runs before the toggle, so it is heard only when turning sound off. sound1
    /// and soundImage always get the same value here, and allSound is set to 1 in both branches.
    /// </summary>
    public void musicOnOff()
    {

        int sound1 = PlayerPrefs.GetInt("sound1");

        if (sound1 != 1)
        {

            GameObject forSound = GameObject.Find("forSound");
            BGSound sound = forSound.GetComponent<BGSound>();

            sound.BTEffect();

        }



        // For example, sound1 at 0 leads to stopping all sounds, showing SoundOff and saving 1.
        // sound1 at 1 leads to starting the engine and level sounds, showing SoundOn and saving 0.
        if (PlayerPrefs.GetInt("sound1") == 0)
        {

            GameObject forSound = GameObject.Find("forSound");
            BGSound sound = forSound.GetComponent<BGSound>();
            sound.bgStop();

            sound.CarEngineStop();
            sound.playAreaStop();

            Sound.texture = SoundOff;
            PlayerPrefs.SetInt("sound1", 1);

            PlayerPrefs.SetInt("allSound", 1);
            PlayerPrefs.SetInt("soundImage", 1);

        }
        else
        {
            GameObject forSound = GameObject.Find("forSound");
            BGSound sound = forSound.GetComponent<BGSound>();

            sound.bgStop();

            sound.CarEnginePlay();
            sound.playAreaPlay();

            Sound.texture = SoundOn;
            PlayerPrefs.SetInt("sound1", 0);

            PlayerPrefs.SetInt("allSound", 1);
            PlayerPrefs.SetInt("soundImage", 0);

        }
    }
    //camera points

    public void point0()
    {

        // point0 through point3 and point5 differ only in the marker they light and the angle,
        // height and distance they give the CarCamera on this object. They also disable the extra
        // cameras.
        foreach (RawImage image in Point)
        {

            image.texture = CameraOff;
        }
        Point[0].texture = CameraOn;

        foreach (Camera camera in cameras)
        {
            camera.enabled = false;
        }

        carCamera = GetComponent<CarCamera>();

        // Angle 180 with height 1.6 and distance 4.
        carCamera.angle = 180;
        carCamera.height = 1.6f;
        carCamera.distance = 4.0f;

    }

    public void point1()
    {

        foreach (RawImage image in Point)
        {

            image.texture = CameraOff;
        }
        Point[1].texture = CameraOn;

        foreach (Camera camera in cameras)
        {
            camera.enabled = false;
        }

        carCamera = GetComponent<CarCamera>();
        // A high view: angle 0, height 6, distance 1.
        carCamera.angle = 0;
        carCamera.height = 6.0f;
        carCamera.distance = 1.0f;

    }

    public void point2()
    {

        foreach (RawImage image in Point)
        {

            image.texture = CameraOff;
        }
        Point[2].texture = CameraOn;

        foreach (Camera camera in cameras)
        {
            camera.enabled = false;
        }

        carCamera = GetComponent<CarCamera>();
        carCamera.angle = 90;
        carCamera.height = 1.6f;
        carCamera.distance = 4.0f;

    }

    public void point3()
    {

        foreach (RawImage image in Point)
        {

            image.texture = CameraOff;
        }
        Point[3].texture = CameraOn;

        foreach (Camera camera in cameras)
        {
            camera.enabled = false;
        }

        carCamera = GetComponent<CarCamera>();
        carCamera.angle = -90;
        carCamera.height = 1.6f;
        carCamera.distance = 4.0f;


    }

    public void point4()
    {

        foreach (RawImage image in Point)
        {
            image.texture = CameraOff;
        }
        Point[4].texture = CameraOn;

        foreach (Camera camera in cameras)
        {
            camera.enabled = false;
        }

        // Switches to the extra camera at the MyCar index. The CarCamera settings are left as they
        // were.
        cameras[PlayerPrefs.GetInt("MyCar")].enabled= true;

    }

    /// <summary>
    /// Gives the same view that Start lights at scene load, and also sets the CarCamera values.
    /// </summary>
    public void point5()
    {
        foreach (RawImage image in Point)
        {

            image.texture = CameraOff;
        }
        Point[5].texture = CameraOn;

        carCamera = GetComponent<CarCamera>();

        carCamera.angle = 0;
        carCamera.height = 1.6f;
        carCamera.distance = 4.0f;

        foreach (Camera camera in cameras)
        {
            camera.enabled = false;
        }


    }

    /// <summary>
    /// soundImage and sound1 always hold the same value after musicOnOff, so either key tells
    /// whether sound is on.
    /// </summary>
    public void failedhomeclick(){

        int soundImage = PlayerPrefs.GetInt("soundImage");
        if (soundImage != 1)
        {


            GameObject forSound = GameObject.Find("forSound");
            BGSound sound = forSound.GetComponent<BGSound>();

            sound.BTEffect();

        }
        // While RateUs is 0, the failed canvas is swapped for the rate alert with rate 1. The
        // later rate buttons then go to ChooseLevel.
        if (PlayerPrefs.GetInt("RateUs") == 0)
        {
            levelfailedalert.enabled = false;
            ratealert.enabled = true;

            rate = 1;

        }
        else
        {
            Application.LoadLevel("ChooseLevel");
            Time.timeScale = 1;
        }
       

    }

    public void rateclick(){
        int soundImage = PlayerPrefs.GetInt("soundImage");
        if (soundImage != 1)
        {


            GameObject forSound = GameObject.Find("forSound");
            BGSound sound = forSound.GetComponent<BGSound>();

            sound.BTEffect();

        }
        ratealert.enabled = true;
        levelfailedalert.enabled = false;
       
        // Rate 0 makes ratemaybeclick and dontshowagainclick return to the level-failed canvas
        // instead of loading a scene.
        rate = 0;
    }

    public void rateusclick(){
        int soundImage = PlayerPrefs.GetInt("soundImage");
        if (soundImage != 1)
        {


            GameObject forSound = GameObject.Find("forSound");
            BGSound sound = forSound.GetComponent<BGSound>();

            sound.BTEffect();

        }

        // RateUs is saved as 1 before the store page opens, so later rate checks skip the alert.
        PlayerPrefs.SetInt("RateUs",1);

        Application.OpenURL("https://play.google.com/store/apps/details?id=com.examplestudio.christmas3dcarparkingmania");
    }

    public void ratemaybeclick(){

        int soundImage = PlayerPrefs.GetInt("soundImage");
        if (soundImage != 1)
        {


            GameObject forSound = GameObject.Find("forSound");
            BGSound sound = forSound.GetComponent<BGSound>();

            sound.BTEffect();

        }

        // Any rate other than 0, 1 or 2 does nothing.
        if (rate == 0)
        {
          ratealert.enabled = false;
          levelfailedalert.enabled = true;          
        }else if (rate == 1)
        {
            Application.LoadLevel("ChooseLevel");
            Time.timeScale = 1;
        }else if(rate == 2){
            Application.LoadLevel("Loading");
            Time.timeScale = 1;
        }
    }

    public void dontshowagainclick()
    {

        int soundImage = PlayerPrefs.GetInt("soundImage");
        if (soundImage != 1)
        {


            GameObject forSound = GameObject.Find("forSound");
            BGSound sound = forSound.GetComponent<BGSound>();

            sound.BTEffect();

        }


        // Does the same as ratemaybeclick for each rate value, and also saves RateUs as 1 so the
        // alert does not come back.
        if (rate == 0)
        {
            ratealert.enabled = false;
            levelfailedalert.enabled = true;

            PlayerPrefs.SetInt("RateUs", 1);
        }
        else if (rate == 1)
        {
            PlayerPrefs.SetInt("RateUs", 1);
            Application.LoadLevel("ChooseLevel");
            Time.timeScale = 1;
        }
        else if (rate == 2)
        {
            PlayerPrefs.SetInt("RateUs", 1);
            Application.LoadLevel("Loading");
            Time.timeScale = 1;
        }

    }

 
    
}
