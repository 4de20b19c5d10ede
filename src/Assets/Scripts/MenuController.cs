/*
 * Runs the title menu. Start scales the fonts, loads the five best distances, the coins and the
 * car level, and counts menu loads. Update drives the sliding title and the buttons' entry. Each
 * button plays a click sound and starts a coroutine that waits 0.5 s, then quits or loads Garage
 * or Main. At a set count of loads, a prompt asking the player to rate the game is drawn over the
 * menu.
 */
using UnityEngine;
using System.Collections;

//Menuシーンのコントローラー

[System.Serializable]
public class MenuController : MonoBehaviour {
	private int    sw,sh;
	public GameObject SE_pushSoundObj;
	public GUIStyle labelStyle1, labelStyle2, labelStyle3, labelStyle4;
	public GUIStyle labelStyleB1;
	private int    Best1,Best2,Best3,Best4,Best5;
	private int    coinNum,carLevel;
    /// <summary>
    /// pXTimer starts at 2, so the title rests for three seconds before its first slide.
    /// </summary>
    private float  pX,pXTimer = 2.0F;
    private float  bY;
    private float  bYTimer;
    public GUIStyle labelStyle99;
    private int    startNum,hyoujiON = 1,hyoujiKAI = 20;
	
	//初期化
	void Start () {
     sw = Screen.width;  sh = Screen.height;
     
     labelStyle1.fontSize = 28*sh/480;
	 labelStyle2.fontSize = 28*sh/480;
	 labelStyle3.fontSize = 70*sh/480;
	 labelStyle4.fontSize = 20*sh/480;
	 labelStyleB1.fontSize= 32*sh/480;
    
	 Best1 = PlayerPrefs.GetInt("BuggyDrift_Best1");
     Best2 = PlayerPrefs.GetInt("BuggyDrift_Best2");
     Best3 = PlayerPrefs.GetInt("BuggyDrift_Best3");
     Best4 = PlayerPrefs.GetInt("BuggyDrift_Best4");
     Best5 = PlayerPrefs.GetInt("BuggyDrift_Best5");
     coinNum =  PlayerPrefs.GetInt("BuggyDrift_coinNum");
     carLevel = PlayerPrefs.GetInt("BuggyDrift_carLevel");
	 
	 labelStyle99.fontSize = 36*sh/480;
	 
	 // The counter goes up on each load of this scene and falls to 0 once it passes hyoujiKAI, so
	 // with 20 the prompt shows on one load in 21; 999 stops both the counting and the prompt.
	 startNum = PlayerPrefs.GetInt("BuggyDrift_startNum");
	 if(startNum != 999) startNum++;
	 if(startNum != 999 && startNum > hyoujiKAI) startNum = 0;
	 PlayerPrefs.SetInt("BuggyDrift_startNum", startNum);
     }
	//時　間　更　新
	void Update () {
     pXTimer += Time.deltaTime;
     if(pXTimer > 5) pXTimer = 0;
     
     // In each five-second cycle the title slides off to the left in the first second, enters from
     // the right in the next, then rests for three; with sw = 800, 0.5 s gives -400 and 1.5 s
     // gives 400.
     if(pXTimer < 1) pX = -sw*pXTimer;
     else if(1 <= pXTimer && pXTimer < 2) pX = sw-sw*(pXTimer-1);
     else if(2 <= pXTimer && pXTimer < 5) pX = 0;
	 
	 //Wナカ
    if(bYTimer > 0.5f) bY = 0;
    else {bYTimer += Time.deltaTime;
          bY = sh/2*(0.5f-bYTimer);
    }
    }
	
	//画　像　処　理
	void OnGUI(){
	//タイトル
	GUI.Label(new Rect(sw*1/40+pX, sh*1/10, 0, 0), "Buggy Drift Racing 3D", labelStyle3);
	
	//ベスト記録
	GUI.Label(new Rect(sw*1/40, sh*3/10, 0, 0), "Best Distance Record\n 1th: "+Best1+" m\n  2th: "+Best2+" m\n   3th: "+Best3+" m\n    4th: "+Best4+" m\n     5th: "+Best5+" m", labelStyle1);
	
	//カー情報
	GUI.Label(new Rect(sw*39/40, sh*3/10, 0, 0), "Player Car Level: "+carLevel+"\nPlayer Coin: "+coinNum, labelStyle2);

	
	//ポートフォリオ
	GUI.Label(new Rect(sw*1/2, sh*10/10, 0, 0), "@DorraVan", labelStyle4);
	
	//Ｗボタン
    	//EXIT
    	if(GUI.Button(new Rect(sw*1f/6, sh*6.5f/8+bY, sw/6, sh/8), "EXIT", labelStyleB1)){ 
    	  Instantiate(SE_pushSoundObj, new Vector3(0,0,0), Quaternion.identity);
    	  StartCoroutine(GoExit());
      }
      	//GARAGE
      	if(GUI.Button(new Rect(sw*2.5f/6, sh*6.5f/8+bY, sw/6, sh/8), "GARAGE", labelStyleB1)){
      	  Instantiate(SE_pushSoundObj, new Vector3(0,0,0), Quaternion.identity);
      	  StartCoroutine(GoGarage());
      	}
      	//START
      	if(GUI.Button(new Rect(sw*4f/6, sh*6.5f/8+bY, sw/6, sh/8), "START", labelStyleB1)){
      	  Instantiate(SE_pushSoundObj, new Vector3(0,0,0), Quaternion.identity);
      	  StartCoroutine(GoMain());
      	}
      	
    //レビュー促進メッセージ
    if(hyoujiON == 1 && startNum >= hyoujiKAI && startNum != 999){
    	GUI.Box(new Rect(sw*1/4, sh*1/6, sw/2, sh*1/2), "");
    	GUI.Label(new Rect(sw*1/2, sh*3/10, 0, 0), "Would you like to rate\nthis game in Google ?", labelStyle99);
    	// Agreeing opens the store page and saves 999, so the prompt never returns.
    	if(GUI.Button(new Rect(sw*1.7f/6, sh*5/10, sw/6, sh/8), "YES", labelStyleB1)){
    	  Application.OpenURL("https://play.google.com/store/apps/details?id=com.dorravan.BuggyDrift&hl=ja");
    	  startNum = 999;
    	  PlayerPrefs.SetInt("BuggyDrift_startNum", startNum);
    	}
    	// NO clears hyoujiON only for this scene instance; the next load counts again and resets
    	// the counter from 21 to 0.
    	if(GUI.Button(new Rect(sw*3.3f/6, sh*5/10, sw/6, sh/8), "NO", labelStyleB1))
    	  hyoujiON = 0;
    }
	}
	
	//0.5秒くらい待機して、QuitGameに飛ぶ
	public IEnumerator GoExit(){
    	yield return new WaitForSeconds(0.5f);
    	Application.Quit ();
		}
	//0.5秒くらい待機して、GarageSceneに飛ぶ
	public IEnumerator GoGarage(){
    	yield return new WaitForSeconds(0.5f);
    	Application.LoadLevel ("Garage");
    	}
    //0.5秒くらい待機して、MainSceneに飛ぶ
	public IEnumerator GoMain(){
    	yield return new WaitForSeconds(0.5f);
    	Application.LoadLevel ("Main");
    	}
	
	//初期化
	public void Syokika(){
	  // Clears the records, coins and car level, but leaves the load counter as it is.
	  PlayerPrefs.SetInt("BuggyDrift_Best1", 0);
      PlayerPrefs.SetInt("BuggyDrift_Best2", 0);
      PlayerPrefs.SetInt("BuggyDrift_Best3", 0);
      PlayerPrefs.SetInt("BuggyDrift_Best4", 0);
      PlayerPrefs.SetInt("BuggyDrift_Best5", 0);
      PlayerPrefs.SetInt("BuggyDrift_coinNum", 0);
      PlayerPrefs.SetInt("BuggyDrift_carLevel", 0);
	}
}
