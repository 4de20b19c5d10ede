/*
 * Runs one chase round. Each frame, Update advances the player's distance from the speed meter and
 * a pursuing police distance whose speed depends on the current road piece, elapsed time and the
 * player's speed, then ends the round once the gap between them reaches zero. The gameMode field
 * sequences the round as a three-second countdown, driving, and a game-over screen, and OnGUI
 * draws the mirror, HUD, pause and result screens from the same fields. A crash (gardTouch) and
 * the reposition button both blink the car body and move the car to the road piece's Gpoint child.
 * At game over, DataCheck merges the distance into five stored best distances and adds the coins
 * to a stored total.
 */
using System;
using System.Collections.Generic;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class GameController : MonoBehaviour
{
	public GameObject NowLoadObj;
	
	/// <summary>
	/// Respawn and game-over spot, read from the "Gpoint" child of the current road piece.
	/// </summary>
	private Vector3 NowLoadGpoint;
	
	/// <summary>
	/// 0 is the countdown, 1 is driving and 2 is game over; the value only moves forward.
	/// </summary>
	private int gameMode;
	
	public GameObject carObj;

	/// <summary>
	/// Copied from carKyori in OnGUI, so the bonus and DataCheck use the value from the last drawn
	/// frame.
	/// </summary>
	private int totalKyori;

	public int totalCoin;
	
	private int bonusCoin;
	
	private int totalGetCoin;

	private int hyoujiCoin;
	
	private float hyoujiCoinTimer;
	
	/// <summary>
	/// Per-step increment for the result count-up, a thirtieth of totalGetCoin by integer division
	/// (250 coins gives 8).
	/// </summary>
	private float hyoujiCoin30;
	
	public GameObject SpeedMeterControllerObj;
	
	private float carSpeed;

	private float carKyori;
	
	private float poliSpeed;

	/// <summary>
	/// Starts at -200 in Start, so the police begin 200 m behind the car.
	/// </summary>
	private float poliKyori;
	
	private float poliCarSpeedTimer;
	
	private float poliCarSpeedUP;
	
	/// <summary>
	/// Gap from the police to the car, capped at 999; zero or less ends the round.
	/// </summary>
	private float c_pKyori;
	
	public GameObject SabCameraObj;
	
	private Vector3 carDirection;
	
	private Vector3 GpointDirection;
	
	private float startTimer;
	
	public GameObject PatControllerObj;
	
	public GameObject SE_getAwayObj;
	
	public GameObject SE_3Obj;
	
	/// <summary>
	/// These one-shot flags stop each countdown sound from being spawned again.
	/// </summary>
	private int SE_3On;

	public GameObject SE_2Obj;
	
	private int SE_2On;

	public GameObject SE_1Obj;
	
	private int SE_1On;
	
	/// <summary>
	/// Set to 1 from outside this class while the crash sequence runs, and cleared here after 3
	/// seconds.
	/// </summary>
	public int gardTouch;
	
	private float gardTouchTimer;
	
	public GameObject carBody;
	
	private float bodyTenmetsuTimer;
	
	/// <summary>
	/// Latches the Gpoint capture so it happens once per crash.
	/// </summary>
	private int gardTouchStart;

	public GameObject SE_crashObj;

	private int SE_crashON;
	
	private int RePositionOn;

	private float RePositionTimer;
	
	public GameObject SE_sirenObj;

	public GameObject SE_siren2Obj;
	
	public GameObject SE_pushSoundObj;
	
	private float backMirrorTimer;
	
	public GameObject poliCarSetObj;
	
	private int poliCarSetOn;
	
	private float gameOverTimer;
	
	/// <summary>
	/// The number of whole kilometres driven; carKyori1000Z holds the previous value so each
	/// crossing is detected once.
	/// </summary>
	private int carKyori1000;

	private int carKyori1000Z;

	private int carKyori1000HyoujiOn;
	
	private float carKyori1000Timer;

	public GameObject SE_1000mObj;

	private int sw;

	private int sh;
	
	public Texture2D backMirrorTx;

	public Texture2D backMirrorRedTx;
	
	public Texture2D backMirrorBlueTx;

	public Texture2D poliCarTx;
	
	public Texture2D mainBackTx;

	public Texture2D gameOverBackTx;

	public GUIStyle labelStyle1;
	
	public GUIStyle labelStyle2;

	public GUIStyle labelStyle3;
	
	public GUIStyle labelStyle4;
	
	public GUIStyle labelStyle5;
	
	public GUIStyle labelStyle6;
	
	public GUIStyle labelStyle7;
	
	public GUIStyle labelStyleB1;

	public GUIStyle labelStyleB2;

	private float tSpeed;

	private int tNum;
	
	/// <summary>
	/// Set to 1 while paused.
	/// </summary>
	private int Teishi;
	
	private int newRecord;
	
	private float newRecordTimer;
	
	public virtual void Start()
	{
		sw = Screen.width;
		sh = Screen.height;
		// Font sizes scale with screen height against a 480-pixel base; at sh = 720, 36 becomes
		// 54.
		labelStyle1.fontSize = 36 * sh / 480;
		labelStyle2.fontSize = 111 * sh / 480;
		labelStyle3.fontSize = 88 * sh / 480;
		labelStyle4.fontSize = 32 * sh / 480;
		labelStyle5.fontSize = 100 * sh / 480;
		labelStyle6.fontSize = 36 * sh / 480;
		labelStyle7.fontSize = 36 * sh / 480;
		labelStyleB2.fontSize = 32 * sh / 480;
		poliKyori = -200;
		SE_sirenObj.audio.Play();
		// The siren starts silent so its volume can later follow the gap.
		SE_sirenObj.audio.volume = 0;
		((PatController)PatControllerObj.GetComponent(typeof(PatController))).enabled = false;
	}
	
	public virtual void Update()
	{
		if (gameMode == 0)
		{
			startTimer += Time.deltaTime;
			// After 3 seconds, startTimer is reset and then counts time since the start of
			// driving. It drives the one-second "Get Away" label and the four-second slow police
			// start.
			if (!(startTimer <= 3))
			{
				gameMode = 1;
				startTimer = 0;
				((PatController)PatControllerObj.GetComponent(typeof(PatController))).enabled = true;
				UnityEngine.Object.Instantiate(SE_getAwayObj, transform.position, transform.rotation);
			}
		}
		// These thresholds check only startTimer, which passes them again after the reset, so the
		// flags keep each sound to one play.
		if (SE_3On == 0 && !(startTimer <= 0.05f))
		{
			UnityEngine.Object.Instantiate(SE_3Obj, transform.position, transform.rotation);
			SE_3On = 1;
		}
		if (SE_2On == 0 && !(startTimer <= 1.05f))
		{
			UnityEngine.Object.Instantiate(SE_2Obj, transform.position, transform.rotation);
			SE_2On = 1;
		}
		if (SE_1On == 0 && !(startTimer <= 2.05f))
		{
			UnityEngine.Object.Instantiate(SE_1Obj, transform.position, transform.rotation);
			SE_1On = 1;
		}
		if (gameMode == 1)
		{
			startTimer += Time.deltaTime;
		}
		if (gameMode == 1)
		{
			carSpeed = ((SpeedMeterController)SpeedMeterControllerObj.GetComponent(typeof(SpeedMeterController))).currentSpeed;
			// Distance grows by speed/3 per second; a speed of 90 adds 30 m each second.
			carKyori += carSpeed / 3 * Time.deltaTime;
			poliCarSpeedTimer += Time.deltaTime;
			// The police gain 0.5 speed for every 30 seconds of driving.
			if (!(poliCarSpeedTimer <= 30))
			{
				poliCarSpeedUP += 0.5f;
				poliCarSpeedTimer = 0;
			}
			if (!(startTimer >= 4))
			{
				poliSpeed = 50;
			}
			else if (NowLoadObj.gameObject != null && (NowLoadObj.gameObject.name == "Load02(Clone)" || NowLoadObj.gameObject.name == "Load02x(Clone)" || NowLoadObj.gameObject.name == "Load03(Clone)" || NowLoadObj.gameObject.name == "Load03x(Clone)"))
			{
				// On the four named road pieces the police base speed is 75 instead of 125.
				poliSpeed = 75 + poliCarSpeedUP;
			}
			else
			{
				poliSpeed = 125 + poliCarSpeedUP;
			}
			// This cap keeps the police at most 50 faster than the car, so they close at most
			// about 16.7 m per second; with the car at 40, 125 becomes 90.
			if (!(poliSpeed <= carSpeed + 50))
			{
				poliSpeed = carSpeed + 50;
			}
			poliKyori += poliSpeed / 3 * Time.deltaTime;
			if (gardTouch == 1)
			{
				gardTouchTimer += Time.deltaTime;
				if (SE_crashON == 0)
				{
					UnityEngine.Object.Instantiate(SE_crashObj, transform.position, transform.rotation);
					SE_crashON = 1;
				}
				// For the first 3 seconds the body blinks on a 0.2 s cycle, visible for the first
				// 0.12 s of each cycle.
				if (!(gardTouchTimer >= 3))
				{
					bodyTenmetsuTimer += Time.deltaTime;
					if (!(bodyTenmetsuTimer <= 0.2f))
					{
						bodyTenmetsuTimer = 0;
					}
					if (!(bodyTenmetsuTimer >= 0.12f))
					{
						carBody.renderer.enabled = true;
					}
					else
					{
						carBody.renderer.enabled = false;
					}
				}
				else
				{
					// At 3 seconds all crash state is reset, so the 1.5 s check below no longer
					// holds this frame.
					gardTouchTimer = 0;
					gardTouch = 0;
					carBody.renderer.enabled = true;
					gardTouchStart = 0;
					SE_crashON = 0;
				}
				// From 1.5 s on, the car is held each frame at the Gpoint captured once.
				if (!(gardTouchTimer <= 1.5f))
				{
					if (gardTouchStart == 0)
					{
						NowLoadGpoint = NowLoadObj.transform.FindChild("Gpoint").gameObject.transform.position;
						GpointDirection = NowLoadObj.transform.FindChild("Gpoint").transform.eulerAngles;
						gardTouchStart = 1;
					}
					carObj.transform.position = NowLoadGpoint;
					carObj.transform.eulerAngles = GpointDirection;
				}
			}
			// Reposition is ignored during a crash. It re-reads Gpoint each frame for 2 seconds,
			// pinning the car while the body blinks.
			if (RePositionOn == 1 && gardTouch != 1)
			{
				RePositionTimer += Time.deltaTime;
				NowLoadGpoint = NowLoadObj.transform.FindChild("Gpoint").gameObject.transform.position;
				GpointDirection = NowLoadObj.transform.FindChild("Gpoint").transform.eulerAngles;
				carObj.transform.position = NowLoadGpoint;
				carObj.transform.eulerAngles = GpointDirection;
				bodyTenmetsuTimer += Time.deltaTime;
				if (!(bodyTenmetsuTimer <= 0.2f))
				{
					bodyTenmetsuTimer = 0;
				}
				if (!(bodyTenmetsuTimer >= 0.12f))
				{
					carBody.renderer.enabled = true;
				}
				else
				{
					carBody.renderer.enabled = false;
				}
				if (!(RePositionTimer <= 2))
				{
					RePositionOn = 0;
					RePositionTimer = 0;
					bodyTenmetsuTimer = 0;
					carBody.renderer.enabled = true;
				}
			}
			c_pKyori = carKyori - poliKyori;
			// Pulling the police forward keeps them no more than 999 m behind.
			if (!(c_pKyori <= 999))
			{
				c_pKyori = 999;
				poliKyori = carKyori - 999;
			}
			// A gap of 0 gives volume 1 and 250 gives 0.5; gaps beyond 500 give negative values.
			SE_sirenObj.audio.volume = (500 - c_pKyori) / 500;
			carKyori1000 = (int)(carKyori / 1000);
			if (carKyori1000 != carKyori1000Z)
			{
				carKyori1000HyoujiOn = 1;
				carKyori1000Z = carKyori1000;
				UnityEngine.Object.Instantiate(SE_1000mObj, transform.position, transform.rotation);
			}
			if (carKyori1000HyoujiOn == 1)
			{
				carKyori1000Timer += Time.deltaTime;
				if (!(carKyori1000Timer <= 2))
				{
					carKyori1000HyoujiOn = 0;
					carKyori1000Timer = 0;
				}
				// The kilometre label grows from zero to full size over the first second, then
				// shrinks back over the second.
				if (!(carKyori1000Timer > 1))
				{
					labelStyle5.fontSize = (int)(100 * sh / 480 * carKyori1000Timer);
				}
				else
				{
					labelStyle5.fontSize = (int)(100 * sh / 480 * (2 - carKyori1000Timer));
				}
			}
		}
		// This runs after the driving block, so it sees this frame's gap. It fires once because
		// gameMode leaves 1.
		if (gameMode == 1 && c_pKyori <= 0)
		{
			gameMode = 2;
			NowLoadGpoint = NowLoadObj.transform.FindChild("Gpoint").gameObject.transform.position;
			carDirection = carObj.transform.eulerAngles;
			GpointDirection = NowLoadObj.transform.FindChild("Gpoint").transform.eulerAngles;
			carBody.renderer.enabled = true;
			NowLoadObj.transform.FindChild("DamyBackRoad(Clone)/WrongWay").renderer.enabled = false;
			SE_sirenObj.audio.Stop();
			SE_siren2Obj.audio.Play();
			// One bonus coin for every 20 m, by integer division, with negative distances clamped
			// to 0; 1530 m gives 76.
			bonusCoin = Mathf.Max(totalKyori, 0) / 20;
			totalGetCoin = totalCoin + bonusCoin;
			hyoujiCoin30 = totalGetCoin / 30;
			DataCheck();
		}
		if (gameMode == 2)
		{
			// The car is pinned each frame while the sub camera sits at the same spot and turns 50
			// degrees per second.
			carObj.transform.position = NowLoadGpoint;
			carObj.transform.eulerAngles = carDirection;
			SabCameraObj.transform.position = NowLoadGpoint;
			SabCameraObj.transform.FindChild("SabCamera").gameObject.camera.enabled = true;
			SabCameraObj.transform.Rotate(0, 50 * Time.deltaTime, 0);
			if (poliCarSetOn == 0)
			{
				Quaternion gpointRotation;
				gpointRotation = default(Quaternion);
				gpointRotation.eulerAngles = GpointDirection;
				// The police car set is spawned once at the Gpoint, facing the Gpoint's rotation.
				UnityEngine.Object.Instantiate(poliCarSetObj, NowLoadGpoint, gpointRotation);
				poliCarSetOn = 1;
			}
			gameOverTimer += Time.deltaTime;
			// Below 100 coins, the display counts up by one every 0.01 s after 4.5 s; the clamp
			// stops it at the total.
			if (totalGetCoin < 100 && !(gameOverTimer <= 4.5f))
			{
				hyoujiCoinTimer += Time.deltaTime;
				if (hyoujiCoin < totalGetCoin && !(hyoujiCoinTimer <= 0.01f))
				{
					hyoujiCoin++;
					hyoujiCoinTimer = 0;
				}
				if (hyoujiCoin >= totalGetCoin)
				{
					hyoujiCoin = totalGetCoin;
				}
			}
			if (totalGetCoin >= 100 && !(gameOverTimer <= 4.5f))
			{
				hyoujiCoinTimer += Time.deltaTime;
				// At 100 coins or more, it steps by hyoujiCoin30 every 0.05 s; for 250, 32 steps
				// reach 256, which is clamped to 250.
				if (hyoujiCoin < totalGetCoin && !(hyoujiCoinTimer <= 0.05f))
				{
					hyoujiCoin = (int)(hyoujiCoin + hyoujiCoin30);
					hyoujiCoinTimer = 0;
				}
				if (hyoujiCoin >= totalGetCoin)
				{
					hyoujiCoin = totalGetCoin;
				}
			}
			if (newRecord == 1)
			{
				newRecordTimer += Time.deltaTime;
				// A one-second cycle; OnGUI shows "New Record" only in its first 0.6 s, so the
				// label blinks.
				if (!(newRecordTimer <= 1))
				{
					newRecordTimer = 0;
				}
			}
		}
		// A one-second cycle for the mirror flashes: red at 0–0.15 and 0.25–0.4 s, blue at
		// 0.5–0.65 and 0.75–0.9 s.
		backMirrorTimer += Time.deltaTime;
		if (!(backMirrorTimer <= 1))
		{
			backMirrorTimer = 0;
		}
		tSpeed += carSpeed;
		tNum += 1;
		Debug.Log(poliSpeed);
	}
	
	public virtual void OnGUI()
	{
		GUI.DrawTexture(new Rect(0, 0, sw, sh), mainBackTx);
		GUI.DrawTexture(new Rect(sw * 4 / 5, 0, sw / 5, sw / 10), backMirrorTx);
		if (gameMode != 0)
		{
			// v grows from 0 at a 500 m gap to 1 at zero gap and scales the police image in the
			// mirror; at v below 0, nothing is drawn.
			float v = (500 - c_pKyori) / 500;
			if (!(v < 0))
			{
				if ((0 <= backMirrorTimer && backMirrorTimer < 0.15f) || (0.25f <= backMirrorTimer && backMirrorTimer < 0.4f))
				{
					// The rect stays centred on the mirror, at 0.9 of the width, as it scales: x =
					// 0.8·sw + 0.1·sw·(1−v) and width = 0.2·sw·v.
					GUI.DrawTexture(new Rect(sw * 4 / 5 + sw / 10 * (1 - v), 0, sw / 5 * v, sw / 10 * v), backMirrorRedTx);
				}
				if ((0.5f <= backMirrorTimer && backMirrorTimer < 0.65f) || (0.75f <= backMirrorTimer && backMirrorTimer < 0.9f))
				{
					GUI.DrawTexture(new Rect(sw * 4 / 5 + sw / 10 * (1 - v), 0, sw / 5 * v, sw / 10 * v), backMirrorBlueTx);
				}
				GUI.DrawTexture(new Rect(sw * 4.25f / 5 + sw / 20 * (1 - v), 0, sw / 10 * v, sw / 10 * v), poliCarTx);
			}
			GUI.Label(new Rect(sw * 4.05f / 5, sw / 10, 0, 0), RuntimeServices.op_Addition(string.Format("{0:D3}", (int)c_pKyori), "m"), labelStyle1);
		}
		if (gameMode == 0 && !(startTimer >= 3))
		{
			// Shows 3, 2, 1 by truncation: at 0.5 s, 4 − 0.5 becomes 3; at 2.5 s it becomes 1.
			GUI.Label(new Rect(sw / 2, sh / 2, 0, 0), RuntimeServices.op_Addition(string.Empty, (int)(4 - startTimer)), labelStyle2);
		}
		else if (gameMode == 1 && !(startTimer >= 1))
		{
			GUI.Label(new Rect(sw / 2, sh / 2, 0, 0), "Get Away", labelStyle2);
		}
		// Refreshed here each frame; Update's bonus and DataCheck read this value.
		totalKyori = (int)carKyori;
		GUI.Label(new Rect(sw * 1.5f / 5, sh / 200, 0, 0), RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(totalKyori, " m\n"), totalCoin), " coin"), labelStyle4);
		if (carKyori1000HyoujiOn == 1 && gameMode == 1)
		{
			GUI.Label(new Rect(sw * 1 / 2, sh * 5 / 10, 0, 0), RuntimeServices.op_Addition(carKyori1000, "000m"), labelStyle5);
		}
		// The button is evaluated before the mode checks, so it is always drawn but acts only
		// while driving and unpaused. timeScale 0 makes Time.deltaTime zero, freezing Update's
		// timers.
		if (GUI.Button(new Rect(sw * 0 / 10, sw * 1 / 10, sw * 1 / 15, sw * 1 / 15), string.Empty, labelStyleB1) && gameMode == 1 && Teishi == 0)
		{
			UnityEngine.Object.Instantiate(SE_pushSoundObj, new Vector3(0, 0, 0), Quaternion.identity);
			Teishi = 1;
			Time.timeScale = 0;
		}
		if (Teishi == 1 && gameMode == 1)
		{
			GUI.DrawTexture(new Rect(0, 0, sw, sh), gameOverBackTx);
			GUI.Label(new Rect(sw / 2, sh * 2f / 10, 0, 0), "Pause", labelStyle3);
			if (GUI.Button(new Rect(sw * 1f / 6, sh * 6f / 8, sw / 6, sh / 8), "BACK", labelStyleB2))
			{
				UnityEngine.Object.Instantiate(SE_pushSoundObj, new Vector3(0, 0, 0), Quaternion.identity);
				// timeScale is restored before the coroutine starts, because WaitForSeconds counts
				// scaled time and would never finish at 0.
				Time.timeScale = 1;
				Teishi = 0;
				StartCoroutine_Auto(GoMenu());
			}
			if (GUI.Button(new Rect(sw * 2.5f / 6, sh * 6f / 8, sw / 6, sh / 8), "RESUME", labelStyleB2))
			{
				UnityEngine.Object.Instantiate(SE_pushSoundObj, new Vector3(0, 0, 0), Quaternion.identity);
				Time.timeScale = 1;
				Teishi = 0;
			}
			if (GUI.Button(new Rect(sw * 4f / 6, sh * 6f / 8, sw / 6, sh / 8), "RETRY", labelStyleB2))
			{
				UnityEngine.Object.Instantiate(SE_pushSoundObj, new Vector3(0, 0, 0), Quaternion.identity);
				Time.timeScale = 1;
				Teishi = 0;
				StartCoroutine_Auto(GoRetry());
			}
		}
		// The right-hand button starts the two-second reposition, but not during a crash.
		if (GUI.Button(new Rect(sw * 14 / 15, sw * 1 / 10, sw * 1 / 15, sw * 1 / 15), string.Empty, labelStyleB1) && gameMode == 1 && Teishi == 0 && gardTouch != 1)
		{
			UnityEngine.Object.Instantiate(SE_pushSoundObj, new Vector3(0, 0, 0), Quaternion.identity);
			RePositionOn = 1;
		}
		if (gameMode == 2)
		{
			// Result lines appear one by one at half-second steps from 2 to 5 seconds after game
			// over.
			if (!(gameOverTimer <= 2))
			{
				GUI.DrawTexture(new Rect(0, 0, sw, sh), gameOverBackTx);
			}
			if (!(gameOverTimer <= 2.5f))
			{
				GUI.Label(new Rect(sw / 2, sh * 1f / 10, 0, 0), "GAME OVER", labelStyle3);
			}
			if (!(gameOverTimer <= 3f))
			{
				GUI.Label(new Rect(sw / 2, sh * 3 / 10, 0, 0), RuntimeServices.op_Addition(RuntimeServices.op_Addition("=== Distance: ", totalKyori), " m ==="), labelStyle6);
				if (newRecord == 1 && !(newRecordTimer >= 0.6f))
				{
					GUI.Label(new Rect(sw * 0.3f / 2, sh * 3 / 10, 0, 0), "New Record >", labelStyle7);
					GUI.Label(new Rect(sw * 1.7f / 2, sh * 3 / 10, 0, 0), "< New Record", labelStyle7);
				}
			}
			if (!(gameOverTimer <= 3.5f))
			{
				GUI.Label(new Rect(sw / 2, sh * 4 / 10, 0, 0), RuntimeServices.op_Addition(RuntimeServices.op_Addition("Pick up Coin: ", totalCoin), " coin"), labelStyle6);
			}
			if (!(gameOverTimer <= 4f))
			{
				GUI.Label(new Rect(sw / 2, sh * 5 / 10, 0, 0), RuntimeServices.op_Addition(RuntimeServices.op_Addition("Bonus Coin: ", bonusCoin), " coin"), labelStyle6);
			}
			if (!(gameOverTimer <= 4.5f))
			{
				GUI.Label(new Rect(sw / 2, sh * 6 / 10, 0, 0), RuntimeServices.op_Addition(RuntimeServices.op_Addition("--- Get Total Coin: ", hyoujiCoin), " coin ---"), labelStyle6);
			}
			if (!(gameOverTimer <= 5))
			{
				if (GUI.Button(new Rect(sw * 1f / 6, sh * 6f / 8, sw / 6, sh / 8), "BACK", labelStyleB2))
				{
					UnityEngine.Object.Instantiate(SE_pushSoundObj, new Vector3(0, 0, 0), Quaternion.identity);
					StartCoroutine_Auto(GoMenu());
				}
				if (GUI.Button(new Rect(sw * 4f / 6, sh * 6f / 8, sw / 6, sh / 8), "RETRY", labelStyleB2))
				{
					UnityEngine.Object.Instantiate(SE_pushSoundObj, new Vector3(0, 0, 0), Quaternion.identity);
					StartCoroutine_Auto(GoRetry());
				}
			}
		}
	}

	
	public virtual System.Collections.IEnumerator GoMenu()
	{
		// The half-second delay lets the button sound start before the scene is replaced.
		yield return new WaitForSeconds(0.5f);
		Application.LoadLevel("Menu");
	}
	
	public virtual System.Collections.IEnumerator GoRetry()
	{
		yield return new WaitForSeconds(0.5f);
		Application.LoadLevel("Main");
	}
	
	public virtual void DataCheck()
	{
		// These five best distances are stored in descending order; missing keys read as 0.
		int record1 = PlayerPrefs.GetInt("BuggyDrift_Best1");
		int record2 = PlayerPrefs.GetInt("BuggyDrift_Best2");
		int record3 = PlayerPrefs.GetInt("BuggyDrift_Best3");
		int record4 = PlayerPrefs.GetInt("BuggyDrift_Best4");
		int record5 = PlayerPrefs.GetInt("BuggyDrift_Best5");
		// A new record counts only against the best distance.
		if (totalKyori > record1)
		{
			newRecord = 1;
		}
		UnityScript.Lang.Array records;
		records = new UnityScript.Lang.Array();
		// Six values are sorted ascending, and the top five are written back in descending order,
		// dropping the smallest. With 900, 700, 500, 300, 100 and 600, the stored list becomes
		// 900, 700, 600, 500, 300.
		records.push(record1, record2, record3, record4, record5, totalKyori);
		records.Sort();
		PlayerPrefs.SetInt("BuggyDrift_Best1", RuntimeServices.UnboxInt32(records[5]));
		PlayerPrefs.SetInt("BuggyDrift_Best2", RuntimeServices.UnboxInt32(records[4]));
		PlayerPrefs.SetInt("BuggyDrift_Best3", RuntimeServices.UnboxInt32(records[3]));
		PlayerPrefs.SetInt("BuggyDrift_Best4", RuntimeServices.UnboxInt32(records[2]));
		PlayerPrefs.SetInt("BuggyDrift_Best5", RuntimeServices.UnboxInt32(records[1]));
		// Coins from each round, pickups plus bonus, are added to a running stored total.
		int totalpcoin = PlayerPrefs.GetInt("BuggyDrift_coinNum");
		totalpcoin += totalGetCoin;
		PlayerPrefs.SetInt("BuggyDrift_coinNum", totalpcoin);
	}
}
