/*
 * Runs the garage screen, where saved coins buy car level upgrades. Start loads coins and level
 * from PlayerPrefs and dresses the car to match. OnGUI shows the level, the coins and the next
 * cost, and handles BACK and Grade UP. A successful upgrade saves both values and sets
 * carChangeON. While that flag is set, Update lifts the car, swaps its look at the peak through
 * CarTexSet and sets it back down over five seconds.
 */
using UnityEngine;
using System.Collections;

//車の性能アップに関するスクリプト

[System.Serializable]
public class GarageController : MonoBehaviour{

public GameObject CameraObj;
public GameObject SE_pushSoundObj;
private int sw, sh;
public GUIStyle labelStyle1, labelStyle2, labelStyle3, labelStyle4;
public GUIStyle labelStyleB1;
private int    carLevel, coinNum;
/// <summary>
/// Cost of going from level i to i+1, indexed by the current level, so only levels 0 to 9 read it;
/// going from level 0 to 1 costs 3100.
/// </summary>
private int[]  needCoinXs = new int[]{ 3100, 6500, 12500, 25000, 37500, 50200, 62500, 75000, 87500, 108000 };
public Material carMaterial;
public Texture[] carTexture;
public GameObject carPulas01,carPulas02,carPulas03;
public GameObject CarObj;
private int    carChangeON;
private float  carChangeTimer;
private int    carTexChangeON;
public GameObject SE_carChangeObj;
private int    notCoin;
private float  notCoinTimer;
public GameObject SE_booObj;
private float  bY;
private float  bYTimer;

	// Use this for initialization
	void Start () {
	sw = Screen.width;  sh = Screen.height;
	
	labelStyle1.fontSize = 36*sh/480;
	labelStyle2.fontSize = 36*sh/480;
	labelStyle3.fontSize = 36*sh/480;
	labelStyle4.fontSize = 66*sh/480;
	labelStyleB1.fontSize= 32*sh/480;
    
	coinNum =  PlayerPrefs.GetInt("BuggyDrift_coinNum");
	carLevel = PlayerPrefs.GetInt("BuggyDrift_carLevel");
	
	CarTexSet();
	}
	
	// Update is called once per frame
	void Update () {
	//背景回転処理
	CameraObj.transform.Rotate(0, 30*Time.deltaTime, 0);
	
	//車変更処理
    //内部スイッチONの場合
    if(carChangeON == 1){
      // Over five seconds the height rises from 0 to 4 and falls back; at 1.25 s it is 4*1.25/2.5
      // = 2, and at 3.75 s it is 4*(5-3.75)/2.5 = 2 on the way down.
      carChangeTimer += Time.deltaTime;
      //ちょっと浮上
      if(2.5f > carChangeTimer){
        float h = 4*carChangeTimer/2.5f;
        Vector3 v=CarObj.transform.position;v.y=h;CarObj.transform.position=v;
      }
      //車テクスチャチェンジ
      if(2.5f <= carChangeTimer && carTexChangeON == 1){
        CarTexSet();
        carTexChangeON = 0;
      }
      //元の高さ
      if(2.5f <= carChangeTimer && carChangeTimer < 5){
        float h = 4*(5-carChangeTimer)/2.5f;
        Vector3 v=CarObj.transform.position;v.y=h;CarObj.transform.position=v;
      }
      //スイッチOFF
      if(5 <= carChangeTimer){
        carChangeTimer = 0;
        carChangeON = 0;
      }
    }
    
    //コイン不足処理
    if(notCoin == 1){
      notCoinTimer += Time.deltaTime;
      if(3 < notCoinTimer){
        notCoinTimer = 0;
        notCoin = 0;
      }
    }
    
    //Wナカ
    if(bYTimer > 0.5f) bY = 0;
    else {bYTimer += Time.deltaTime;
          // sh/2 is integer division; the buttons start sh/4 below their place and rise to it in
          // 0.5 s, which is 120 pixels on a 480-pixel screen.
          bY = sh/2*(0.5f-bYTimer);
    }
	}
	
	void OnGUI(){

    //タイトル
	GUI.Label(new Rect(sw*1/2, sh*2/10, 0, 0), "Car Level: "+carLevel, labelStyle1);
	GUI.Label(new Rect(sw*1/20, sh*3/10, 0, 0), "Player Coin: "+coinNum, labelStyle2);
	
	// The cost line is hidden while the car animates, and the carLevel < 10 test keeps needCoinXs
	// from being read past its last entry.
	if(carChangeON == 0){
	  if(carLevel < 10)
	  GUI.Label(new Rect(sw*1/2, sh*7.5f/10, 0, 0), "Lv: "+carLevel+" ⇒ Lv: "+(carLevel+1)+"  Need Coin: "+needCoinXs[carLevel], labelStyle3);
      else
	  GUI.Label(new Rect(sw*1/2, sh*7.5f/10, 0, 0), "- - - Max Level - - -", labelStyle3);
	}
	if(notCoin == 1) GUI.Label(new Rect(sw*1/2, sh*6/10, 0, 0), "Not Enough Coin", labelStyle4);

    //Ｗボタン
    	//戻る
    	if(GUI.Button(new Rect(sw*1f/6, sh*6.5f/8+bY, sw/6, sh/8), "BACK", labelStyleB1)){ 
    	  // Clicks are ignored during the animation, and the 0.5 s wait in GoMenu lets the click
    	  // sound play before the scene changes.
    	  if(carChangeON == 0){
    	    Instantiate(SE_pushSoundObj, new Vector3(0,0,0), Quaternion.identity);
    	    StartCoroutine(GoMenu());
    	  }
      }
      	//グレードアップ
      	if(GUI.Button(new Rect(sw*2.5f/6, sh*6.5f/8+bY, sw/6, sh/8), "Grade UP", labelStyleB1)){
      	  // The banner appears only when an upgrade is otherwise allowed but coins fall short, for
      	  // example 3000 coins at level 0 against 3100 needed; at max level or mid-animation the
      	  // click does nothing.
      	  if(carLevel < 10 && carChangeON == 0){if(carLevel < 10 && needCoinXs[carLevel] <= coinNum){
      	    if(carLevel < 10) coinNum-= needCoinXs[carLevel];
      	    PlayerPrefs.SetInt("BuggyDrift_coinNum", coinNum);
      	    carLevel++;
      	    PlayerPrefs.SetInt("BuggyDrift_carLevel", carLevel);
      	    
      	    Instantiate(SE_pushSoundObj, new Vector3(0,0,0), Quaternion.identity);
      	    
      	    carChangeON=1;
      	    carTexChangeON = 1;
      	    Instantiate(SE_carChangeObj, new Vector3(0,0,0), Quaternion.identity);
      	  }else{
      	    //コイン不足
      	    notCoin = 1;
      	    Instantiate(SE_booObj, new Vector3(0,0,0), Quaternion.identity);
      	  }}
      	}
	}
	
	//0.5秒くらい待機して、Menuに飛ぶ
	public IEnumerator GoMenu (){
    	yield return new WaitForSeconds(0.5f);
    	Application.LoadLevel ("Menu");
		}
		
	public void CarTexSet(){
	  // Several levels share a texture, so levels 1 and 2 both use carTexture[1], and levels 0 to
	  // 10 need eight entries.
	  if(     carLevel == 0)  carMaterial.mainTexture = carTexture[0];
	  else if(carLevel == 1)  carMaterial.mainTexture = carTexture[1];
	  else if(carLevel == 2)  carMaterial.mainTexture = carTexture[1];
	  else if(carLevel == 3)  carMaterial.mainTexture = carTexture[2];
	  else if(carLevel == 4)  carMaterial.mainTexture = carTexture[2];
	  else if(carLevel == 5)  carMaterial.mainTexture = carTexture[3];
	  else if(carLevel == 6)  carMaterial.mainTexture = carTexture[4];
	  else if(carLevel == 7)  carMaterial.mainTexture = carTexture[4];
	  else if(carLevel == 8)  carMaterial.mainTexture = carTexture[5];
	  else if(carLevel == 9)  carMaterial.mainTexture = carTexture[6];
	  else if(carLevel == 10) carMaterial.mainTexture = carTexture[7];
	  
	  // At most one of the three add-on parts is visible: none below level 2, the first for levels
	  // 2 to 3, the second for 4 to 6 and the third from 7 up.
	  if(carLevel < 2){
	    carPulas01.renderer.enabled = false;
	    carPulas02.renderer.enabled = false;
	    carPulas03.renderer.enabled = false;
	  }else if(2 <= carLevel && carLevel < 4){
	    carPulas01.renderer.enabled = true;
	    carPulas02.renderer.enabled = false;
	    carPulas03.renderer.enabled = false;
	  }else if(4 <= carLevel && carLevel < 7){
	    carPulas01.renderer.enabled = false;
	    carPulas02.renderer.enabled = true;
	    carPulas03.renderer.enabled = false;
	  }else if(7 <= carLevel){
	    carPulas01.renderer.enabled = false;
	    carPulas02.renderer.enabled = false;
	    carPulas03.renderer.enabled = true;
	  }
	}
}
