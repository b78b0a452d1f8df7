/*
 * Sets up one parking level when the scene starts. Start reads the level number stored under
 * ParkingPlace and shows that level's parking spot. Its branch for that level sets time and score
 * values on the MainCamera object's GameOver, PlayArea and Timer components, picks and places a
 * car, and records the choice under MyCar. Start then moves this object over the car and calls
 * ShowPoints, which reveals the level's first checkpoints; ShowNextPoint reveals one more per
 * call. Meanwhile the LetsGo coroutine plays a countdown, then starts the timer and shows the gas
 * and brack images.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Level : MonoBehaviour {
    /// <summary>
    /// Cars indexed by the MyCar value each level branch writes, which ranges from 0 to 3 in the
    /// branches below.
    /// </summary>
    public Transform[] UserCar;
    /// <summary>
    /// One parking spot per level, indexed by the 1-based level number minus one.
    /// </summary>
    public GameObject[] ParkPoints;
    /// <summary>
    /// Rebuilt in ShowPoints from the active level's transforms other than this object's own; in
    /// this class it is used only to hide them all.
    /// </summary>
    public List<Transform> Points;
    /// <summary>
    /// Active level's transforms in GetComponentsInChildren order: element 0 is the level root and
    /// later elements are its descendants. ShowNextPoint walks it by index.
    /// </summary>
    public Transform[] point_objs;
    /// <summary>
    /// One checkpoint container per level, indexed by level number minus one.
    /// </summary>
    public Transform[] Level1;
    CarCamera carCamera;
    /// <summary>
    /// Level number, read as 1-based from PlayerPrefs; ShowPoints decrements it, so after Start it
    /// holds the zero-based index.
    /// </summary>
    public int pp;
    /// <summary>
    /// Index in point_objs of the last checkpoint shown; it starts at 2 because ShowPoints shows
    /// indices 0 to 2.
    /// </summary>
    int PointNumber;
    /// <summary>
    /// Zero-based copy of pp used to index ParkPoints.
    /// </summary>
    public int p;
    public Text checkPoints;
    // Use this for initialization
    public Texture[] GoTime;
    public RawImage go;
    public RawImage gas;
    public RawImage brack;
    void Start ()
    {

	    
        // The pedal images stay hidden until LetsGo finishes. The coroutine is started by name so
        // that StopCoroutine with the same name can stop it.
        gas.enabled = false;
        brack.enabled = false;
        StartCoroutine("LetsGo");
        // Matches the highest index ShowPoints activates, so the first ShowNextPoint call reveals
        // index 3.
        PointNumber = 2;

        // GetInt returns 0 when the key is missing; pp must lie between 1 and ParkPoints.Length,
        // or the ParkPoints index below is out of range.
        pp = PlayerPrefs.GetInt("ParkingPlace");
        // Every spot is hidden first so only the current level's spot ends up active.
        foreach (GameObject G in ParkPoints)
        {
            G.SetActive(false);
        }
        p = pp;
        p--;
        ParkPoints[p].SetActive(true);
        // Found by name. MainCamera must carry GameOver, PlayArea and Timer, and forSound must
        // carry BGSound, or the branches below fail on a null reference.
        GameObject gom = GameObject.Find("MainCamera");
        GameOver gameOver = gom.GetComponent<GameOver>();
        PlayArea pL = gom.GetComponent<PlayArea>();
        Timer timer = gom.GetComponent<Timer>();
        GameObject som = GameObject.Find("forSound");
        BGSound bgsound = som.GetComponent<BGSound>();



        // Each branch sets the same four values and picks a car. pL.time always equals
        // gameOver.tTime, and starscore is twice tTime in every branch except pp 9 (38 gives 78).
        // The car index is written to MyCar and read straight back, so the stored key matches the
        // car used after the chain. BGSound receives that car's topSpeed. Example: pp 1 selects
        // car 0 with 28 seconds, starscore 56 and scoreL 140.
        if (pp == 1)
        {
            gameOver.starscore=56 ;
            timer.scoreL = 140;
            gameOver.tTime = 28;
            pL.time = 28;
            PlayerPrefs.SetInt("MyCar", 0);
            int myCarBrS = PlayerPrefs.GetInt("MyCar");
            UserCar[myCarBrS].transform.position = new Vector3(-80.8f, 37.401f, -8.97f);
            UserCar[myCarBrS].transform.rotation = Quaternion.Euler(0, 90, 0);
            CarDriver c = UserCar[myCarBrS].gameObject.GetComponent<CarDriver>();
            bgsound.MAXSPEED = c.topSpeed;
        }
        else if (pp == 2)
        {
            gameOver.starscore = 76;
            gameOver.tTime = 38;
            pL.time = 38;
            timer.scoreL = 140;

            PlayerPrefs.SetInt("MyCar",1);
            int myCarBrS = PlayerPrefs.GetInt("MyCar");
            UserCar[myCarBrS].transform.position=new Vector3(90.5f,2.57f,-123.6f);
            UserCar[myCarBrS].transform.rotation=Quaternion.Euler(0,180,0);
            CarDriver c = UserCar[myCarBrS].gameObject.GetComponent<CarDriver>();
            bgsound.MAXSPEED = c.topSpeed;
        }
        else if (pp == 3)
        {
            gameOver.starscore = 88;
            gameOver.tTime = 44;
            pL.time = 44;
            timer.scoreL = 140;

            PlayerPrefs.SetInt("MyCar", 1);
            int myCarBrS = PlayerPrefs.GetInt("MyCar");
            UserCar[myCarBrS].transform.position =new Vector3( 105.8f,3.52f, 29.5f);
            UserCar[myCarBrS].transform.rotation = Quaternion.Euler(0,90,0);
            CarDriver c = UserCar[myCarBrS].gameObject.GetComponent<CarDriver>();
            bgsound.MAXSPEED = c.topSpeed;
        }
        else if (pp == 4)
        {
            gameOver.starscore = 90;
            gameOver.tTime = 45;
            pL.time = 45;
            timer.scoreL = 140;

            PlayerPrefs.SetInt("MyCar", 2);
            int myCarBrS = PlayerPrefs.GetInt("MyCar");
            UserCar[myCarBrS].transform.position = new Vector3( 50.3f,3.28f, -122.21f);
            UserCar[myCarBrS].transform.rotation = Quaternion.Euler(0, 180, 0);
            CarDriver c = UserCar[myCarBrS].gameObject.GetComponent<CarDriver>();
            bgsound.MAXSPEED = c.topSpeed;
        }
        else if (pp == 5)
        {
            gameOver.starscore = 110;
            gameOver.tTime = 55;
            pL.time = 55;
            timer.scoreL = 140;

            PlayerPrefs.SetInt("MyCar", 2);
            int myCarBrS = PlayerPrefs.GetInt("MyCar");
            UserCar[myCarBrS].transform.position=new Vector3(213.71f,18.51f,52.36f );
            UserCar[myCarBrS].transform.rotation=Quaternion.Euler(0,180,0);
            CarDriver c = UserCar[myCarBrS].gameObject.GetComponent<CarDriver>();
            bgsound.MAXSPEED = c.topSpeed;
        }
        else if (pp == 6)
        {
            gameOver.starscore = 90;
            gameOver.tTime = 45;
            pL.time = 45;
            timer.scoreL = 140;

            PlayerPrefs.SetInt("MyCar", 3);
            int myCarBrS = PlayerPrefs.GetInt("MyCar");
            UserCar[myCarBrS].transform.position =new Vector3(224.8f,8.35f,10.32f);
            UserCar[myCarBrS].transform.rotation=Quaternion.Euler(0,90,0);
            CarDriver c = UserCar[myCarBrS].gameObject.GetComponent<CarDriver>();
            bgsound.MAXSPEED = c.topSpeed;
        }
        else if (pp == 7)
        {
            gameOver.starscore = 110;
            gameOver.tTime = 55;
            pL.time = 55;
            timer.scoreL = 140;

            PlayerPrefs.SetInt("MyCar", 0);
            int myCarBrS = PlayerPrefs.GetInt("MyCar");
            UserCar[myCarBrS].transform.position=new Vector3( 61.95f,2.98f, 30.3f);
            UserCar[myCarBrS].transform.rotation = Quaternion.Euler(0, 90, 0);
            CarDriver c = UserCar[myCarBrS].gameObject.GetComponent<CarDriver>();
            bgsound.MAXSPEED = c.topSpeed;
        }
        else if (pp ==8)
        {
            gameOver.starscore = 110;
            gameOver.tTime = 55;
            pL.time = 55;
            timer.scoreL = 140;

            PlayerPrefs.SetInt("MyCar", 1);
            int myCarBrS = PlayerPrefs.GetInt("MyCar");
            UserCar[myCarBrS].transform.position = new Vector3(105.8f, 3.52f, 29.5f);
            UserCar[myCarBrS].transform.rotation = Quaternion.Euler(0, 270, 0);
            CarDriver c = UserCar[myCarBrS].gameObject.GetComponent<CarDriver>();
            bgsound.MAXSPEED = c.topSpeed;
        }
        else if (pp == 9)
        {
            gameOver.starscore = 78;
            gameOver.tTime = 38;
            pL.time = 38;
            timer.scoreL = 140;

            PlayerPrefs.SetInt("MyCar", 0);
            int myCarBrS = PlayerPrefs.GetInt("MyCar");
            UserCar[myCarBrS].transform.position = new Vector3(-80.8f, 37.401f, -8.97f);
            UserCar[myCarBrS].transform.rotation = Quaternion.Euler(0, 90, 0);
            CarDriver c = UserCar[myCarBrS].gameObject.GetComponent<CarDriver>();
            bgsound.MAXSPEED = c.topSpeed;
        }
              
        else if (pp ==10)
        {
            gameOver.starscore = 94;
            gameOver.tTime = 47;
            pL.time = 47;
            timer.scoreL = 140;

            PlayerPrefs.SetInt("MyCar", 2);
            int myCarBrS = PlayerPrefs.GetInt("MyCar");
            UserCar[myCarBrS].transform.position =new Vector3(152.58f, 2.41f, -203.9f);
            UserCar[myCarBrS].transform.rotation = Quaternion.Euler(0, 0, 0);
            CarDriver c = UserCar[myCarBrS].gameObject.GetComponent<CarDriver>();
            bgsound.MAXSPEED = c.topSpeed;
        }
        else if (pp == 11)
        {
            gameOver.starscore = 68;
            gameOver.tTime = 34;
            pL.time = 34;
            timer.scoreL = 140;

            PlayerPrefs.SetInt("MyCar", 1);
            int myCarBrS = PlayerPrefs.GetInt("MyCar");
            UserCar[myCarBrS].transform.position = new Vector3(-36.96f,2.59f, 24.2f);
            UserCar[myCarBrS].transform.rotation =Quaternion.Euler(0,270, 0);
            CarDriver c = UserCar[myCarBrS].gameObject.GetComponent<CarDriver>();
            bgsound.MAXSPEED = c.topSpeed;
        }
        else if (pp == 12)
        {
            gameOver.starscore = 100;
            gameOver.tTime = 50;
            pL.time = 50;
            timer.scoreL = 140;

            PlayerPrefs.SetInt("MyCar", 3);
            int myCarBrS = PlayerPrefs.GetInt("MyCar");
            UserCar[myCarBrS].transform.position = new Vector3(-38.56f, 3.25f, -212.12f);
            UserCar[myCarBrS].transform.rotation = Quaternion.Euler(0, 90, 0);
            CarDriver c = UserCar[myCarBrS].gameObject.GetComponent<CarDriver>();
            bgsound.MAXSPEED = c.topSpeed;
        }
        else if (pp == 13)
        {
            // Only this branch and pp 18 change the height of this object's CarCamera; other
            // levels keep whatever height it already has.
            carCamera = GetComponent<CarCamera>();
            carCamera.height = 1.3f;
           
            gameOver.starscore = 120;
            gameOver.tTime = 60;
            pL.time = 60;
            timer.scoreL = 140;

            PlayerPrefs.SetInt("MyCar", 0);
            int myCarBrS = PlayerPrefs.GetInt("MyCar");
            UserCar[myCarBrS].transform.position=new Vector3( 148.7f,2.55f, 30.3f);
            UserCar[myCarBrS].transform.rotation=Quaternion.Euler(0,180,0);
            CarDriver c = UserCar[myCarBrS].gameObject.GetComponent<CarDriver>();
            bgsound.MAXSPEED = c.topSpeed;
        }

        else if (pp == 14)
        {
            gameOver.starscore = 130;
            gameOver.tTime = 65;
            pL.time = 65;
            timer.scoreL = 140;

            PlayerPrefs.SetInt("MyCar", 1);
            int myCarBrS = PlayerPrefs.GetInt("MyCar");
            UserCar[myCarBrS].transform.position =new Vector3(-76.03f,2.08f, 24.2f);
            UserCar[myCarBrS].transform.rotation = Quaternion.Euler(0,90,0);
            CarDriver c = UserCar[myCarBrS].gameObject.GetComponent<CarDriver>();
            bgsound.MAXSPEED = c.topSpeed;
        }

       else if (pp == 15)
        {
            gameOver.starscore = 176;
            gameOver.tTime = 88;
            pL.time = 88;
            timer.scoreL = 180;

            PlayerPrefs.SetInt("MyCar", 2);
            int myCarBrS = PlayerPrefs.GetInt("MyCar");
            UserCar[myCarBrS].transform.position=new Vector3(-69.65f,2.97f, -264.76f );
            UserCar[myCarBrS].transform.rotation=Quaternion.Euler(0,0,0);
            CarDriver c = UserCar[myCarBrS].gameObject.GetComponent<CarDriver>();
            bgsound.MAXSPEED = c.topSpeed;
        }
        else if (pp == 16)
        {
            gameOver.starscore = 210;
            gameOver.tTime = 105;
            pL.time = 105;
            timer.scoreL = 180;

            PlayerPrefs.SetInt("MyCar", 3);
            int myCarBrS = PlayerPrefs.GetInt("MyCar");
            UserCar[myCarBrS].transform.position=new Vector3( 194.07f,8.38f, 10.43f);
            UserCar[myCarBrS].transform.rotation = Quaternion.Euler(0,90,0);
            CarDriver c = UserCar[myCarBrS].gameObject.GetComponent<CarDriver>();
            bgsound.MAXSPEED = c.topSpeed;
        }
        else if (pp == 17)
        {
            gameOver.starscore = 144;
            gameOver.tTime = 72;
            pL.time = 72;
            timer.scoreL = 140;

            PlayerPrefs.SetInt("MyCar", 0);
            int myCarBrS = PlayerPrefs.GetInt("MyCar");
            UserCar[myCarBrS].transform.position =new Vector3(137.56f, 18.51f, 79.77f);
            UserCar[myCarBrS].transform.rotation = Quaternion.Euler(0,90,0);
            CarDriver c = UserCar[myCarBrS].gameObject.GetComponent<CarDriver>();
            bgsound.MAXSPEED = c.topSpeed;
        }
        else if (pp == 18)
        {
            carCamera = GetComponent<CarCamera>();
            carCamera.height = 0.8f;

            gameOver.starscore = 232;
            gameOver.tTime = 116;
            pL.time = 116;
            timer.scoreL = 200;

            PlayerPrefs.SetInt("MyCar", 1);
            int myCarBrS = PlayerPrefs.GetInt("MyCar");
            UserCar[myCarBrS].transform.position = new Vector3( 142.19f, 3.64f, -22.08f);
            UserCar[myCarBrS].transform.rotation = Quaternion.Euler(0, 270, 0);
            CarDriver c = UserCar[myCarBrS].gameObject.GetComponent<CarDriver>();
            bgsound.MAXSPEED = c.topSpeed;
        }
        else if (pp == 19)
        {
            gameOver.starscore = 120;
            gameOver.tTime = 60;
            pL.time = 60;
            timer.scoreL = 140;

            PlayerPrefs.SetInt("MyCar", 2);
            int myCarBrS = PlayerPrefs.GetInt("MyCar");
            UserCar[myCarBrS].transform.position = new Vector3(209.87f, 18f, -82.11f);
            UserCar[myCarBrS].transform.rotation =Quaternion.Euler(0, 0, 0);
            CarDriver c = UserCar[myCarBrS].gameObject.GetComponent<CarDriver>();
            bgsound.MAXSPEED = c.topSpeed;
        }
        else if (pp == 20)
        {
            gameOver.starscore = 352;
            gameOver.tTime = 176;
            pL.time = 176;
            timer.scoreL = 240;

            PlayerPrefs.SetInt("MyCar", 1);
            int myCarBrS = PlayerPrefs.GetInt("MyCar");
            UserCar[myCarBrS].transform.position=new Vector3(-68.945f, 4.64f, 75f);
            UserCar[myCarBrS].transform.rotation=Quaternion.Euler(0,180,0);
            CarDriver c = UserCar[myCarBrS].gameObject.GetComponent<CarDriver>();
            bgsound.MAXSPEED = c.topSpeed;
        }
        else if (pp == 21)
        {
            gameOver.starscore = 206;
            gameOver.tTime = 103;
            pL.time = 103;
            timer.scoreL = 150;

            PlayerPrefs.SetInt("MyCar", 0);
            int myCarBrS = PlayerPrefs.GetInt("MyCar");
            UserCar[myCarBrS].transform.position=new Vector3(33.3f,1.47f, -89.29f );
            UserCar[myCarBrS].transform.rotation=Quaternion.Euler(0,180,0);
            CarDriver c = UserCar[myCarBrS].gameObject.GetComponent<CarDriver>();
            bgsound.MAXSPEED = c.topSpeed;
        }
        else if (pp == 22)
        {
            gameOver.starscore = 176;
            gameOver.tTime = 88;
            pL.time = 88;
            timer.scoreL = 150;

            PlayerPrefs.SetInt("MyCar", 2);
            int myCarBrS = PlayerPrefs.GetInt("MyCar");
            UserCar[myCarBrS].transform.position =new Vector3(-68.945f, 4.64f, 75f);
            UserCar[myCarBrS].transform.rotation = Quaternion.Euler(0,180,0);
            CarDriver c = UserCar[myCarBrS].gameObject.GetComponent<CarDriver>();
            bgsound.MAXSPEED = c.topSpeed;
        }
        else if (pp == 23)
        {
            gameOver.starscore = 310;
            gameOver.tTime = 155;
            pL.time = 155;
            timer.scoreL = 200;

            PlayerPrefs.SetInt("MyCar", 1);
            int myCarBrS = PlayerPrefs.GetInt("MyCar");
            UserCar[myCarBrS].transform.position = new Vector3(137.56f, 18.51f, 79.77f);
            UserCar[myCarBrS].transform.localRotation =Quaternion.Euler(0,90,0);
            CarDriver c = UserCar[myCarBrS].gameObject.GetComponent<CarDriver>();
            bgsound.MAXSPEED = c.topSpeed;
        }
        else if (pp == 24)
        {
            gameOver.starscore = 310;
            gameOver.tTime = 155;
            pL.time = 155;
            timer.scoreL = 180;

            PlayerPrefs.SetInt("MyCar", 3);
            int myCarBrS = PlayerPrefs.GetInt("MyCar");
            UserCar[myCarBrS].transform.position =new Vector3(-36.96f,2.59f, 24.2f);
            UserCar[myCarBrS].transform.rotation = Quaternion.Euler(0,270, 0);
            CarDriver c = UserCar[myCarBrS].gameObject.GetComponent<CarDriver>();
            bgsound.MAXSPEED = c.topSpeed;
        }
        else if (pp == 25)
        {
            gameOver.starscore = 130;
            gameOver.tTime = 65;
            pL.time = 65;
            timer.scoreL = 140;

            PlayerPrefs.SetInt("MyCar", 2);
            int myCarBrS = PlayerPrefs.GetInt("MyCar");
            UserCar[myCarBrS].transform.position=new Vector3(209.87f, 18f, -82.11f);
            UserCar[myCarBrS].transform.rotation=Quaternion.Euler(0,0,0);
            CarDriver c = UserCar[myCarBrS].gameObject.GetComponent<CarDriver>();
            bgsound.MAXSPEED = c.topSpeed;
        }
        // If pp matched no branch, MyCar keeps whatever value was stored earlier and that car is
        // used.
        int myCarBr = PlayerPrefs.GetInt("MyCar");
        Vector3 carV = UserCar[myCarBr].transform.position;
          // This object takes the car's x and z but keeps its own height, then copies the car's
          // rotation.
          transform.position = new Vector3(carV.x, transform.position.y, carV.z);
          transform.rotation = UserCar[myCarBr].transform.rotation;
          // Must come last, because ShowPoints decrements pp and the branch chain above needs the
          // 1-based value.
          ShowPoints();
    }

    /// <summary>
    /// Swaps the GoTime textures into the go image, one per second. It then hides the image, turns
    /// the Timer on and shows the pedal images.
    /// </summary>
    IEnumerator LetsGo()
    {
        while (true)
        {
        
            int i = 0;

            // Each texture appears after a one-second wait, so with three textures the last one is
            // on screen after three seconds.
            while (i < GoTime.Length)
            {
                yield return new WaitForSeconds(1f);
                go.texture = GoTime[i];
                i++;
            }
            // The finishing step runs only when GoTime holds exactly three textures; with any
            // other length the outer loop plays the sequence again.
            if (i == 3)
            {
                // The last texture stays visible for one more second before the image is hidden.
                yield return new WaitForSeconds(1f);
                go.enabled = false;
                GameObject mainCamera = GameObject.Find("MainCamera");
                Timer timer = mainCamera.GetComponent<Timer>();
                timer.timeon = true;
                gas.enabled = true;
                brack.enabled= true;
                // Stopping by name works because Start started the coroutine by name; this keeps
                // the outer loop from repeating the countdown.
                StopCoroutine("LetsGo");
            }
        }
    }

        // Update is called once per frame
        void Update () {
      
	}

    void ShowPoints()
    {

        // Every level container is hidden before the current one is shown.
        foreach (Transform t in Level1)
        {
            t.gameObject.SetActive(false);
        }
       
          
       // Turns the pp field itself into a zero-based index, so a second call to ShowPoints would
       // move to the previous level.
       pp-=1;
        Level1[pp].gameObject.SetActive(true);
        // The returned array starts with Level1[pp] itself, followed by its descendants.
        point_objs = Level1[pp].GetComponentsInChildren<Transform>();
   
        Points = new List<Transform>();
        foreach (Transform t in point_objs)
        {
            // This filter removes only this object's own transform. The level root stays in
            // Points, so hiding Points also hides the root until point_objs[0] is reactivated
            // below.
            if (t != this.transform)
            {
                point_objs = Level1[pp].GetComponentsInChildren<Transform>();
                Points.Add(t);
            }
        }
        foreach (Transform t in Points)
        {
            t.gameObject.SetActive(false);
        }

        // Subtracting one leaves the root out of the count. For example, a root with 10
        // checkpoints gives 11 entries and shows 10, and the 00 format pads 7 to 07.
        int RCountNum = point_objs.Length;
        RCountNum -= 1;
        checkPoints.text = RCountNum.ToString("00");
        // Index 0 is the root, so this reactivates the container and shows the first two
        // checkpoints. The level needs at least two checkpoints or index 2 is out of range.
        point_objs[0].gameObject.SetActive(true);
        point_objs[1].gameObject.SetActive(true);
        point_objs[2].gameObject.SetActive(true);

    }
    /// <summary>
    /// Reveals the next checkpoint each call and leaves earlier ones active. Example: the first
    /// call moves PointNumber from 2 to 3 and shows point_objs[3]; once PointNumber reaches
    /// point_objs.Length, later calls only raise the counter.
    /// </summary>
    public void ShowNextPoint()
    {
        PointNumber += 1;
        if (PointNumber < point_objs.Length)
        {
            point_objs[PointNumber].gameObject.SetActive(true);
          
        }
        else
        {
            return;
        }
    }
	
}
