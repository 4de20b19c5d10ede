/*
 * Builds an endless road by chaining randomly picked road pieces, each placed at the "nextPoint"
 * child of the piece before it. Start lays one fixed piece at z = -30 and then four random pieces.
 * Update adds one more piece on each frame when LoadON is 1, and then clears LoadON. Every piece
 * gets a "jimen" material, gakeXs or billXs scenery, an object set and, for some piece numbers, a
 * coin; all of these are chosen by the shared piece number and the current sceneNum. Streak
 * counters and weighted tables steer the choice, and a spawn counter flips sceneNum every 15
 * Update pieces.
 */
using UnityEngine;

[System.Serializable]
public class RoadController : MonoBehaviour
{
    /// <summary>
    /// Weighted table used while neither streak has reached 2; repeats raise a number's odds, e.g.
    /// in the 18-entry range 0 and 5 get 2/18 each and 1 to 4 get 3/18 each. The last two entries,
    /// 7 and 8, are reachable only once startLoadCount exceeds 30.
    /// </summary>
    private int[] numA = {0, 0, 1, 1, 1, 2, 2, 2, 3, 3, 3, 4, 4, 4, 5, 5,  6, 6, 7, 8};
    /// <summary>
    /// Used once countL &gt;= 2; it holds no 1 or 3, so a third piece of that kind in a row cannot
    /// follow. Its last two entries are also 7 and 8.
    /// </summary>
    private int[] numR = {0, 0, 2, 2, 2, 4, 4, 4, 5, 5, 6, 6, 7, 8};
    /// <summary>
    /// Mirror of numR for countR &gt;= 2: it holds no 2 or 4.
    /// </summary>
    private int[] numL = {0, 0, 1, 1, 1, 3, 3, 3, 5, 5, 6, 6, 7, 8};
    /// <summary>
    /// Streak lengths of pieces 2 or 4 (countR) and 1 or 3 (countL); a pick of one kind zeroes the
    /// other, so at most one is nonzero and neither goes above 2.
    /// </summary>
    private int countR = 0;
    private int countL = 0;
    /// <summary>
    /// Pieces spawned by Update; it is never reset.
    /// </summary>
    private int startLoadCount = 0;
    /// <summary>
    /// roadXs, gakeXs, billXs and objectXs are all indexed by the same piece number, 0 to 8, so
    /// each needs at least nine entries.
    /// </summary>
    public GameObject[] roadXs;
    /// <summary>
    /// Indexed by sceneNum, 0 or 1.
    /// </summary>
    public Material[] roadMaterialXs;
    /// <summary>
    /// Selects gakeXs (0) or billXs (1), the material and kanSceneNum; only Update changes it, from
    /// LoadCount.
    /// </summary>
    private int sceneNum = 0;
    public GameObject[] gakeXs;
    public GameObject[] billXs;
    public GameObject[] objectXs;
    /// <summary>
    /// coinXs[0], [1] and [2] go on pieces 0, 7 and 8; Start places no coins.
    /// </summary>
    public GameObject[] coinXs;
    public int LoadON = 0;
    /// <summary>
    /// Update spawns counted modulo 30.
    /// </summary>
    private int LoadCount = 0;
    /// <summary>
    /// World pose for the next piece, copied from the last piece's "nextPoint" child.
    /// </summary>
    private Vector3 nextPosi;
    private Quaternion nextDire;
	// Use this for initialization
	public virtual void  Start (){
	    GameObject initRoad;
	    // Setting backGardOut to 1 and making the "backGard" collider solid gives this piece the
	    // state that backGard.OnTriggerExit sets after the player leaves it.
	    initRoad = (GameObject) Instantiate(roadXs[0], new Vector3(0, 0, -30), transform.rotation);
	    initRoad.GetComponent<LoadOff>().backGardOut = 1;
	    initRoad.transform.FindChild("backGard").gameObject.transform.collider.isTrigger = false;
	    // Only direct children named "jimen" get roadMaterialXs[sceneNum].
	    if(sceneNum == 0){
	        for(int i=0; i<initRoad.transform.childCount; i++){
	            if(initRoad.transform.GetChild(i).name == "jimen"){
	                initRoad.transform.GetChild(i).gameObject.transform.renderer.material = roadMaterialXs[0];
	            }
	        }
	    }else if(sceneNum == 1){
	        for(int i=0; i<initRoad.transform.childCount; i++){
	            if(initRoad.transform.GetChild(i).name == "jimen"){
	                initRoad.transform.GetChild(i).gameObject.transform.renderer.material = roadMaterialXs[1];
	            }
	        }
	    }
	    GameObject initGake;
	    GameObject initBill;
	    if(sceneNum == 0){
	        initGake = (GameObject) Instantiate(gakeXs[0], new Vector3(0, 0, -30), transform.rotation);
	        initGake.transform.parent = initRoad.transform;
	    }else if(sceneNum == 1){
	        initBill = (GameObject) Instantiate(billXs[0], new Vector3(0, 0, -30), transform.rotation);
	        initBill.transform.parent = initRoad.transform;
	    }
	    GameObject initObject;
	    // Parenting makes the object set move and be destroyed with its road. Each direct "kanban"
	    // child gets kanSceneNum before its own Start runs, which is when kanban reads that value.
	    initObject = (GameObject) Instantiate(objectXs[0], new Vector3(0, 0, -30), transform.rotation);
	    initObject.transform.parent = initRoad.transform;
	    for(int j=0; j<initObject.transform.childCount; j++){
	        if(initObject.transform.GetChild(j).name == "kanban"){
                if(sceneNum == 0){
                    initObject.transform.GetChild(j).GetComponent<kanban>().kanSceneNum = 0;
                }
                if(sceneNum == 1){
                    initObject.transform.GetChild(j).GetComponent<kanban>().kanSceneNum = 1;
                }
	        }
	    }
	    GameObject nextInstance;
	    // The first piece's "nextPoint" becomes the anchor for the first random piece.
	    nextInstance = initRoad.transform.FindChild("nextPoint").gameObject;
        nextPosi = nextInstance.transform.position;
        nextDire = nextInstance.transform.rotation;
        
        for(int k=0; k<4; k++){
            int nextN = 0;
            int nextNum = 0;
            if(countL<2 && countR<2){
                // Integer Random.Range excludes its upper bound, so Length-2 drops the last two
                // entries, 7 and 8.
                nextN = Random.Range(0, numA.Length-2);
                nextNum = numA[nextN];
            }else if(countL>=2){
                nextN = Random.Range(0, numR.Length-2);
                nextNum = numR[nextN];
            }else if(countR>=2){
                nextN = Random.Range(0, numL.Length-2);
                nextNum = numL[nextN];
            }
	        // Example: picks 1 then 3 raise countL to 1 and then to 2, so the next pick comes from
	        // numR. A 0, 5, 6, 7 or 8 clears both counters.
	        if(nextNum==1||nextNum==3){
	            countL++;
	            countR=0;
	        }else if(nextNum == 2||nextNum == 4){
	            countR++;
	            countL=0;
	        }else{
	            countL=0;
	            countR=0;
	        }
	        GameObject nextRoad;
	        nextRoad = (GameObject) Instantiate(roadXs[nextNum], nextPosi, nextDire);
	        if(sceneNum == 0){
	            for(int i=0; i<nextRoad.transform.childCount; i++){
	                if(nextRoad.transform.GetChild(i).name == "jimen"){
	                    nextRoad.transform.GetChild(i).gameObject.transform.renderer.material = roadMaterialXs[0];
	                }
	            }
	        }else if(sceneNum == 1){
	            for(int i=0; i<nextRoad.transform.childCount; i++){
	                if(nextRoad.transform.GetChild(i).name == "jimen"){
	                    nextRoad.transform.GetChild(i).gameObject.transform.renderer.material = roadMaterialXs[1];
	                }
	            }
	        }
	        
	        GameObject nextGake;
	        GameObject nextBill;
	        if(sceneNum == 0){
	            nextGake = (GameObject) Instantiate(gakeXs[nextNum], nextPosi, nextDire);
	            nextGake.transform.parent = nextRoad.transform;
	        }else if(sceneNum == 1){
	            nextBill = (GameObject) Instantiate(billXs[nextNum], nextPosi, nextDire);
	            nextBill.transform.parent = nextRoad.transform;
	        }
            
	        GameObject nextObject;
	        nextObject = (GameObject) Instantiate(objectXs[nextNum], nextPosi, nextDire);
	        nextObject.transform.parent = nextRoad.transform;
	        for(int j=0; j<nextObject.transform.childCount; j++){
	            if(nextObject.transform.GetChild(j).name == "kanban"){
                    if(sceneNum == 0){
                        nextObject.transform.GetChild(j).GetComponent<kanban>().kanSceneNum = 0;
                    }
                    if(sceneNum == 1){
                        nextObject.transform.GetChild(j).GetComponent<kanban>().kanSceneNum = 1;
                    }
	            }
	        }
	    
	        GameObject loadRoadObj;
	        // Moves the anchor to this piece's end so that the next piece continues from there.
	        loadRoadObj = nextRoad.transform.FindChild("nextPoint").gameObject;
	        nextPosi = loadRoadObj.transform.position;
	        nextDire = loadRoadObj.transform.rotation;
        }
	}
	
	// Update is called once per frame
	public virtual void  Update (){
	    // Same placement as Start's loop, plus coins, for one piece.
	    if(LoadON==1){
	        int nextN = 0;
            int nextNum = 0;
            if(countL<2 && countR<2){
                // startLoadCount reaches 31 after 31 Update spawns, so the 32nd piece is the first
                // that may be a 7 or an 8.
                if(startLoadCount>30){
                    nextN = Random.Range(0, numA.Length);
                }else{
                    nextN = Random.Range(0, numA.Length-2);
                }
                nextNum = numA[nextN];
            }else if(countL>=2){
                if(startLoadCount>30){
                    nextN = Random.Range(0, numR.Length);
                }else{
                    nextN = Random.Range(0, numR.Length-2);
                }
                nextNum = numR[nextN];
            }else if(countR>=2){
                if(startLoadCount>30){
                    nextN = Random.Range(0, numL.Length);
                }else{
                    nextN = Random.Range(0, numL.Length-2);
                }
                nextNum = numL[nextN];
            }
	        if(nextNum==1||nextNum==3){
	            countL++;
	            countR=0;
	        }else if(nextNum == 2||nextNum == 4){
	            countR++;
	            countL=0;
	        }else{
	            countL=0;
	            countR=0;
	        }
	        GameObject nextRoad;
	        nextRoad = (GameObject) Instantiate(roadXs[nextNum], nextPosi, nextDire);
	        if(sceneNum == 0){
	            for(int i=0; i<nextRoad.transform.childCount; i++){
	                if(nextRoad.transform.GetChild(i).name == "jimen"){
	                    nextRoad.transform.GetChild(i).gameObject.transform.renderer.material = roadMaterialXs[0];
	                }
	            }
	        }else if(sceneNum == 1){
	            for(int i=0; i<nextRoad.transform.childCount; i++){
	                if(nextRoad.transform.GetChild(i).name == "jimen"){
	                    nextRoad.transform.GetChild(i).gameObject.transform.renderer.material = roadMaterialXs[1];
	                }
	            }
	        }
	        
	        GameObject nextGake;
	        GameObject nextBill;
	        if(sceneNum == 0){
	            nextGake = (GameObject) Instantiate(gakeXs[nextNum], nextPosi, nextDire);
	            nextGake.transform.parent = nextRoad.transform;
	        }else if(sceneNum == 1){
	            nextBill = (GameObject) Instantiate(billXs[nextNum], nextPosi, nextDire);
	            nextBill.transform.parent = nextRoad.transform;
	        }
            
	        GameObject nextObject;
	        nextObject = (GameObject) Instantiate(objectXs[nextNum], nextPosi, nextDire);
	        nextObject.transform.parent = nextRoad.transform;
	        for(int j=0; j<nextObject.transform.childCount; j++){
	            if(nextObject.transform.GetChild(j).name == "kanban"){
                    if(sceneNum == 0){
                        nextObject.transform.GetChild(j).GetComponent<kanban>().kanSceneNum = 0;
                    }
                    if(sceneNum == 1){
                        nextObject.transform.GetChild(j).GetComponent<kanban>().kanSceneNum = 1;
                    }
	            }
	        }
	        
	        GameObject nextCoin;
	        // Pieces 0, 7 and 8 each get one coin, parented to the piece and shifted along its
	        // local x.
	        if(nextNum == 0){
	            nextCoin = (GameObject) Instantiate(coinXs[0], nextPosi, nextDire);
	            nextCoin.transform.parent = nextRoad.transform;
                float xPosi;
                xPosi = nextCoin.transform.localPosition.x;
                // With int arguments this gives a whole number from -5 to 4.
                xPosi = xPosi + Random.Range(-5, 5);
                Vector3 temp13;
                temp13.x = xPosi;
                temp13.y = nextCoin.transform.localPosition.y;
                temp13.z = nextCoin.transform.localPosition.z;
                nextCoin.transform.localPosition = temp13;
	        }
	        if(nextNum == 7){
	            nextCoin = (GameObject) Instantiate(coinXs[1], nextPosi, nextDire);
	            nextCoin.transform.parent = nextRoad.transform;
                float xPosi;
                xPosi = nextCoin.transform.localPosition.x;
                xPosi = xPosi + Random.Range(-5,5);
                Vector3 temp33;
                temp33.x = xPosi;
                temp33.y = nextCoin.transform.localPosition.y;
                temp33.z = nextCoin.transform.localPosition.z;
                nextCoin.transform.localPosition = temp33;
	        }
	        if(nextNum == 8){
	            nextCoin = (GameObject) Instantiate(coinXs[2], nextPosi, nextDire);
	            nextCoin.transform.parent = nextRoad.transform;
	            float xPosi;
	            xPosi = nextCoin.transform.localPosition.x;
	            xPosi = xPosi + Random.Range(-5,5);
	            Vector3 temp53;
	            temp53.x = xPosi;
	            temp53.y = nextCoin.transform.localPosition.y;
	            temp53.z = nextCoin.transform.localPosition.z;
	            nextCoin.transform.localPosition = temp53;
	        }
	        
	        GameObject loadRoadObj;
	        loadRoadObj = nextRoad.transform.FindChild("nextPoint").gameObject;
	        nextPosi = loadRoadObj.transform.position;
	        nextDire = loadRoadObj.transform.rotation;
	        // One piece per request; the counters then feed the sceneNum and 7/8 rules.
	        LoadON = 0;
	        LoadCount++;
	        startLoadCount++;
	    }
        // Wrapping LoadCount before picking sceneNum keeps it between 0 and 29. Update spawns 1 to
        // 15 use sceneNum 0, spawns 16 to 30 use 1, and the 31st starts over at 0.
        if(LoadCount>=30){
            LoadCount = 0;
        }
        if(LoadCount<15){
            sceneNum = 0;
        }else if(15 <= LoadCount){
            sceneNum = 1;
        }
	}
	
}
