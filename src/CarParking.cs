/*
 * Runs a four-second parking countdown. Once park is raised while supposelevelfail is true, Update
 * shows the bar and starts ptimer. ptimer drains health once a second with a sound. On the fourth
 * tick it stops the level timer and hands off to GameOver.gameover and PlayArea.levelUpValueSet on
 * the MainCamera object.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class CarParking : MonoBehaviour {

    public Scrollbar parkingbar;
    public int b;
    public bool park;
    public bool supposelevelfail;
    public GameObject parkingbarshow;
    public float health = 100;
    public float value = 25;
    
    void Start()
    {
        parkingbar = parkingbar.GetComponent<Scrollbar>();
        park = false;
        supposelevelfail = true;
        parkingbarshow.SetActive(false);
    }

    void Update()
    {
        if(park == true)
        {
            if(supposelevelfail == true)
            {
                parkingbarshow.SetActive(true);
                StartCoroutine("ptimer");
                // Clearing park here means each raise of the flag starts only one ptimer.
                park = false;
            }
            
        }
        else
        {
            // While idle the bar follows health, which ptimer resets to 100, so the bar reads full
            // between attempts.
            parkingbar.size = health / 100;
        }
    }
    IEnumerator ptimer()
    {
        while(true)
        {
            yield return new WaitForSeconds(1);
            b++;
            GameObject foo = GameObject.Find("forSound");
            BGSound sn = foo.GetComponent<BGSound>();
            if (PlayerPrefs.GetInt("soundImage") != 1)
                sn.ParkSoundPlay();
           
            // The bar shows health before this tick's deduction. With value 25 the ticks show 1.0,
            // 0.75, 0.5 and 0.25 while health falls to 0.
            parkingbar.size = health / 100;
            health -= value;

            // The tick count, not health, ends the wait, so changing value alters how fast the bar
            // drains but not the four-second length.
            if (b==4)
            {
                StopCoroutine("ptimer");
                health = 100;
                b = 0;
                parkingbarshow.SetActive(false);

                GameObject mainCamera = GameObject.Find("MainCamera");
                Timer timer = mainCamera.GetComponent<Timer>();
                // The level timer is stopped before gameover, which reads the timer's seconds
                // count as the finishing time.
                timer.StopCoroutine("GoTimer");
                timer.timemilli = false;


                GameObject go = GameObject.Find("MainCamera");
                GameOver gameOver = go.GetComponent<GameOver>();
                gameOver.gameover();
                PlayArea playArea = go.GetComponent<PlayArea>();
                playArea.levelUpValueSet();


            }
        }
    }
}
