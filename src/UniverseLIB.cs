/*
 * Sizes UI rectangles each frame from a parent RectTransform and plays the game's sounds through
 * one persistent audio object. BGScale copies the parent's full size. BTScale scales a fixed width
 * and height by the smaller of the parent's width/1032 and height/600 ratios, so its aspect ratio
 * holds. BGSound keeps a single instance across scene loads, which other code reaches through
 * Instance to play or stop its AudioSources. Engine pitch follows CurentSpeed only between
 * CarEnginePlay and CarEngineStop.
 */
using System;
using UnityEngine;

public sealed class MonoPInvokeCallbackAttribute : Attribute
{
	public MonoPInvokeCallbackAttribute(Type type)
	{
	}
}

public class BGScale : MonoBehaviour
{
	private void Update()
	{
		// Runs every frame, so the rect tracks the parent whenever the parent is resized; it needs
		// a RectTransform on this object and parentsize assigned.
		base.gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(this.parentsize.rect.width, this.parentsize.rect.height);
	}

	public RectTransform parentsize;
}

public class BGSound : MonoBehaviour
{
	public static BGSound Instance
	{
		get
		{
			return BGSound.instance;
		}
	}

	private void Awake()
	{
		// A later BGSound destroys its whole GameObject, so the first instance and its playing
		// sources survive.
		if (BGSound.instance != null && BGSound.instance != this)
		{
			UnityEngine.Object.Destroy(base.gameObject);
		}
		else
		{
			BGSound.instance = this;
			UnityEngine.Object.DontDestroyOnLoad(base.gameObject);
		}
	}

	private void Start()
	{
	}

	private void FixedUpdate()
	{
		if (this.liver)
		{
			// CurentSpeed is a float, so this is float division: at 135 with MAXSPEED 270 the
			// pitch is 0.5.
			this.EngineSound.pitch = this.CurentSpeed / this.MAXSPEED;
		}
	}

	public void bgPlay()
	{
		this.BackGroundSound.Play();
	}

	public void bgStop()
	{
		this.BackGroundSound.Stop();
	}

	public void Starsoundplay()
	{
		this.StarSound.Play();
	}

	public void playAreaPlay()
	{
		// The integer Random.Range excludes its upper bound, so rad is 1, 2 or 3; each branch
		// plays one area track and stops the other two.
		this.rad = UnityEngine.Random.Range(1, 4);
		if (this.rad == 1)
		{
			this.playarea1.Play();
			this.playarea2.Stop();
			this.playarea3.Stop();
		}
		else
		{
			if (this.rad == 2)
			{
				this.playarea2.Play();
				this.playarea1.Stop();
				this.playarea3.Stop();
			}
			else
			{
				if (this.rad == 3)
				{
					this.playarea3.Play();
					this.playarea1.Stop();
					this.playarea2.Stop();
				}
				else
				{
					this.playarea3.Play();
					this.playarea1.Stop();
					this.playarea2.Stop();
				}
			}
		}
	}

	public void playAreaStop()
	{
		this.playarea1.Stop();
		this.playarea2.Stop();
		this.playarea3.Stop();
	}

	public void BTEffect()
	{
		this.BTSound.Play();
	}

	public void CarEnginePlay()
	{
		// Setting liver lets FixedUpdate start driving the engine pitch.
		this.liver = true;
		this.EngineSound.Play();
		this.EngineIdle.Play();
	}

	public void CarEngineStop()
	{
		this.liver = false;
		this.EngineSound.Stop();
		this.EngineIdle.Stop();
	}

	public void PointCollect()
	{
		this.PointCollectSound.Play();
	}

	public void PlayAreaStart()
	{
		this.StartPlaySound.Play();
	}

	public void GameOverPlay()
	{
		this.GameOver.Play();
	}

	public void ExcellentPlay()
	{
		this.Excellent.Play();
	}

	public void BrilliantPlay()
	{
		this.Brilliant.Play();
	}

	public void GoodPlay()
	{
		this.Good.Play();
	}

	public void ParkSoundPlay()
	{
		this.parkSound.Play();
	}

	public void crashplay()
	{
		this.crashed.Play();
	}

	public AudioSource BackGroundSound;

	public AudioSource BTSound;

	public AudioSource playarea1;

	public AudioSource playarea2;

	public AudioSource playarea3;

	public AudioSource EngineSound;

	public AudioSource StartPlaySound;

	public AudioSource PointCollectSound;

	public AudioSource Excellent;

	public AudioSource Brilliant;

	public AudioSource Good;

	public AudioSource parkSound;

	public AudioSource GameOver;

	public AudioSource crashed;

	public AudioSource StarSound;

	public AudioSource EngineIdle;

	public float CurentSpeed;

	public int MAXSPEED = 270;

	public bool liver;

	private static BGSound instance = null;

	public int rad;
}

public class BTScale : MonoBehaviour
{
	private void Update()
	{
		// Example: a 2064×900 parent gives ratios 2 and 1.5, so the scale is 1.5 and a realwidth
		// of 100 becomes 150.
		float widthScale = this.parentsize.rect.width / 1032f;
		float heightScale = this.parentsize.rect.height / 600f;
		float scale;
		if (widthScale < heightScale)
		{
			scale = widthScale;
		}
		else
		{
			scale = heightScale;
		}
		base.gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(this.realwidth * scale, this.realheight * scale);
	}

	public RectTransform parentsize;

	public float realwidth;

	public float realheight;
}
