/*
 * Runs the front-parts assembly scene: a box of four part buttons slides in, an opener fans them
 * out, and each button brings one kind of part on a carrier for placing on the bus. The static
 * btnCount picks both the bring coroutine in btnAction and the branch in moveObjects. moveObjects
 * places a part, then fetches the second of a pair or unlocks the unused buttons. After seven
 * placements the opener unlocks again, and its next press packs the buttons away and loads
 * nextLevel.
 */
using UnityEngine;
using System.Collections;

public class FrontPartsAdjustment : MonoBehaviour {


    /// <summary>
    /// False until the opener is first pressed; moveBtns flips it to choose between fanning the
    /// buttons out and packing them away.
    /// </summary>
    private bool boxOpen;
    
    /// <summary>
    /// Counts parts placed across all kinds; the seventh placement takes it past 6, so the opener
    /// is unlocked instead of the buttons.
    /// </summary>
    private int partsCount;
    public int nextLevel;
    /// <summary>
    /// Which part of a pair is being handled, 0 or 1; also indexes the position arrays.
    /// </summary>
    int objCounter;

    /// <summary>
    /// Pressed button index: 0 mirrors, 1 wipers, 2 front cover, 3 lights.
    /// </summary>
    public static int btnCount;
    /// <summary>
    /// X positions of parts 0 and 1 followed by their y positions, so part i goes to local
    /// (array[i], array[i+2]) on the bus; the second mirror lands at (-0.836417, 0.6420537).
    /// </summary>
    float[] mirrorsPos={0.8083146f,-0.836417f, 0.6572359f, 0.6420537f};
    float[] wiperPos = { 0.65f,-0.71f,0.17f,0.17f };
    float[] lightsPos = { 1.521128f, -1.518872f, -0.7014447f, -0.7014447f };
    /// <summary>
    /// Single cover stores x then y, read at objCounter and objCounter+1.
    /// </summary>
    float[] frontPos={-0.003653593f,-0.8495885f};
    /// <summary>
    /// Local y each button slides to when fanned out, indexed by button number.
    /// </summary>
    float[] btnPos={-1.16f,-2.23f,-3.28f,-4.33f};
    void Start() {
        ShowAds.Instance.ShowUnityAd();
        objCounter=0;
        partsCount=0;
        iTween.MoveTo(GameObject.Find("buttonBox"), iTween.Hash("x",-3.872237f,"time",1f,"easetype",iTween.EaseType.easeOutBack));
        GameObject.Find("comingSound").GetComponent<AudioSource>().Play();
        // Opener unlocks after 1 second, when the box's 1 second slide-in ends.
        Invoke("enableOpener",1);
    }
    void enableOpener(){
        GameObject.Find("opener").GetComponent<tk2dButton>().enabled=true;
        GameObject.Find("opener").AddComponent<DownArrowEffect>();
    }
    void moveBtns(){
        // Every press locks the opener and strips its arrow effect, so it stays inactive until
        // enableOpener runs again after the seventh part.
        GameObject.Find("opener").GetComponent<tk2dButton>().enabled=false;
        Destroy(GameObject.Find("opener").GetComponent<iTween>());
        Destroy(GameObject.Find("opener").GetComponent<DownArrowEffect>());
        if(boxOpen==false){
            StartCoroutine(moveBtnsOut());
            boxOpen=true;
            GameObject.Find("opener").GetComponent<tk2dSprite>().FlipY=true;
        }else if(boxOpen==true){

            StartCoroutine(moveBtnsIn());
            boxOpen=false;
            GameObject.Find("opener").GetComponent<tk2dSprite>().FlipY=false;
        }
    }
    IEnumerator moveBtnsOut(){
        // Buttons leave from btn3 down to btn0, 0.7 seconds apart, each tween taking 0.5 seconds,
        // so they move one at a time.
        for(int i=3;i>=0;i--){
            iTween.MoveTo(GameObject.Find("btn"+i),iTween.Hash("y",btnPos[i],"time",0.5f,"islocal",true,"easetype",iTween.EaseType.easeOutBack));
            GameObject.Find("comingSound").GetComponent<AudioSource>().Play();
            yield return new WaitForSeconds(0.7f);
        }
        Invoke("enableBtns",0.2f);
    }
    IEnumerator moveBtnsIn(){
     for(int i=0;i<=3;i++){
        iTween.MoveTo(GameObject.Find("btn"+i),iTween.Hash("y",-0.07f,"time",0.5f,"islocal",true,"easetype",iTween.EaseType.easeInBack));
        GameObject.Find("comingSound").GetComponent<AudioSource>().Play();
        yield return new WaitForSeconds(0.7f);

    }
    iTween.MoveTo(GameObject.Find("buttonBox"), iTween.Hash("x",-6.22f,"time",1f,"easetype",iTween.EaseType.easeInBack));
    GameObject.Find("outSound").GetComponent<AudioSource>().Play();        
    yield return new WaitForSeconds(1.5f);
    // The scene loads 1.5 seconds after the box begins its 1 second exit, so the exit finishes
    // first.
    Application.LoadLevel(nextLevel);

}
void btnAction(){
    GameObject.Find("btn" +btnCount).GetComponent<tk2dButton>().enabled=false;
    Destroy(GameObject.Find("btn" + btnCount).GetComponent<iTween>());
    Destroy(GameObject.Find("btn" + btnCount).GetComponent<ButtonEffect>());
    // Destroying the pressed button's tk2dButton is what makes enableBtns and disableBtns skip it
    // later, so each part kind is chosen once.
    Destroy(GameObject.Find("btn" + btnCount).GetComponent<tk2dButton>());
    // The remaining buttons lock 0.2 seconds later while the part is fetched.
    Invoke("disableBtns",0.2f);
    if(btnCount==0){
        StartCoroutine(bringMirrors());
    }else if(btnCount==1){
       StartCoroutine(bringWipers());
   }else if(btnCount==2){
       StartCoroutine(bringFrontCover());
   }else if(btnCount==3){
       StartCoroutine(bringLights());
   }
}
/// <summary>
/// Waits 2 seconds, parents the current part to its carrier so it rides along, moves the carrier
/// in, then shows the target indicator, enables the target collider and adds Drag and
/// ScaleBtnEffect to the part.
/// </summary>
IEnumerator bringMirrors(){
    yield return new WaitForSeconds(2);
    GameObject.Find("mirror" + objCounter).transform.parent = GameObject.Find("machine0").transform;
    yield return new WaitForSeconds(0.2f);
    GameObject.Find("hangerSound").GetComponent<AudioSource>().Play();
    iTween.MoveTo(GameObject.Find("machine0"),iTween.Hash("x", 3.52f,"time",2f,"islocal",true,"easetype",iTween.EaseType.linear));
    yield return new WaitForSeconds(2);
    GameObject.Find("hangerSound").GetComponent<AudioSource>().Stop();
    GameObject.Find("mirror" + objCounter +"indicat").GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 1);
    GameObject.Find("mirror" + objCounter +"collider").GetComponent<BoxCollider2D>().enabled=true;
    GameObject.Find("mirror" + objCounter).AddComponent<Drag>();
    GameObject.Find("mirror" + objCounter).AddComponent<ScaleBtnEffect>();
}
IEnumerator bringWipers(){
    yield return new WaitForSeconds(2);
    GameObject.Find("wiper" + objCounter).transform.parent = GameObject.Find("machine0").transform;
    yield return new WaitForSeconds(0.2f);
    GameObject.Find("hangerSound").GetComponent<AudioSource>().Play();
    iTween.MoveTo(GameObject.Find("machine0"),iTween.Hash("x", 3.52f,"time",2f,"islocal",true,"easetype",iTween.EaseType.linear));
    yield return new WaitForSeconds(2);
    GameObject.Find("hangerSound").GetComponent<AudioSource>().Stop();

    GameObject.Find("wiper" + objCounter+ "indicat").GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 1);
    GameObject.Find("wiper" + objCounter + "collider").GetComponent<BoxCollider2D>().enabled=true;

    GameObject.Find("wiper" + objCounter).AddComponent<Drag>();
    GameObject.Find("wiper" + objCounter).AddComponent<ScaleBtnEffect>();
}
IEnumerator bringLights(){
    yield return new WaitForSeconds(2);
    // Lights hang from picker on machine1, and after the ride the hand and picker rotate to z 0
    // over 1.5 seconds before the part is made interactive.
    GameObject.Find("lights" + objCounter).transform.parent = GameObject.Find("picker").transform;
    yield return new WaitForSeconds(0.2f);
    GameObject.Find("hangerSound").GetComponent<AudioSource>().Play();
    iTween.MoveTo(GameObject.Find("machine1"),iTween.Hash("x", 3.51f,"time",2f,"islocal",true,"easetype",iTween.EaseType.linear));
    yield return new WaitForSeconds(2);
    iTween.RotateTo(GameObject.Find("hand"),iTween.Hash("z",0f,"time",1.5f,"easetype",iTween.EaseType.linear));
    iTween.RotateTo(GameObject.Find("picker"),iTween.Hash("z",0f,"time",1.5f,"easetype",iTween.EaseType.linear));
    yield return new WaitForSeconds(1.5f);
    GameObject.Find("hangerSound").GetComponent<AudioSource>().Stop();
    GameObject.Find("lights" + objCounter+ "indicat").GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 1);
    GameObject.Find("lights" + objCounter+ "collider").GetComponent<BoxCollider2D>().enabled=true;
    GameObject.Find("lights" + objCounter).AddComponent<Drag>();
    GameObject.Find("lights" + objCounter).AddComponent<ScaleBtnEffect>();
}
IEnumerator bringFrontCover(){
    yield return new WaitForSeconds(2);
    GameObject.Find("front").transform.parent = GameObject.Find("machine0").transform;
    yield return new WaitForSeconds(0.2f);
    GameObject.Find("hangerSound").GetComponent<AudioSource>().Play();
    iTween.MoveTo(GameObject.Find("machine0"),iTween.Hash("x", 3.52f,"time",2f,"islocal",true,"easetype",iTween.EaseType.linear));
    yield return new WaitForSeconds(2);
    GameObject.Find("hangerSound").GetComponent<AudioSource>().Stop();

    GameObject.Find("frontindicat"). GetComponent<tk2dSprite>().color= new Color(1,1,1,1);
    GameObject.Find("frontcollider").GetComponent<BoxCollider2D>().enabled=true;

    GameObject.Find("front").AddComponent<Drag>();
    GameObject.Find("front").AddComponent<ScaleBtnEffect>();
}
/// <summary>
/// Puts obj on the bus for the current btnCount: the carrier withdraws, the part is reparented to
/// bus and tweened to its slot, and its indicator and target collider are turned off.
/// </summary>
public void moveObjects(GameObject obj){
    if(btnCount==0){

        iTween.MoveTo(GameObject.Find("machine0"),iTween.Hash("x",6.455f,"time",2f,"islocal",true,"easetype",iTween.EaseType.linear));
        GameObject.Find("hangerSound").GetComponent<AudioSource>().Play();
        GameObject.Find("mirror" + objCounter).transform.parent = GameObject.Find("bus").transform;
        iTween.MoveTo(obj, iTween.Hash("x",mirrorsPos[objCounter],"y",mirrorsPos[objCounter+2],"time",0.2f,"islocal",true,"easetype",iTween.EaseType.linear));
        GameObject.Find("mirror" + objCounter+ "indicat").GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 0);
        GameObject.Find("mirror" + objCounter + "collider").GetComponent<BoxCollider2D>().enabled=false;
        // Example: the first mirror leaves objCounter at 1 and, while partsCount is at most 6,
        // bringMirrors fetches the second; then objCounter reaches 2, resets to 0 and the unused
        // buttons unlock.
        objCounter++;
        partsCount++;
        if(partsCount<=6){
            
            if(objCounter<=1){
                StartCoroutine(bringMirrors());
            }else{
                GameObject.Find("hangerSound").GetComponent<AudioSource>().Stop();
                objCounter=0;
                Invoke("enableBtns",0.3f);
            }
        }else{
            Invoke("enableOpener",1);
        }
    }else if(btnCount==1){

        iTween.MoveTo(GameObject.Find("machine0"),iTween.Hash("x",6.56f,"time",2f,"islocal",true,"easetype",iTween.EaseType.linear));
        GameObject.Find("hangerSound").GetComponent<AudioSource>().Play();
        GameObject.Find("wiper" + objCounter).transform.parent = GameObject.Find("bus").transform;
        iTween.MoveTo(obj, iTween.Hash("x",wiperPos[objCounter],"y",wiperPos[objCounter+2],"time",0.2f,"islocal",true,"easetype",iTween.EaseType.linear));
        GameObject.Find("wiper" + objCounter+ "indicat").GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 0);
        GameObject.Find("wiper" + objCounter+ "collider").GetComponent<BoxCollider2D>().enabled=false;
        objCounter++;
        partsCount++;
        if(partsCount<=6){
            
            if(objCounter<=1){
                StartCoroutine(bringWipers());
            }else{
                GameObject.Find("hangerSound").GetComponent<AudioSource>().Stop();
                objCounter=0;
                Invoke("enableBtns",0.3f);
            }
        }else{
            Invoke("enableOpener",1);
        }
        
    }else if(btnCount==2){

        iTween.MoveTo(GameObject.Find("machine0"),iTween.Hash("x",6.56f,"time",2f,"islocal",true,"easetype",iTween.EaseType.linear));
        GameObject.Find("hangerSound").GetComponent<AudioSource>().Play();
        GameObject.Find("front" ).transform.parent = GameObject.Find("bus").transform;
        // objCounter is 0 here, so the cover goes to (-0.003653593, -0.8495885).
        iTween.MoveTo(obj,iTween.Hash("x",frontPos[objCounter],"y",frontPos[objCounter+1],"time",0.3f,"islocal",true,"easetype",iTween.EaseType.linear));
        GameObject.Find("frontindicat").GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 0);
        GameObject.Find("frontcollider").GetComponent<BoxCollider2D>().enabled=false;
        partsCount++;
        if(partsCount<=6){
            // With one cover there is no second fetch; the buttons unlock after 0.5 seconds.
            objCounter=0;
            GameObject.Find("hangerSound").GetComponent<AudioSource>().Stop();
            Invoke("enableBtns",0.5f);
        }else{
            Invoke("enableOpener",1);
        }
    }else if(btnCount==3){
        // Hand and picker turn away from the 0 rotation bringLights gave them while machine1
        // withdraws.
        iTween.RotateTo(GameObject.Find("hand"),iTween.Hash("z",54.62f,"time",1.5f,"islocal",true,"easetype",iTween.EaseType.linear));
        iTween.RotateTo(GameObject.Find("picker"),iTween.Hash("z",310f,"time",1.5f,"islocal",true,"easetype",iTween.EaseType.linear));

        iTween.MoveTo(GameObject.Find("machine1"),iTween.Hash("x",6.56f,"time",2f,"islocal",true,"easetype",iTween.EaseType.linear));
        GameObject.Find("lights" + objCounter).transform.parent = GameObject.Find("bus").transform;
        GameObject.Find("hangerSound").GetComponent<AudioSource>().Play();
        iTween.MoveTo(obj, iTween.Hash("x",lightsPos[objCounter],"y",lightsPos[objCounter+2],"time",0.2f,"islocal",true,"easetype",iTween.EaseType.linear));
        GameObject.Find("lights" + objCounter+ "indicat").GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 0);
        GameObject.Find("lights" + objCounter+ "collider").GetComponent<BoxCollider2D>().enabled=false;
        objCounter++;
        partsCount++;
        if(partsCount<=6){
            
            if(objCounter<=1){
                StartCoroutine(bringLights());
            }else{
                GameObject.Find("hangerSound").GetComponent<AudioSource>().Stop();
                objCounter=0;
                Invoke("enableBtns",0.3f);
            }
        }else{
            Invoke("enableOpener",1);
        }
    }
}
public void enableBtns() {
  for (int i = 0; i <=3; i++) {
      // Buttons whose tk2dButton was destroyed in btnAction are skipped, so only unused part kinds
      // unlock.
      if(GameObject.Find("btn" + i).GetComponent<tk2dButton>()!=null){
       GameObject.Find("btn" + i).AddComponent<ButtonEffect>();
       GameObject.Find("btn" + i).GetComponent<tk2dButton>().enabled = true;
   }
}
}
public void disableBtns() {
  for (int i = 0; i <= 3; i++) {
    // Same check as enableBtns, leaving used buttons untouched.
    if(GameObject.Find("btn" + i).GetComponent<tk2dButton>()!=null){
      Destroy(GameObject.Find("btn" + i).GetComponent<iTween>());
      Destroy(GameObject.Find("btn" + i).GetComponent<ButtonEffect>());
      GameObject.Find("btn" + i).GetComponent<tk2dButton>().enabled = false;
  }
}
}

void Update() {

}
}
