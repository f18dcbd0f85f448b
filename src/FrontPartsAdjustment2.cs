/*
 * Runs a scene in which five parts are fitted onto the bus in fixed phases. Start slides in a box
 * of four buttons and arms an opener. The first opener press slides btn0–btn3 out, and btnAction
 * starts one part's coroutine based on btnCount: engine, motor and battery are carried by
 * machine1's picker arm and placed automatically, while the label rides in on machine0 and is
 * dragged into place, finishing in moveObjects. partsCount tracks placed parts: up to 3 the
 * remaining buttons come back, and the fourth part re-arms the opener instead. The second opener
 * press retracts the buttons and the box, then brings the bonut, whose drop loads nextLevel.
 */
using UnityEngine;
using System.Collections;

public class FrontPartsAdjustment2 : MonoBehaviour {

	/// <summary>
	/// Starts false, so the first opener press slides the buttons out and the second pulls them
	/// back in; moveBtns flips it after starting each coroutine.
	/// </summary>
	private bool boxOpen;
	/// <summary>
	/// These four position arrays are never read; only btnPos drives movement.
	/// </summary>
	private float[] mirrorsPos = {0.8083146f , -0.836417f ,0.6572359f,0.6420537f}; 
	private float[] wiperPos = {0.65f , -0.71f , 0.17f , 0.17f}; 
	private float[] lightsPos = {1.521128f , -1.518872f , -0.7014447f , -0.7014447f}; 
	private float[] frontPos = {-0.003653593f, -0.8495885f}; 
	/// <summary>
	/// Local y targets for btn0..btn3, indexed by the number in each button's name; moveBtnsIn
	/// sends every button back to -0.11.
	/// </summary>
	private float[] btnPos = {-1.19f, -2.29f, -3.34f , -4.41f};
	/// <summary>
	/// Parts placed so far, counted in the engine, motor and battery coroutines and in the label
	/// branch of moveObjects; values 1–3 re-enable buttons, 4 re-arms the opener.
	/// </summary>
	private int partsCount;
	private int objCounter;
	public int nextLevel;
	/// <summary>
	/// Static, so its value is shared by every instance of this class; btnAction and moveObjects
	/// read it to know which button the current part belongs to.
	/// </summary>
	public static int btnCount;
	// Use this for initialization
	void Start () 
	{                                                                                                                                
		objCounter = 0;                                  
		partsCount = 0; 
		// The box eases in to x -3.84 over one second; the opener is enabled by the Invoke below
		// only once that slide has had time to finish.
		iTween.MoveTo(GameObject.Find("buttonBox"),iTween.Hash("x",-3.84f,"time",1.0f, "easetype",iTween.EaseType.easeOutBack));
		GameObject.Find("comingSound").GetComponent<AudioSource>().Play();
		Invoke("enableOpener",1.0f);
	}

	/// <summary>
	/// Makes the opener clickable and adds the arrow effect that draws attention to it; reached
	/// after Start and again after the fourth part is placed.
	/// </summary>
	void enableOpener()
	{
		GameObject.Find("opener").GetComponent<tk2dButton>().enabled = true;
		GameObject.Find("opener").AddComponent<DownArrowEffect>();
	}
	/// <summary>
	/// Opener handler: disables the opener so it cannot be pressed again mid-animation, then picks
	/// slide-out or slide-in from boxOpen.
	/// </summary>
	void moveBtns()
	{
		GameObject.Find("opener").GetComponent<tk2dButton>().enabled = false;
		// Removes any running tween and the arrow effect from the opener before its sprite is
		// flipped, so the effect no longer animates it.
		Destroy(GameObject.Find("opener").GetComponent<iTween>());
		Destroy(GameObject.Find("opener").GetComponent<DownArrowEffect>());
		if(!boxOpen)
		{
			StartCoroutine(moveBtnsOut());	
			boxOpen = true;
			GameObject.Find("opener").GetComponent<tk2dSprite>().FlipY = true;
		}
		else if(boxOpen)
		{
			StartCoroutine(moveBtnsIn());
			boxOpen = false;
			GameObject.Find("opener").GetComponent<tk2dSprite>().FlipY = false;
		}
	}
	/// <summary>
	/// Slides buttons out from btn3 down to btn0, 0.7 s apart, so the whole sequence takes about
	/// 2.8 s before the buttons are enabled.
	/// </summary>
	IEnumerator moveBtnsOut()
	{
		for(int a = 3;a >= 0;a--)
		{
			iTween.MoveTo(GameObject.Find("btn"+a),iTween.Hash("y",btnPos[a],"time",0.5f, "islocal",true, "easetype",iTween.EaseType.easeOutBack));
			GameObject.Find("comingSound").GetComponent<AudioSource>().Play();
			yield return new WaitForSeconds(0.7f);
		}
		// Buttons stay disabled until the last slide has settled.
		Invoke("enableBtns",0.2f);
	}
	/// <summary>
	/// Retracts btn0..btn3 in turn, then slides the whole box off to x -6.22; the bonut is only
	/// brought in after the box has left.
	/// </summary>
	IEnumerator moveBtnsIn()
	{
		for(int a = 0;a <= 3;a++)
		{
			iTween.MoveTo(GameObject.Find("btn"+a),iTween.Hash("y",-0.11f,"time",0.5f, "islocal",true, "easetype",iTween.EaseType.easeInBack));
			GameObject.Find("comingSound").GetComponent<AudioSource>().Play();
			yield return new WaitForSeconds(0.7f);
		}
		iTween.MoveTo(GameObject.Find("buttonBox"),iTween.Hash("x",-6.22f,"time",1.0f, "easetype",iTween.EaseType.easeInBack));
		GameObject.Find("outSound").GetComponent<AudioSource>().Play();
		yield return new WaitForSeconds(1.4f);
		// Final phase: the bonut coroutine is started only from here, after all four button parts
		// are placed and the opener has been pressed a second time.
		StartCoroutine(bringBonut());
	}
	/// <summary>
	/// Handles a press on the button numbered btnCount. That button's tk2dButton is destroyed, not
	/// just disabled, so the null checks in enableBtns and disableBtns skip it from then on and
	/// each button can start its part only once.
	/// </summary>
	void btnAction()
	{
		GameObject.Find ("btn" + btnCount).GetComponent<tk2dButton>().enabled = false;
		Destroy(GameObject.Find ("btn" + btnCount).GetComponent<iTween>());
		Destroy(GameObject.Find ("btn" + btnCount).GetComponent<ButtonEffect>());
		Destroy(GameObject.Find ("btn" + btnCount).GetComponent<tk2dButton>());
		// The 0.2 s delay lets the Destroy above take effect before disableBtns checks each button
		// for a tk2dButton, and it blocks the other buttons while the part is being brought in.
		Invoke("disableBtns",0.2f);
		if(btnCount == 0)
		{
			StartCoroutine(bringEngine());	
		}
		else if(btnCount == 1)
		{
			StartCoroutine(bringMotor());	
		}
		else if(btnCount == 2)
		{
			StartCoroutine(bringBattery());	
		}
		else if(btnCount == 3)
		{
			StartCoroutine(bringLabel());	

		}

	}
	/// <summary>
	/// Carries the bonut in on machine0 and then turns it into a draggable object; the sequence
	/// ends in moveObjects when it is dropped.
	/// </summary>
	IEnumerator bringBonut()
	{
		yield return new WaitForSeconds(1.0f);
		// Parenting to machine0 makes the bonut travel with the machine's tween below.
		GameObject.Find ("bonut").transform.parent = GameObject.Find ("machine0").transform;
		yield return new WaitForSeconds(0.2f);
		GameObject.Find ("hangerSound").GetComponent<AudioSource>().Play();
		iTween.MoveTo(GameObject.Find("machine0"),iTween.Hash("x",3.52f,"time",2.0f, "islocal",true,"easetype",iTween.EaseType.linear));
		yield return new WaitForSeconds(2.0f);
		GameObject.Find ("hangerSound").GetComponent<AudioSource>().Stop();
		// Setting alpha to 1 shows the drop indicator; moveObjects hides it again with alpha 0.
		GameObject.Find ("bonutindicat").GetComponent<tk2dSprite>().color = new Color(1f , 1f , 1f , 1f);
		GameObject.Find ("bonutcollider").GetComponent<BoxCollider2D>().enabled = true;
		// Drag and ScaleBtnEffect are added only now, so the bonut cannot be moved before machine0
		// has stopped at x 3.52.
		GameObject.Find ("bonut").AddComponent<Drag>();
		GameObject.Find ("bonut").AddComponent<ScaleBtnEffect>();

	}

	/// <summary>
	/// Arm sequence for the engine; bringMotor and bringBattery are the same except for the part
	/// name and its final local position on the bus. The waits are sized to the tweens: machine1
	/// needs 4 s to reach x 0.27, and the hand and picker rotations overlap that travel.
	/// </summary>
	IEnumerator bringEngine()
	{
		yield return new WaitForSeconds(0.5f);
		// Parenting the engine to the picker makes it follow the arm's move and rotations.
		GameObject.Find("engine").transform.parent = GameObject.Find ("picker").transform;
		yield return new WaitForSeconds(0.2f);
		GameObject.Find("hangerSound").GetComponent<AudioSource>().Play();
		iTween.MoveTo(GameObject.Find("machine1"),iTween.Hash("x",0.27f,"time",4.0f, "islocal",true,"easetype",iTween.EaseType.linear));
		yield return new WaitForSeconds(1.5f);
		iTween.RotateTo(GameObject.Find("hand"),iTween.Hash("z",-37.71f,"time",1.5f, "islocal",true,"easetype",iTween.EaseType.linear));
		iTween.RotateTo(GameObject.Find("picker"),iTween.Hash("z",38.1f,"time",1.5f, "islocal",true,"easetype",iTween.EaseType.linear));
		yield return new WaitForSeconds(2.5f);
		iTween.RotateTo(GameObject.Find("hand"),iTween.Hash("z",20.1f,"time",1.0f, "islocal",true,"easetype",iTween.EaseType.linear));
		iTween.RotateTo(GameObject.Find("picker"),iTween.Hash("z",-18.1f,"time",1.0f, "islocal",true,"easetype",iTween.EaseType.linear));
		yield return new WaitForSeconds(1.0f);
		// Reparenting to the bus before the move makes the islocal target (0.47, -0.91) relative
		// to the bus, not the picker.
		GameObject.Find("engine").transform.parent = GameObject.Find ("bus").transform;
		iTween.MoveTo(GameObject.Find("engine"),iTween.Hash("x",0.47f,"y"
		                                             ,-0.91f,"time",1.0f, "islocal",true,"easetype",iTween.EaseType.linear));
		GameObject.Find("adjustSound").GetComponent<AudioSource>().Play();
		iTween.RotateTo(GameObject.Find("hand"),iTween.Hash("z",-37.71f,"time",1.5f, "islocal",true,"easetype",iTween.EaseType.linear));
		iTween.RotateTo(GameObject.Find("picker"),iTween.Hash("z",38.1f,"time",1.5f, "islocal",true,"easetype",iTween.EaseType.linear));
		yield return new WaitForSeconds(1.0f);
		// machine1 leaves to x 6.45 while the hand and picker fold back; the 3 s wait lets them
		// finish before the buttons return.
		iTween.MoveTo(GameObject.Find("machine1"),iTween.Hash("x",6.45f,"time",4.0f, "islocal",true,"easetype",iTween.EaseType.linear));
		yield return new WaitForSeconds(1.0f);
		iTween.RotateTo(GameObject.Find("hand"),iTween.Hash("z",54.62f,"time",1.5f, "islocal",true,"easetype",iTween.EaseType.linear));
		iTween.RotateTo(GameObject.Find("picker"),iTween.Hash("z",312.5f,"time",1.5f, "islocal",true,"easetype",iTween.EaseType.linear));
		yield return new WaitForSeconds(3.0f);		
		GameObject.Find("hangerSound").GetComponent<AudioSource>().Stop();
		// Example: if the label and motor are already placed, this makes 3, so the buttons are
		// re-enabled; a fourth part would reach the else branch and re-arm the opener.
		partsCount++;
		if(partsCount <= 3)
		{
			objCounter = 0;
			Invoke("enableBtns",0.5f);
		}
		else	
		{
			Invoke("enableOpener",1.0f);
		}

	}

	/// <summary>
	/// Same flow as bringEngine, for the motor.
	/// </summary>
	IEnumerator bringMotor()
	{
		yield return new WaitForSeconds(0.5f);
		GameObject.Find("motor").transform.parent = GameObject.Find ("picker").transform;
		yield return new WaitForSeconds(0.2f);
		GameObject.Find("hangerSound").GetComponent<AudioSource>().Play();
		iTween.MoveTo(GameObject.Find("machine1"),iTween.Hash("x",0.27f,"time",4.0f, "islocal",true,"easetype",iTween.EaseType.linear));
		yield return new WaitForSeconds(1.5f);
		iTween.RotateTo(GameObject.Find("hand"),iTween.Hash("z",-37.71f,"time",1.5f, "islocal",true,"easetype",iTween.EaseType.linear));
		iTween.RotateTo(GameObject.Find("picker"),iTween.Hash("z",38.1f,"time",1.5f, "islocal",true,"easetype",iTween.EaseType.linear));
		yield return new WaitForSeconds(2.5f);
		iTween.RotateTo(GameObject.Find("hand"),iTween.Hash("z",20.1f,"time",1.0f, "islocal",true,"easetype",iTween.EaseType.linear));
		iTween.RotateTo(GameObject.Find("picker"),iTween.Hash("z",-18.1f,"time",1.0f, "islocal",true,"easetype",iTween.EaseType.linear));
		yield return new WaitForSeconds(1.0f);
		// Final local position of the motor on the bus.
		GameObject.Find("motor").transform.parent = GameObject.Find ("bus").transform;
		iTween.MoveTo(GameObject.Find("motor"),iTween.Hash("x",-0.01060086f,"y"
		                                             ,-0.7295638f,"time",1.0f, "islocal",true,"easetype",iTween.EaseType.linear));
		GameObject.Find("adjustSound").GetComponent<AudioSource>().Play();
		iTween.RotateTo(GameObject.Find("hand"),iTween.Hash("z",-37.71f,"time",1.5f, "islocal",true,"easetype",iTween.EaseType.linear));
		iTween.RotateTo(GameObject.Find("picker"),iTween.Hash("z",38.1f,"time",1.5f, "islocal",true,"easetype",iTween.EaseType.linear));
		yield return new WaitForSeconds(1.0f);
		iTween.MoveTo(GameObject.Find("machine1"),iTween.Hash("x",6.45f,"time",4.0f, "islocal",true,"easetype",iTween.EaseType.linear));
		yield return new WaitForSeconds(1.0f);
		iTween.RotateTo(GameObject.Find("hand"),iTween.Hash("z",54.62f,"time",1.5f, "islocal",true,"easetype",iTween.EaseType.linear));
		iTween.RotateTo(GameObject.Find("picker"),iTween.Hash("z",312.5f,"time",1.5f, "islocal",true,"easetype",iTween.EaseType.linear));
		yield return new WaitForSeconds(3.0f);		
		GameObject.Find("hangerSound").GetComponent<AudioSource>().Stop();
		partsCount++;
		if(partsCount <= 3)
		{
			objCounter = 0;
			Invoke("enableBtns",0.5f);
		}
		else	
		{
			Invoke("enableOpener",1.0f);
		}

	}
	/// <summary>
	/// Same flow as bringEngine, for the battery.
	/// </summary>
	IEnumerator bringBattery()
	{
		yield return new WaitForSeconds(0.5f);
		GameObject.Find("battery").transform.parent = GameObject.Find ("picker").transform;
		yield return new WaitForSeconds(0.2f);
		GameObject.Find("hangerSound").GetComponent<AudioSource>().Play();
		iTween.MoveTo(GameObject.Find("machine1"),iTween.Hash("x",0.27f,"time",4.0f, "islocal",true,"easetype",iTween.EaseType.linear));
		yield return new WaitForSeconds(1.5f);
		iTween.RotateTo(GameObject.Find("hand"),iTween.Hash("z",-37.71f,"time",1.5f, "islocal",true,"easetype",iTween.EaseType.linear));
		iTween.RotateTo(GameObject.Find("picker"),iTween.Hash("z",38.1f,"time",1.5f, "islocal",true,"easetype",iTween.EaseType.linear));
		yield return new WaitForSeconds(2.5f);
		iTween.RotateTo(GameObject.Find("hand"),iTween.Hash("z",20.1f,"time",1.0f, "islocal",true,"easetype",iTween.EaseType.linear));
		iTween.RotateTo(GameObject.Find("picker"),iTween.Hash("z",-18.1f,"time",1.0f, "islocal",true,"easetype",iTween.EaseType.linear));
		yield return new WaitForSeconds(1.0f);
		// Final local position of the battery on the bus.
		GameObject.Find("battery").transform.parent = GameObject.Find ("bus").transform;
		iTween.MoveTo(GameObject.Find("battery"),iTween.Hash("x",0.01664418f,"y"
		                                             ,-0.8407967f,"time",1.0f, "islocal",true,"easetype",iTween.EaseType.linear));
		GameObject.Find("adjustSound").GetComponent<AudioSource>().Play();
		iTween.RotateTo(GameObject.Find("hand"),iTween.Hash("z",-37.71f,"time",1.5f, "islocal",true,"easetype",iTween.EaseType.linear));
		iTween.RotateTo(GameObject.Find("picker"),iTween.Hash("z",38.1f,"time",1.5f, "islocal",true,"easetype",iTween.EaseType.linear));
		yield return new WaitForSeconds(1.0f);
		iTween.MoveTo(GameObject.Find("machine1"),iTween.Hash("x",6.45f,"time",4.0f, "islocal",true,"easetype",iTween.EaseType.linear));
		yield return new WaitForSeconds(1.0f);
		iTween.RotateTo(GameObject.Find("hand"),iTween.Hash("z",54.62f,"time",1.5f, "islocal",true,"easetype",iTween.EaseType.linear));
		iTween.RotateTo(GameObject.Find("picker"),iTween.Hash("z",312.5f,"time",1.5f, "islocal",true,"easetype",iTween.EaseType.linear));
		yield return new WaitForSeconds(3.0f);		
		GameObject.Find("hangerSound").GetComponent<AudioSource>().Stop();
		partsCount++;
		if(partsCount <= 3)
		{
			objCounter = 0;
			Invoke("enableBtns",0.5f);
		}
		else	
		{
			Invoke("enableOpener",1.0f);
		}

	}

	/// <summary>
	/// Like bringBonut, but for the label: it rides in on machine0 and becomes draggable, and its
	/// placement is counted in moveObjects rather than here.
	/// </summary>
	IEnumerator bringLabel()
	{

		yield return new WaitForSeconds(1);
		// Parented so it travels with machine0 to x 3.52.
		GameObject.Find ("label").transform.parent = GameObject.Find ("machine0").transform;
		yield return new WaitForSeconds(0.2f);
		GameObject.Find("hangerSound").GetComponent<AudioSource>().Play();
		iTween.MoveTo(GameObject.Find("machine0"),iTween.Hash("x",3.52f,"time",2.0f, "islocal",true,"easetype",iTween.EaseType.linear));
		yield return new WaitForSeconds(2);
		GameObject.Find("hangerSound").GetComponent<AudioSource>().Stop();
		GameObject.Find("labelindicat").GetComponent<tk2dSprite>().color = new Color(1f , 1f , 1f , 1f);
		GameObject.Find ("labelcollider").GetComponent<BoxCollider2D>().enabled = true;
		GameObject.Find ("label").AddComponent<Drag>();
		GameObject.Find ("label").AddComponent<ScaleBtnEffect>();

			
	}
	/// <summary>
	/// Called when a dragged part is dropped in place; the label path is chosen by btnCount and the
	/// object's name, the bonut path by the object's name.
	/// </summary>
	public void moveObjects(GameObject obj)
	{
		// Label branch: both the label name and btnCount 3 are required, so a label drop while
		// btnCount holds another value does nothing here. machine0 is sent back out to x 6.56
		// while the label is snapped onto the bus.
		if(btnCount == 3 && obj.transform.name == "label")
		{
			iTween.MoveTo(GameObject.Find("machine0"),iTween.Hash("x",6.56f,"time",2.0f, "islocal",true,"easetype",iTween.EaseType.linear));
			GameObject.Find("hangerSound").GetComponent<AudioSource>().Play();
			// Reparented to the bus first so the islocal snap target below is in bus coordinates.
			GameObject.Find ("label").transform.parent = GameObject.Find ("bus").transform;
			iTween.MoveTo(obj,iTween.Hash("x",0.02792329f,"y",1.507358f,"time",0.3f, "islocal",true,"easetype",iTween.EaseType.linear));
			GameObject.Find("adjustSound").GetComponent<AudioSource>().Play();
			// Hides the indicator and disables the drop collider so the same drop cannot be
			// handled twice.
			GameObject.Find("labelindicat").GetComponent<tk2dSprite>().color = new Color(1f , 1f , 1f , 0f);
			GameObject.Find ("labelcollider").GetComponent<BoxCollider2D>().enabled = false;
			// The label counts toward the same four-part total as the arm parts; on reaching 4 the
			// hanger sound is stopped and the opener is re-armed for the bonut phase.
			partsCount++;
			if(partsCount <= 3)
			{
				objCounter = 0;
				Invoke("enableBtns",0.5f);
			}	
			else
			{
				GameObject.Find("hangerSound").GetComponent<AudioSource>().Stop();
				Invoke("enableOpener",1.0f);
			}
		}
		// Bonut branch: checked by name alone. It snaps the bonut onto the bus, then loads
		// nextLevel right away, so the tweens and sounds started here may not play out.
		if(obj.transform.name == "bonut")
		{
			iTween.MoveTo(GameObject.Find("machine0"),iTween.Hash("x",6.56f,"time",2.0f, "islocal",true,"easetype",iTween.EaseType.linear));
			GameObject.Find("hangerSound").GetComponent<AudioSource>().Play();
			GameObject.Find ("bonut").transform.parent = GameObject.Find ("bus").transform;
			iTween.MoveTo(obj,iTween.Hash("x",0.01319951f,"y",-0.2137266f,"time",0.3f, "islocal",true,"easetype",iTween.EaseType.linear));
			GameObject.Find("adjustSound").GetComponent<AudioSource>().Play();
			GameObject.Find ("bonutindicat").GetComponent<tk2dSprite>().color = new Color(1f , 1f , 1f , 0f);
			GameObject.Find ("bonutcollider").GetComponent<BoxCollider2D>().enabled = false;
			partsCount++;
			Application.LoadLevel(nextLevel);
		}

	}
	/// <summary>
	/// Re-arms every button that still has a tk2dButton, adding a ButtonEffect to each; buttons
	/// whose part was already used were stripped in btnAction and are skipped.
	/// </summary>
	public void enableBtns()
	{
		GameObject.Find("hangerSound").GetComponent<AudioSource>().Stop();
		for(int a = 0; a <= 3 ; a++)
		{
			// GameObject.Find must return an object for each of btn0..btn3, or this line throws.
			if(GameObject.Find("btn"+a).GetComponent<tk2dButton>() != null)
			{
				GameObject.Find ("btn" + a).AddComponent<ButtonEffect>();
				GameObject.Find("btn"+a).GetComponent<tk2dButton>().enabled = true;
			}
		}	
	}
	/// <summary>
	/// Counterpart of enableBtns: stops tweens and effects and disables the buttons that are still
	/// usable, so only one part is brought in at a time.
	/// </summary>
	public void disableBtns()
	{
		for(int a = 0; a <= 3 ; a++)
		{
			if(GameObject.Find("btn"+a).GetComponent<tk2dButton>() != null)
			{
				Destroy(GameObject.Find("btn"+a).GetComponent<iTween>());
				Destroy(GameObject.Find ("btn" + a).GetComponent<ButtonEffect>());
				GameObject.Find("btn"+a).GetComponent<tk2dButton>().enabled = false;
			}
		}	
	}
	// Update is called once per frame
	void Update()
	{		
		
	}
}
