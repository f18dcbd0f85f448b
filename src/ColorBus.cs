/*
 * Runs the bus-painting scene. On load it hides the next button, gives the tyres the sprites named
 * in GameManager and slides the hanger and colour machine into place. It unlocks the ten colour
 * buttons once the hanger stops. colorBus and moveMachine share the static colorNum and
 * prevBusColNum, and moveMachine saves the chosen colour into GameManager.Instance.busColorNum and
 * reveals the next button, which loads the scene in nextLevel.
 */
using UnityEngine;

public class ColorBus : MonoBehaviour {

    public int nextLevel;

    /// <summary>
    /// Chosen colour index, joined to "bus" to find that bus object, so 3 looks up bus3.
    /// </summary>
    public static int colorNum;
    public static int prevBusColNum;
    void Start() {
        colorNum=0;
        // Starting at 10 means the first colorBus call raises the sorting order of bus10 as the
        // previous bus, before moveMachine has saved any colour.
        prevBusColNum=10;
        // The next button stays unclickable and fully transparent until moveMachine turns it back
        // on.
        GameObject.Find("nextButton").GetComponent<tk2dButton>().enabled=false;
        GameObject.Find("nextButton").GetComponent<tk2dSprite>().color = new Color(1.0f, 1.0f,1.0f, 0.0f);
        Debug.Log(GameManager.Instance.frontTyre);
        Debug.Log(GameManager.Instance.backTyre);
        GameObject.Find("frontTyre").GetComponent<tk2dSprite>().SetSprite(GameObject.Find("frontTyre").GetComponent<tk2dSprite>().GetSpriteIdByName(GameManager.Instance.frontTyre));
        GameObject.Find("backTyre").GetComponent<tk2dSprite>().SetSprite(GameObject.Find("backTyre").GetComponent<tk2dSprite>().GetSpriteIdByName(GameManager.Instance.backTyre));
        GameObject.Find("frontTyre").transform.localPosition=new Vector2(2.452162f,-1.230149f);
        GameObject.Find("backTyre").transform.localPosition=new Vector2(-1.404962f,-1.190705f);
        GameObject.Find("draggingSound").GetComponent<AudioSource>().Play();
        iTween.MoveTo(GameObject.Find("hanger"),iTween.Hash("x",-0.07646605f,"time",4f,"easetype",iTween.EaseType.linear));
        iTween.MoveTo(GameObject.Find("colorMachine"),iTween.Hash("x",4.87713f,"time",1f,"easetype",iTween.EaseType.linear));
        // The 4 second delay matches the hanger's 4 second tween, so the colour buttons unlock and
        // the dragging sound stops as the hanger arrives.
        Invoke("enableBtns",4);
    }
    void colorBus(){
        GameObject.Find("finalParticles").GetComponent<ParticleSystem>().Stop();
        GameObject.Find("finalSound").GetComponent<AudioSource>().Stop();
        GameObject.Find("colorMachine").AddComponent<ScaleBtnEffect>();
        // The colour buttons lock 0.3 seconds later, while colorMachine gets ScaleBtnEffect, Drag1
        // and a smaller collider.
        Invoke("disableBtns",0.3f);                
        // The previous and current coloured buses are both drawn at sorting order 7.
        GameObject.Find("bus"+prevBusColNum).GetComponent<Renderer>().sortingOrder=7;
        GameObject.Find("bus"+colorNum).GetComponent<Renderer>().sortingOrder=7;
        GameObject.Find("colorMachine").AddComponent<Drag1>();
        GameObject.Find("colorMachine").GetComponent<BoxCollider2D>().offset=new Vector2(-0.63f,1.02f);
        GameObject.Find("colorMachine").GetComponent<BoxCollider2D>().size=new Vector2(0.82f,1.11f);
        
    }
    public void moveMachine(){
        iTween.MoveTo(GameObject.Find("colorMachine"),iTween.Hash("x",4.820539f,"y",-2.249018f,"time",1f,"easetype",iTween.EaseType.linear));
        // Storing colorNum as prevBusColNum lets the next colorBus call reach the bus coloured
        // last time.
        prevBusColNum=colorNum;
        GameManager.Instance.busColorNum=colorNum;
        GameObject.Find("finalParticles").GetComponent<ParticleSystem>().Play();
        GameObject.Find("finalSound").GetComponent<AudioSource>().Play();
        GameObject.Find("nextButton").GetComponent<tk2dButton>().enabled=true;
        GameObject.Find("nextButton").GetComponent<tk2dSprite>().color=new Color(1.0f, 1.0f,1.0f, 1.0f);
        Invoke("enableBtns",1);
        
    }
    void next() {
        Application.LoadLevel(nextLevel);
    }
    public void enableBtns() {
        GameObject.Find("draggingSound").GetComponent<AudioSource>().Stop();
      // Inclusive bound covers ten buttons, btn0 to btn9.
      for (int i = 0; i <=9; i++) {
          GameObject.Find("btn" + i).AddComponent<ButtonEffect>();
       GameObject.Find("btn" + i).GetComponent<tk2dButton>().enabled = true;
   }
   }
    public void disableBtns() {
      for (int i = 0; i <= 9; i++) {
          // Removing each button's iTween and ButtonEffect components halts its animation before
          // the button is disabled.
          Destroy(GameObject.Find("btn" + i).GetComponent<iTween>());
          Destroy(GameObject.Find("btn" + i).GetComponent<ButtonEffect>());
       GameObject.Find("btn" + i).GetComponent<tk2dButton>().enabled = false;
   }
   }
    
    void Update() {
        
    }
}
