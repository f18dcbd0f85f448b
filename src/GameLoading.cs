using UnityEngine;

public class GameLoading : MonoBehaviour {

	// Use this for initialization
	void Start () 
	{
		ShowAds.Instance.ShowAdmobInterstitial();
		// Gives the interstitial six seconds before moving on.
		Invoke("next",6);
	}
	void next()
	{
		// Prepares the next interstitial; adcount picks the target scene, 2 on the first pass and
		// 10 on the second.
		ShowAds.Instance.InitializeAdmobInterstitial();
		GameManager.Instance.adcount++;
		if(GameManager.Instance.adcount == 1)
		{
			Application.LoadLevel(2);

		}
		else if(GameManager.Instance.adcount == 2)
		{
			Application.LoadLevel(10);
		}


			
	}
	// Update is called once per frame
	void Update()
	{				
	}
}
